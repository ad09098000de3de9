/*
 * Paints a borderless, see-through desktop balloon note with a string and a small tag hanging
 * below it. The heading is drawn inside the balloon and the body is shown as a tooltip. The
 * constructor sets defaults and wires events; without an owner it hides the host-dependent menu
 * items and centres itself, otherwise it keeps the owner as host and routes edit, delete, open,
 * link and help requests to it. Load either plays a rising entrance animation to the saved
 * position or, when deferred display is set, parks the form off-screen until Shown brings it back
 * and sends it flying upward before closing. The mouse handlers share the dragging flag and
 * screen-space start point to choose between border resizing and free moving, and Move keeps the
 * saved position current. Drag-and-drop gathers text lines or file paths on entry and lets the
 * user pick one as the link on drop.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

// デスクトップに表示する付箋フォーム
internal sealed class DesktopNoteForm : BaseForm
{
	/// <summary>
	/// Owns the context menu and tooltip created in InitializeComponent; Dispose releases it so
	/// both components go with the form.
	/// </summary>
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.ContextMenuStrip contextMenu;
	private System.Windows.Forms.ToolStripMenuItem openMenuItem;
	private System.Windows.Forms.ToolStripMenuItem editMenuItem;
	private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
	private System.Windows.Forms.ToolStripSeparator separator3;
	private System.Windows.Forms.ToolStripSeparator separator7;
	private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
	private System.Windows.Forms.ToolStripMenuItem websiteMenuItem;
	private System.Windows.Forms.ToolStripMenuItem aboutMenuItem;
	private System.Windows.Forms.ToolStripSeparator separator1;
	private System.Windows.Forms.ToolStripMenuItem backColorMenuItem;
	private System.Windows.Forms.ToolStripMenuItem textColorMenuItem;
	private System.Windows.Forms.ToolStripMenuItem fontMenuItem;
	private System.Windows.Forms.ToolStripMenuItem backWhiteMenuItem;
	private System.Windows.Forms.ToolStripMenuItem backBlueMenuItem;
	private System.Windows.Forms.ToolStripMenuItem backRedMenuItem;
	private System.Windows.Forms.ToolStripMenuItem backYellowMenuItem;
	private System.Windows.Forms.ToolStripMenuItem backGreenMenuItem;
	private System.Windows.Forms.ToolStripMenuItem backPinkMenuItem;
	private System.Windows.Forms.ToolStripMenuItem backPurpleMenuItem;
	private System.Windows.Forms.ToolStripMenuItem backGrayMenuItem;
	private System.Windows.Forms.ToolStripMenuItem textBlackMenuItem;
	private System.Windows.Forms.ToolStripMenuItem textBlueMenuItem;
	private System.Windows.Forms.ToolStripMenuItem textRedMenuItem;
	private System.Windows.Forms.ToolStripMenuItem textOrangeMenuItem;
	private System.Windows.Forms.ToolStripMenuItem textGreenMenuItem;
	private System.Windows.Forms.ToolStripMenuItem textHotPinkMenuItem;
	private System.Windows.Forms.ToolStripMenuItem textPurpleMenuItem;
	private System.Windows.Forms.ToolStripMenuItem textGrayMenuItem;
	private System.Windows.Forms.ToolStripSeparator textColorSeparator;
	private System.Windows.Forms.ToolStripMenuItem textCustomMenuItem;
	private System.Windows.Forms.ToolStripMenuItem printSetupMenuItem;
	private System.Windows.Forms.ToolStripMenuItem printMenuItem;
	private System.Windows.Forms.ToolStripSeparator separator5;
	private System.Windows.Forms.ToolStripMenuItem animateMenuItem;
	private System.Windows.Forms.ToolStripMenuItem alignmentMenuItem;
	private System.Windows.Forms.ToolStripSeparator separator8;
	private System.Windows.Forms.ToolStripMenuItem closeMenuItem;
	private System.Windows.Forms.ToolStripMenuItem linkMenuItem;
	private System.Windows.Forms.ToolTip toolTip;
	private System.Windows.Forms.ToolStripMenuItem horizontalMenuItem;
	private System.Windows.Forms.ToolStripMenuItem alignLeftMenuItem;
	private System.Windows.Forms.ToolStripMenuItem alignCenterMenuItem;
	private System.Windows.Forms.ToolStripMenuItem alignRightMenuItem;
	private System.Windows.Forms.ToolStripMenuItem verticalMenuItem;
	private System.Windows.Forms.ToolStripMenuItem alignTopMenuItem;
	private System.Windows.Forms.ToolStripMenuItem alignMiddleMenuItem;
	private System.Windows.Forms.ToolStripMenuItem alignBottomMenuItem;
	private System.Windows.Forms.ToolStripMenuItem doubleClickMenuItem;
	private System.Windows.Forms.ToolStripMenuItem doubleClickEditMenuItem;
	private System.Windows.Forms.ToolStripMenuItem doubleClickLinkMenuItem;
	private System.Windows.Forms.ToolStripMenuItem bringAllToFrontMenuItem;
	private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
	private System.Windows.Forms.ToolStripMenuItem copyBodyMenuItem;
	private System.Windows.Forms.ToolStripMenuItem copyHeadingMenuItem;
	private System.Windows.Forms.ToolStripMenuItem copyLinkMenuItem;
	private System.Windows.Forms.ToolStripMenuItem copyAllMenuItem;
	private System.Windows.Forms.ToolStripSeparator separator4;
	private System.Windows.Forms.ToolStripSeparator separator2;
	private System.Windows.Forms.ToolStripMenuItem extraMenuItem;
	private System.Windows.Forms.ToolStripMenuItem enlargeMenuItem;
	private System.Windows.Forms.ToolStripMenuItem shrinkMenuItem;
	private System.Windows.Forms.ToolStripSeparator separator6;
	private System.Windows.Forms.ToolStripMenuItem alignmentDialogMenuItem;

	/// <summary>
	/// Colours used by Paint, derived from colorChoice; it must be rebuilt whenever colorChoice
	/// changes, which SetColorChoice does.
	/// </summary>
	private ThemePalette palette;
	/// <summary>
	/// Created on first use by PreparePrintSettings and reused by later print and print-setup
	/// commands.
	/// </summary>
	private PrintSettingsComponent printSettings;
	/// <summary>
	/// Holds the saved position while Load parks the form at -10000 for deferred display; Shown
	/// moves the form back here before FlyAway.
	/// </summary>
	private int deferredTop;
	private int deferredLeft;
	/// <summary>
	/// When true, the close command only hides the form, Load hooks Deactivate so losing focus
	/// hides it too, and double-click does nothing.
	/// </summary>
	private bool hideOnClose;
	/// <summary>
	/// Null when constructed without an owner; most handlers that need it return early in that
	/// case.
	/// </summary>
	private NoteTrayForm host;
	private string tag;
	private string bodyText;
	private string headingText;
	private string linkText;
	private Font textFont;
	private HorizontalAlignment textAlignment;
	private NoteFrame verticalAlignment;
	private ColorTheme colorChoice;
	/// <summary>
	/// Last known screen position; unsetPosition in either coordinate makes MoveToSavedPosition
	/// centre the form instead. Move overwrites both on every position change.
	/// </summary>
	private int savedLeft;
	private int savedTop;
	/// <summary>
	/// Selects the double-click action: Normal opens the editor, Link opens linkText.
	/// </summary>
	private NoteLayer mode;
	/// <summary>
	/// When true, Load plays the rising animation in MoveToSavedPosition; otherwise the form is
	/// placed directly.
	/// </summary>
	private bool autoFade;
	private bool balloonEnabled;
	/// <summary>
	/// When true, Load hides the form off-screen and Shown runs the fly-away sequence, which closes
	/// the form.
	/// </summary>
	private bool deferredShow;
	/// <summary>
	/// Suppresses the animation for the initial Load only; Load puts autoFade back to its earlier
	/// value afterward.
	/// </summary>
	private bool noAnimation;
	/// <summary>
	/// Read once in Load; when true the whole context menu is disabled, which also blocks
	/// double-click actions.
	/// </summary>
	private bool menuDisabled;
	/// <summary>
	/// Makes FlyAway request the help page at most once.
	/// </summary>
	private bool helpShown;
	/// <summary>
	/// Set after a hover rebuilds the tooltip and cleared on mouse leave, so the text is rebuilt at
	/// most once per hover.
	/// </summary>
	private bool toolTipUpdated;
	/// <summary>
	/// True between a left-button press outside the resize border and its release; BeginResize and
	/// UpdateResizeCursor do nothing while it is set.
	/// </summary>
	private bool dragging;
	/// <summary>
	/// Last pointer position during a drag, in screen coordinates so that it stays valid while the
	/// form moves.
	/// </summary>
	private Point dragStart;
	/// <summary>
	/// True while the colour or font dialog is open, so that Deactivate does not hide or close the
	/// note when focus goes to the dialog.
	/// </summary>
	private bool dialogOpen;
	/// <summary>
	/// Handlers raised on a click; changed only through AddDismissedHandler and
	/// RemoveDismissedHandler.
	/// </summary>
	private EventHandler dismissed;
	/// <summary>
	/// Set by DragEnter when usable text or file data was found; DragOver and DragDrop depend on
	/// it, and DragDrop clears it.
	/// </summary>
	private bool dropAccepted;
	/// <summary>
	/// Candidate link values built in DragEnter, shown to the user by DragDrop.
	/// </summary>
	private string[] droppedItems;

	/// <summary>
	/// Width in pixels of the band along each edge that HitTest treats as a resize border.
	/// </summary>
	private readonly int borderSize = 5; // 枠のサイズ
	private readonly int minWidth = AppStrings.MinWidth; // 最小フォームサイズ: 幅
	private readonly int minHeight = AppStrings.MinHeight; // 最小フォームサイズ: 高さ
	private readonly int defaultWidth = AppStrings.DefaultWidth; // 初期フォームサイズ: 幅
	private readonly int defaultHeight = AppStrings.DefaultHeight; // 初期フォームサイズ: 高さ
	/// <summary>
	/// Sentinel that marks savedLeft or savedTop as not yet known; it lies far outside any screen
	/// so it cannot clash with a real position.
	/// </summary>
	private readonly int unsetPosition = -9999999; // 位置未指定
	/// <summary>
	/// Overwritten from borderSize at the start of every HitTest call.
	/// </summary>
	private int borderWidth = 5;

	/// <summary>
	/// owner may be null; the note then runs standalone with a reduced menu and no host. Defaults
	/// are blue theme, black text, top-left alignment, normal double-click mode and an unset
	/// position.
	/// </summary>
	public DesktopNoteForm( NoteTrayForm owner )
	{
		InitializeComponent();
		this.AllowDrop = true;

		ShowInTaskbar = false;
		ShowIcon = false;
		bodyText = String.Empty;
		headingText = String.Empty;
		linkText = String.Empty;

		colorChoice = ColorTheme.Blue;
		palette = new ThemePalette( colorChoice );

		savedLeft = unsetPosition;
		savedTop = unsetPosition;
		autoFade = true;
		balloonEnabled = true;
		this.ForeColor = Color.Black;
		// The same font that CreateDefaultFont returns: 9 point, GDI character set 128.
		textFont = new Font( "ＭＳ Ｐゴシック", 9, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)) );
		textAlignment = HorizontalAlignment.Left;
		verticalAlignment = NoteFrame.Top;
		mode = NoteLayer.Normal;
		deferredShow = false;
		noAnimation = false;

		// Working area of the primary screen (taskbar excluded); its size caps the form size and
		// is used for centring.
		Rectangle rect = Screen.PrimaryScreen.WorkingArea;
		int screenWidth = rect.Width;
		int screenHeight = rect.Height;
		Color backColor = Color.White;

		// ウィンド枠表示しない
		FormBorderStyle = FormBorderStyle.None;

		// 白いところ透明
		BackColor = backColor;
		// With TransparencyKey equal to BackColor, every pixel left in plain white is see-through,
		// so only what Paint draws stays visible and the rectangular form looks like a balloon.
		TransparencyKey = backColor;

		// The maximum equals the working area, so Enlarge and border resizing cannot make the form
		// larger than the screen.
		MinimumSize = new Size( minWidth, minHeight );
		MaximumSize = new Size( screenWidth, screenHeight );

		// 初期値
		Size = new Size( defaultWidth, defaultHeight );

		ShowInTaskbar = false;
		ShowIcon = false;

		// 右クリックメニュー
		ContextMenuStrip = contextMenu;

		// ツールチップ
		toolTip.IsBalloon = true;
		// Delays are in milliseconds: the tip appears after 0.5 s, disappears after 2 s, and
		// reappears 0.1 s after moving between tips.
		toolTip.AutoPopDelay = 2000;
		toolTip.InitialDelay = 500;
		toolTip.ReshowDelay = 100;

		// The event handlers below depend on the fields initialised above, so the subscriptions
		// come after those assignments.
		Load += new System.EventHandler( DesktopNoteForm_Load );
		this.Paint += new System.Windows.Forms.PaintEventHandler( DesktopNoteForm_Paint );

		// マウス
		this.MouseMove += new System.Windows.Forms.MouseEventHandler( DesktopNoteForm_MouseMove );
		this.MouseDown += new System.Windows.Forms.MouseEventHandler( DesktopNoteForm_MouseDown );
		this.MouseUp += new System.Windows.Forms.MouseEventHandler( DesktopNoteForm_MouseUp );
		this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler( DesktopNoteForm_MouseDoubleClick );
		this.MouseLeave += new System.EventHandler( DesktopNoteForm_MouseLeave );
		this.MouseHover += new System.EventHandler( DesktopNoteForm_MouseHover );

		Shown += new System.EventHandler( DesktopNoteForm_Shown );
		this.Move += new System.EventHandler( DesktopNoteForm_Move );
		this.Click += new System.EventHandler( DesktopNoteForm_Click );
		this.Resize += new System.EventHandler( DesktopNoteForm_Resize );

		// ドラッグ＆ドロップ
		this.DragEnter += new System.Windows.Forms.DragEventHandler( DesktopNoteForm_DragEnter );
		this.DragOver += new System.Windows.Forms.DragEventHandler( DesktopNoteForm_DragOver );
		this.DragDrop += new System.Windows.Forms.DragEventHandler( DesktopNoteForm_DragDrop );

		// キーボード
		this.KeyPress += new System.Windows.Forms.KeyPressEventHandler( DesktopNoteForm_KeyPress );
		this.KeyDown += new System.Windows.Forms.KeyEventHandler( DesktopNoteForm_KeyDown );
		this.KeyUp += new System.Windows.Forms.KeyEventHandler( DesktopNoteForm_KeyUp );

		// 背景色
		backWhiteMenuItem.Click += new System.EventHandler( BackColorMenuItem_Click );
		backRedMenuItem.Click += new System.EventHandler( BackColorMenuItem_Click );
		backBlueMenuItem.Click += new System.EventHandler( BackColorMenuItem_Click );
		backYellowMenuItem.Click += new System.EventHandler( BackColorMenuItem_Click );
		backGreenMenuItem.Click += new System.EventHandler( BackColorMenuItem_Click );
		backPinkMenuItem.Click += new System.EventHandler( BackColorMenuItem_Click );
		backPurpleMenuItem.Click += new System.EventHandler( BackColorMenuItem_Click );
		backGrayMenuItem.Click += new System.EventHandler( BackColorMenuItem_Click );

		// 文字色
		textBlackMenuItem.Click += new System.EventHandler( TextColorMenuItem_Click );
		textBlueMenuItem.Click += new System.EventHandler( TextColorMenuItem_Click );
		textRedMenuItem.Click += new System.EventHandler( TextColorMenuItem_Click );
		textOrangeMenuItem.Click += new System.EventHandler( TextColorMenuItem_Click );
		textGreenMenuItem.Click += new System.EventHandler( TextColorMenuItem_Click );
		textHotPinkMenuItem.Click += new System.EventHandler( TextColorMenuItem_Click );
		textPurpleMenuItem.Click += new System.EventHandler( TextColorMenuItem_Click );
		textGrayMenuItem.Click += new System.EventHandler( TextColorMenuItem_Click );
		textCustomMenuItem.Click += new System.EventHandler( TextCustomMenuItem_Click );

		// Standalone mode: the items that need a host are hidden, leaving font, colours,
		// alignment, animate, enlarge, shrink and close.
		if( owner == null )
		{
			editMenuItem.Visible = false;
			deleteMenuItem.Visible = false;
			separator1.Visible = false;
			openMenuItem.Visible = false;
			separator2.Visible = false;
			copyMenuItem.Visible = false;
			copyBodyMenuItem.Visible = false;
			copyHeadingMenuItem.Visible = false;
			copyLinkMenuItem.Visible = false;
			copyAllMenuItem.Visible = false;
			separator4.Visible = false;
			printMenuItem.Visible = false;
			printSetupMenuItem.Visible = false;
			separator5.Visible = false;
			linkMenuItem.Visible = false;
			doubleClickMenuItem.Visible = false;
			bringAllToFrontMenuItem.Visible = false;
			separator6.Visible = false;
			helpMenuItem.Visible = false;
			websiteMenuItem.Visible = false;
			aboutMenuItem.Visible = false;
			separator8.Visible = false;
			extraMenuItem.Visible = false;

			// 画面中央に配置
			int centerX = screenWidth / 2;
			int centerY = screenHeight / 2;
			int x = centerX - this.Width / 2;
			int y = centerY - this.Height / 2;
			// Storing the centre as the saved position lets MoveToSavedPosition use it as the
			// target instead of the sentinel.
			savedLeft = x;
			savedTop = y;
			this.Left = x;
			this.Top = y;
			// Returning here leaves host null, which the host-dependent handlers check for.
			return;
		}
		host = owner;
		// A hosted note has no close item; the extra item is shown, but its click handler is
		// empty.
		closeMenuItem.Visible = false;
		extraMenuItem.Visible = true;
	}

	/// <summary>
	/// Disposing the container also disposes the context menu and tooltip registered with it.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Builds the menu tree; the order of each AddRange is the order shown on screen. Names,
	/// captions and the icon key come from StringTable.amo.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DesktopNoteForm ) );
		this.contextMenu = new System.Windows.Forms.ContextMenuStrip( this.components );
		this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.separator1 = new System.Windows.Forms.ToolStripSeparator();
		this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.separator2 = new System.Windows.Forms.ToolStripSeparator();
		this.fontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.textColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.textBlackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.textBlueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.textRedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.textOrangeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.textGreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.textHotPinkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.textPurpleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.textGrayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.textColorSeparator = new System.Windows.Forms.ToolStripSeparator();
		this.textCustomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.backColorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.backBlueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.backRedMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.backYellowMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.backGreenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.backPinkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.backPurpleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.backGrayMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.backWhiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.alignmentMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.horizontalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.alignLeftMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.alignCenterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.alignRightMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.verticalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.alignTopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.alignMiddleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.alignBottomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.alignmentDialogMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.separator3 = new System.Windows.Forms.ToolStripSeparator();
		this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.copyBodyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.copyHeadingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.copyLinkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.copyAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.separator4 = new System.Windows.Forms.ToolStripSeparator();
		this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.printSetupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.separator5 = new System.Windows.Forms.ToolStripSeparator();
		this.linkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.doubleClickMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.doubleClickEditMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.doubleClickLinkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.bringAllToFrontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.separator6 = new System.Windows.Forms.ToolStripSeparator();
		this.animateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.enlargeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.shrinkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.separator7 = new System.Windows.Forms.ToolStripSeparator();
		this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.websiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.separator8 = new System.Windows.Forms.ToolStripSeparator();
		this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.extraMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolTip = new System.Windows.Forms.ToolTip( this.components );
		this.contextMenu.SuspendLayout();
		this.SuspendLayout();
		// 
		// contextMenu
		// 
		this.contextMenu.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.editMenuItem,
			this.deleteMenuItem,
			this.separator1,
			this.openMenuItem,
			this.separator2,
			this.fontMenuItem,
			this.textColorMenuItem,
			this.backColorMenuItem,
			this.alignmentMenuItem,
			this.separator3,
			this.copyMenuItem,
			this.separator4,
			this.printMenuItem,
			this.printSetupMenuItem,
			this.separator5,
			this.linkMenuItem,
			this.doubleClickMenuItem,
			this.bringAllToFrontMenuItem,
			this.separator6,
			this.animateMenuItem,
			this.enlargeMenuItem,
			this.shrinkMenuItem,
			this.separator7,
			this.helpMenuItem,
			this.websiteMenuItem,
			this.aboutMenuItem,
			this.separator8,
			this.closeMenuItem,
			this.extraMenuItem} );
		this.contextMenu.Name = StringTable.amo( -1404627790 );
		this.contextMenu.Size = new System.Drawing.Size( 252, 514 );
		this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler( ContextMenu_Opening );
		// 
		// editMenuItem
		// 
		this.editMenuItem.Name = StringTable.amo( -1404626438 );
		this.editMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.editMenuItem.Text = StringTable.amo( -1404626459 );
		this.editMenuItem.Click += new System.EventHandler( EditMenuItem_Click );
		// 
		// deleteMenuItem
		// 
		this.deleteMenuItem.Name = StringTable.amo( -1404626674 );
		this.deleteMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.deleteMenuItem.Text = StringTable.amo( -1404626625 );
		this.deleteMenuItem.Click += new System.EventHandler( DeleteMenuItem_Click );
		// 
		// separator1
		// 
		this.separator1.Name = StringTable.amo( -1404626594 );
		this.separator1.Size = new System.Drawing.Size( 248, 6 );
		// 
		// openMenuItem
		// 
		this.openMenuItem.Name = StringTable.amo( -1404626565 );
		this.openMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.openMenuItem.Text = StringTable.amo( -1404626587 );
		this.openMenuItem.Click += new System.EventHandler( OpenMenuItem_Click );
		// 
		// separator2
		// 
		this.separator2.Name = StringTable.amo( -1404625226 );
		this.separator2.Size = new System.Drawing.Size( 248, 6 );
		// 
		// fontMenuItem
		// 
		this.fontMenuItem.Name = StringTable.amo( -1404625198 );
		this.fontMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.fontMenuItem.Text = StringTable.amo( -1404625187 );
		this.fontMenuItem.Click += new System.EventHandler( FontMenuItem_Click );
		// 
		// textColorMenuItem
		// 
		this.textColorMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.textBlackMenuItem,
			this.textBlueMenuItem,
			this.textRedMenuItem,
			this.textOrangeMenuItem,
			this.textGreenMenuItem,
			this.textHotPinkMenuItem,
			this.textPurpleMenuItem,
			this.textGrayMenuItem,
			this.textColorSeparator,
			this.textCustomMenuItem} );
		this.textColorMenuItem.Name = StringTable.amo( -1404625184 );
		this.textColorMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.textColorMenuItem.Text = StringTable.amo( -1404625388 );
		// 
		// textBlackMenuItem
		// 
		this.textBlackMenuItem.Name = StringTable.amo( -1404625355 );
		this.textBlackMenuItem.Size = new System.Drawing.Size( 143, 22 );
		this.textBlackMenuItem.Text = StringTable.amo( -1404625326 );
		// 
		// textBlueMenuItem
		// 
		this.textBlueMenuItem.Name = StringTable.amo( -1404625339 );
		this.textBlueMenuItem.Size = new System.Drawing.Size( 143, 22 );
		this.textBlueMenuItem.Text = StringTable.amo( -1404625283 );
		// 
		// textRedMenuItem
		// 
		this.textRedMenuItem.Name = StringTable.amo( -1404625002 );
		this.textRedMenuItem.Size = new System.Drawing.Size( 143, 22 );
		this.textRedMenuItem.Text = StringTable.amo( -1404625015 );
		// 
		// textOrangeMenuItem
		// 
		this.textOrangeMenuItem.Name = StringTable.amo( -1404624990 );
		this.textOrangeMenuItem.Size = new System.Drawing.Size( 143, 22 );
		this.textOrangeMenuItem.Text = StringTable.amo( -1404624936 );
		// 
		// textGreenMenuItem
		// 
		this.textGreenMenuItem.Name = StringTable.amo( -1404624909 );
		this.textGreenMenuItem.Size = new System.Drawing.Size( 143, 22 );
		this.textGreenMenuItem.Text = StringTable.amo( -1404624920 );
		// 
		// textHotPinkMenuItem
		// 
		this.textHotPinkMenuItem.Name = StringTable.amo( -1404625149 );
		this.textHotPinkMenuItem.Size = new System.Drawing.Size( 143, 22 );
		this.textHotPinkMenuItem.Text = StringTable.amo( -1404625093 );
		// 
		// textPurpleMenuItem
		// 
		this.textPurpleMenuItem.Name = StringTable.amo( -1404625108 );
		this.textPurpleMenuItem.Size = new System.Drawing.Size( 143, 22 );
		this.textPurpleMenuItem.Text = StringTable.amo( -1404625078 );
		// 
		// textGrayMenuItem
		// 
		this.textGrayMenuItem.Name = StringTable.amo( -1404625027 );
		this.textGrayMenuItem.Size = new System.Drawing.Size( 143, 22 );
		this.textGrayMenuItem.Text = StringTable.amo( -1404625771 );
		// 
		// textColorSeparator
		// 
		this.textColorSeparator.Name = StringTable.amo( -1404625778 );
		this.textColorSeparator.Size = new System.Drawing.Size( 140, 6 );
		// 
		// textCustomMenuItem
		// 
		this.textCustomMenuItem.Name = StringTable.amo( -1404625756 );
		this.textCustomMenuItem.Size = new System.Drawing.Size( 143, 22 );
		this.textCustomMenuItem.Text = StringTable.amo( -1404625700 );
		// 
		// backColorMenuItem
		// 
		this.backColorMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.backBlueMenuItem,
			this.backRedMenuItem,
			this.backYellowMenuItem,
			this.backGreenMenuItem,
			this.backPinkMenuItem,
			this.backPurpleMenuItem,
			this.backGrayMenuItem,
			this.backWhiteMenuItem} );
		this.backColorMenuItem.Name = StringTable.amo( -1404625669 );
		this.backColorMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.backColorMenuItem.Text = StringTable.amo( -1404625681 );
		// 
		// backBlueMenuItem
		// 
		this.backBlueMenuItem.Name = StringTable.amo( -1404625870 );
		this.backBlueMenuItem.Size = new System.Drawing.Size( 146, 22 );
		this.backBlueMenuItem.Text = StringTable.amo( -1404625283 );
		// 
		// backRedMenuItem
		// 
		this.backRedMenuItem.Name = StringTable.amo( -1404625878 );
		this.backRedMenuItem.Size = new System.Drawing.Size( 146, 22 );
		this.backRedMenuItem.Text = StringTable.amo( -1404625015 );
		// 
		// backYellowMenuItem
		// 
		this.backYellowMenuItem.Name = StringTable.amo( -1404625827 );
		this.backYellowMenuItem.Size = new System.Drawing.Size( 146, 22 );
		this.backYellowMenuItem.Text = StringTable.amo( -1404625797 );
		// 
		// backGreenMenuItem
		// 
		this.backGreenMenuItem.Name = StringTable.amo( -1404625518 );
		this.backGreenMenuItem.Size = new System.Drawing.Size( 146, 22 );
		this.backGreenMenuItem.Text = StringTable.amo( -1404624920 );
		// 
		// backPinkMenuItem
		// 
		this.backPinkMenuItem.Name = StringTable.amo( -1404625525 );
		this.backPinkMenuItem.Size = new System.Drawing.Size( 146, 22 );
		this.backPinkMenuItem.Text = StringTable.amo( -1404625093 );
		// 
		// backPurpleMenuItem
		// 
		this.backPurpleMenuItem.Name = StringTable.amo( -1404625501 );
		this.backPurpleMenuItem.Size = new System.Drawing.Size( 146, 22 );
		this.backPurpleMenuItem.Text = StringTable.amo( -1404625078 );
		// 
		// backGrayMenuItem
		// 
		this.backGrayMenuItem.Name = StringTable.amo( -1404625447 );
		this.backGrayMenuItem.Size = new System.Drawing.Size( 146, 22 );
		this.backGrayMenuItem.Text = StringTable.amo( -1404625771 );
		// 
		// backWhiteMenuItem
		// 
		this.backWhiteMenuItem.Name = StringTable.amo( -1404625423 );
		this.backWhiteMenuItem.Size = new System.Drawing.Size( 146, 22 );
		this.backWhiteMenuItem.Text = StringTable.amo( -1404625426 );
		// 
		// alignmentMenuItem
		// 
		this.alignmentMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.horizontalMenuItem,
			this.verticalMenuItem,
			this.alignmentDialogMenuItem} );
		this.alignmentMenuItem.Name = StringTable.amo( -1404625663 );
		this.alignmentMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.alignmentMenuItem.Text = StringTable.amo( -1404625611 );
		// 
		// horizontalMenuItem
		// 
		this.horizontalMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.alignLeftMenuItem,
			this.alignCenterMenuItem,
			this.alignRightMenuItem} );
		this.horizontalMenuItem.Name = StringTable.amo( -1404625582 );
		this.horizontalMenuItem.Size = new System.Drawing.Size( 166, 22 );
		this.horizontalMenuItem.Text = StringTable.amo( -1404625593 );
		// 
		// alignLeftMenuItem
		// 
		this.alignLeftMenuItem.Name = StringTable.amo( -1404625544 );
		this.alignLeftMenuItem.Size = new System.Drawing.Size( 142, 22 );
		this.alignLeftMenuItem.Text = StringTable.amo( -1404625557 );
		this.alignLeftMenuItem.Click += new System.EventHandler( AlignLeftMenuItem_Click );
		// 
		// alignCenterMenuItem
		// 
		this.alignCenterMenuItem.Name = StringTable.amo( -1404624228 );
		this.alignCenterMenuItem.Size = new System.Drawing.Size( 142, 22 );
		this.alignCenterMenuItem.Text = StringTable.amo( -1404624243 );
		this.alignCenterMenuItem.Click += new System.EventHandler( AlignCenterMenuItem_Click );
		// 
		// alignRightMenuItem
		// 
		this.alignRightMenuItem.Name = StringTable.amo( -1404624220 );
		this.alignRightMenuItem.Size = new System.Drawing.Size( 142, 22 );
		this.alignRightMenuItem.Text = StringTable.amo( -1404624172 );
		this.alignRightMenuItem.Click += new System.EventHandler( AlignRightMenuItem_Click );
		// 
		// verticalMenuItem
		// 
		this.verticalMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.alignTopMenuItem,
			this.alignMiddleMenuItem,
			this.alignBottomMenuItem} );
		this.verticalMenuItem.Name = StringTable.amo( -1404624183 );
		this.verticalMenuItem.Size = new System.Drawing.Size( 166, 22 );
		this.verticalMenuItem.Text = StringTable.amo( -1404624132 );
		// 
		// alignTopMenuItem
		// 
		this.alignTopMenuItem.Name = StringTable.amo( -1404624367 );
		this.alignTopMenuItem.Size = new System.Drawing.Size( 144, 22 );
		this.alignTopMenuItem.Text = StringTable.amo( -1404624381 );
		this.alignTopMenuItem.Click += new System.EventHandler( AlignTopMenuItem_Click );
		// 
		// alignMiddleMenuItem
		// 
		this.alignMiddleMenuItem.Name = StringTable.amo( -1404624332 );
		this.alignMiddleMenuItem.Size = new System.Drawing.Size( 144, 22 );
		this.alignMiddleMenuItem.Text = StringTable.amo( -1404624347 );
		this.alignMiddleMenuItem.Click += new System.EventHandler( AlignMiddleMenuItem_Click );
		// 
		// alignBottomMenuItem
		// 
		this.alignBottomMenuItem.Name = StringTable.amo( -1404624292 );
		this.alignBottomMenuItem.Size = new System.Drawing.Size( 144, 22 );
		this.alignBottomMenuItem.Text = StringTable.amo( -1404624307 );
		this.alignBottomMenuItem.Click += new System.EventHandler( AlignBottomMenuItem_Click );
		// 
		// alignmentDialogMenuItem
		// 
		this.alignmentDialogMenuItem.Name = StringTable.amo( -1404624282 );
		this.alignmentDialogMenuItem.Size = new System.Drawing.Size( 166, 22 );
		this.alignmentDialogMenuItem.Text = StringTable.amo( -1404623998 );
		this.alignmentDialogMenuItem.Click += new System.EventHandler( AlignmentDialogMenuItem_Click );
		// 
		// separator3
		// 
		this.separator3.Name = StringTable.amo( -1404623939 );
		this.separator3.Size = new System.Drawing.Size( 248, 6 );
		// 
		// copyMenuItem
		// 
		this.copyMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.copyBodyMenuItem,
			this.copyHeadingMenuItem,
			this.copyLinkMenuItem,
			this.copyAllMenuItem} );
		this.copyMenuItem.Name = StringTable.amo( -1404627888 );
		this.copyMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.copyMenuItem.Text = StringTable.amo( -1404627901 );
		// 
		// copyBodyMenuItem
		// 
		this.copyBodyMenuItem.Name = StringTable.amo( -1404623908 );
		this.copyBodyMenuItem.Size = new System.Drawing.Size( 141, 22 );
		this.copyBodyMenuItem.Text = StringTable.amo( -1404623888 );
		this.copyBodyMenuItem.Click += new System.EventHandler( CopyBodyMenuItem_Click );
		// 
		// copyHeadingMenuItem
		// 
		this.copyHeadingMenuItem.Name = StringTable.amo( -1404623897 );
		this.copyHeadingMenuItem.Size = new System.Drawing.Size( 141, 22 );
		this.copyHeadingMenuItem.Text = StringTable.amo( -1404624098 );
		this.copyHeadingMenuItem.Click += new System.EventHandler( CopyHeadingMenuItem_Click );
		// 
		// copyLinkMenuItem
		// 
		this.copyLinkMenuItem.Name = StringTable.amo( -1404624115 );
		this.copyLinkMenuItem.Size = new System.Drawing.Size( 141, 22 );
		this.copyLinkMenuItem.Text = StringTable.amo( -1404624096 );
		this.copyLinkMenuItem.Click += new System.EventHandler( CopyLinkMenuItem_Click );
		// 
		// copyAllMenuItem
		// 
		this.copyAllMenuItem.Name = StringTable.amo( -1404624037 );
		this.copyAllMenuItem.Size = new System.Drawing.Size( 141, 22 );
		this.copyAllMenuItem.Text = StringTable.amo( -1404624055 );
		this.copyAllMenuItem.Click += new System.EventHandler( CopyAllMenuItem_Click );
		// 
		// separator4
		// 
		this.separator4.Name = StringTable.amo( -1404624030 );
		this.separator4.Size = new System.Drawing.Size( 248, 6 );
		// 
		// printMenuItem
		// 
		this.printMenuItem.Name = StringTable.amo( -1404627603 );
		this.printMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.printMenuItem.Text = StringTable.amo( -1404626275 );
		this.printMenuItem.Click += new System.EventHandler( PrintMenuItem_Click );
		// 
		// printSetupMenuItem
		// 
		this.printSetupMenuItem.Name = StringTable.amo( -1404626246 );
		this.printSetupMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.printSetupMenuItem.Text = StringTable.amo( -1404626259 );
		this.printSetupMenuItem.Click += new System.EventHandler( PrintSetupMenuItem_Click );
		// 
		// separator5
		// 
		this.separator5.Name = StringTable.amo( -1404624737 );
		this.separator5.Size = new System.Drawing.Size( 248, 6 );
		// 
		// linkMenuItem
		// 
		this.linkMenuItem.Name = StringTable.amo( -1404624711 );
		this.linkMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.linkMenuItem.Text = StringTable.amo( -1404624728 );
		this.linkMenuItem.Click += new System.EventHandler( LinkMenuItem_Click );
		// 
		// doubleClickMenuItem
		// 
		this.doubleClickMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.doubleClickEditMenuItem,
			this.doubleClickLinkMenuItem} );
		this.doubleClickMenuItem.Name = StringTable.amo( -1404624697 );
		this.doubleClickMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.doubleClickMenuItem.Text = StringTable.amo( -1404624670 );
		// 
		// doubleClickEditMenuItem
		// 
		this.doubleClickEditMenuItem.Name = StringTable.amo( -1404624895 );
		this.doubleClickEditMenuItem.Size = new System.Drawing.Size( 225, 22 );
		this.doubleClickEditMenuItem.Text = StringTable.amo( -1404624833 );
		this.doubleClickEditMenuItem.Click += new System.EventHandler( DoubleClickEditMenuItem_Click );
		// 
		// doubleClickLinkMenuItem
		// 
		this.doubleClickLinkMenuItem.Name = StringTable.amo( -1404624832 );
		this.doubleClickLinkMenuItem.Size = new System.Drawing.Size( 225, 22 );
		this.doubleClickLinkMenuItem.Text = StringTable.amo( -1404624728 );
		this.doubleClickLinkMenuItem.Click += new System.EventHandler( DoubleClickLinkMenuItem_Click );
		// 
		// bringAllToFrontMenuItem
		// 
		this.bringAllToFrontMenuItem.Name = StringTable.amo( -1404624770 );
		this.bringAllToFrontMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.bringAllToFrontMenuItem.Text = StringTable.amo( -1404624788 );
		this.bringAllToFrontMenuItem.Click += new System.EventHandler( BringAllToFrontMenuItem_Click );
		// 
		// separator6
		// 
		this.separator6.Name = StringTable.amo( -1404624457 );
		this.separator6.Size = new System.Drawing.Size( 248, 6 );
		// 
		// animateMenuItem
		// 
		this.animateMenuItem.Name = StringTable.amo( -1404624432 );
		this.animateMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.animateMenuItem.Text = StringTable.amo( -1404624445 );
		this.animateMenuItem.Click += new System.EventHandler( AnimateMenuItem_Click );
		// 
		// enlargeMenuItem
		// 
		this.enlargeMenuItem.Name = StringTable.amo( -1404624388 );
		this.enlargeMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.enlargeMenuItem.Text = StringTable.amo( -1404624403 );
		this.enlargeMenuItem.Click += new System.EventHandler( EnlargeMenuItem_Click );
		// 
		// shrinkMenuItem
		// 
		this.shrinkMenuItem.Name = StringTable.amo( -1404624630 );
		this.shrinkMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.shrinkMenuItem.Text = StringTable.amo( -1404624584 );
		this.shrinkMenuItem.Click += new System.EventHandler( ShrinkMenuItem_Click );
		// 
		// separator7
		// 
		this.separator7.Name = StringTable.amo( -1404624595 );
		this.separator7.Size = new System.Drawing.Size( 248, 6 );
		// 
		// helpMenuItem
		// 
		this.helpMenuItem.Name = StringTable.amo( -1404624564 );
		this.helpMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.helpMenuItem.Text = StringTable.amo( -1404624513 );
		this.helpMenuItem.Click += new System.EventHandler( HelpMenuItem_Click );
		// 
		// websiteMenuItem
		// 
		this.websiteMenuItem.Name = StringTable.amo( -1404623204 );
		this.websiteMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.websiteMenuItem.Text = StringTable.amo( -1404623219 );
		this.websiteMenuItem.Click += new System.EventHandler( WebsiteMenuItem_Click );
		// 
		// aboutMenuItem
		// 
		this.aboutMenuItem.Name = StringTable.amo( -1404623150 );
		this.aboutMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.aboutMenuItem.Text = StringTable.amo( -1404623167 );
		this.aboutMenuItem.Click += new System.EventHandler( AboutMenuItem_Click );
		// 
		// separator8
		// 
		this.separator8.Name = StringTable.amo( -1404623132 );
		this.separator8.Size = new System.Drawing.Size( 248, 6 );
		// 
		// closeMenuItem
		// 
		this.closeMenuItem.Name = StringTable.amo( -1404623359 );
		this.closeMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.closeMenuItem.Text = StringTable.amo( -1404623311 );
		this.closeMenuItem.Click += new System.EventHandler( CloseMenuItem_Click );
		// 
		// extraMenuItem
		// 
		this.extraMenuItem.Name = StringTable.amo( -1404623318 );
		this.extraMenuItem.Size = new System.Drawing.Size( 251, 22 );
		this.extraMenuItem.Text = StringTable.amo( -1404623269 );
		this.extraMenuItem.Click += new System.EventHandler( ExtraMenuItem_Click );
		// 
		// toolTip
		// 
		this.toolTip.ShowAlways = true;
		this.toolTip.ToolTipTitle = StringTable.amo( -1404623248 );
		// 
		// DesktopNoteForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size( 292, 266 );
		this.HelpProvider.SetHelpNavigator( this, System.Windows.Forms.HelpNavigator.TableOfContents );
		this.Icon = ( (System.Drawing.Icon)( resources.GetObject( StringTable.amo( -1404623233 ) ) ) );
		this.Name = StringTable.amo( -1404623252 );
		this.HelpProvider.SetShowHelp( this, true );
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = StringTable.amo( -1404623252 );
		this.contextMenu.ResumeLayout( false );
		this.ResumeLayout( false );
	}

	#region プロパティ
	// 閉じる代わりに隠す
	internal bool GetHideOnClose()
	{
		return hideOnClose;
	}

	internal void SetHideOnClose( bool value )
	{
		hideOnClose = value;
	}

	// 管理元フォーム
	public NoteTrayForm GetHost()
	{
		return host;
	}

	public void SetHost( NoteTrayForm value )
	{
		host = value;
	}

	internal string GetTag()
	{
		return tag;
	}

	internal void SetTag( string value )
	{
		tag = value;
	}

	internal string GetBodyText()
	{
		return bodyText;
	}

	/// <summary>
	/// Updating the body also refreshes the tooltip, because the tooltip is the only place the body
	/// is shown.
	/// </summary>
	internal void SetBodyText( string value )
	{
		bodyText = value;
		UpdateToolTip();
	}

	internal string GetHeadingText()
	{
		return headingText;
	}

	internal void SetHeadingText( string value )
	{
		headingText = value;
	}

	internal string GetLinkText()
	{
		return linkText;
	}

	internal void SetLinkText( string value )
	{
		linkText = value;
	}

	// 表示するフォント
	internal Font GetTextFont()
	{
		return textFont;
	}

	/// <summary>
	/// Does not repaint; Paint picks up the new font on the next redraw.
	/// </summary>
	internal void SetTextFont( Font value )
	{
		textFont = value;
	}

	internal HorizontalAlignment GetTextAlignment()
	{
		return textAlignment;
	}

	internal void SetTextAlignment( HorizontalAlignment value )
	{
		textAlignment = value;
	}

	internal NoteFrame GetVerticalAlignment()
	{
		return verticalAlignment;
	}

	internal void SetVerticalAlignment( NoteFrame value )
	{
		verticalAlignment = value;
	}

	// 背景色
	internal ColorTheme GetColorChoice()
	{
		return colorChoice;
	}

	/// <summary>
	/// The palette is rebuilt here so that Paint never draws with colours from a previous theme;
	/// the caller must refresh for the change to appear.
	/// </summary>
	internal void SetColorChoice( ColorTheme value )
	{
		colorChoice = value;
		palette = new ThemePalette( colorChoice );
	}

	internal int GetSavedLeft()
	{
		return savedLeft;
	}

	internal void SetSavedLeft( int value )
	{
		savedLeft = value;
	}

	internal int GetSavedTop()
	{
		return savedTop;
	}

	internal void SetSavedTop( int value )
	{
		savedTop = value;
	}

	internal NoteLayer GetMode()
	{
		return mode;
	}

	internal void SetMode( NoteLayer value )
	{
		mode = value;
	}

	internal bool GetAutoFade()
	{
		return autoFade;
	}

	internal void SetAutoFade( bool value )
	{
		autoFade = value;
	}

	internal bool GetBalloonEnabled()
	{
		return balloonEnabled;
	}

	/// <summary>
	/// Applies the flag to the tooltip immediately, not only at the next Load.
	/// </summary>
	internal void SetBalloonEnabled( bool value )
	{
		balloonEnabled = value;
		toolTip.IsBalloon = balloonEnabled;
	}

	internal bool GetDeferredShow()
	{
		return deferredShow;
	}

	internal void SetDeferredShow( bool value )
	{
		deferredShow = value;
	}

	internal bool GetNoAnimation()
	{
		return noAnimation;
	}

	internal void SetNoAnimation( bool value )
	{
		noAnimation = value;
	}

	internal bool GetMenuDisabled()
	{
		return menuDisabled;
	}

	internal void SetMenuDisabled( bool value )
	{
		menuDisabled = value;
	}

	/// <summary>
	/// Returns a new Font on every call; the caller owns it and must dispose it.
	/// </summary>
	internal static Font CreateDefaultFont()
	{
		return new Font( "ＭＳ Ｐゴシック", 9, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)) );
	}
	#endregion

	// タスクバーに表示しないツールウィンドウ
	protected override CreateParams CreateParams
	{
		// Adds WS_EX_TOOLWINDOW (0x80), which keeps the window off the taskbar and out of the
		// Alt+Tab list.
		get
		{
			CreateParams cp = base.CreateParams;
			cp.ExStyle = cp.ExStyle | 0x80;
			return cp;
		}
	}

	private void DesktopNoteForm_Load( object sender, System.EventArgs e )
	{
		// Skips runtime positioning while the form is open in the designer.
		if( this.DesignMode )
		{
			return;
		}

		try
		{
			// Deferred display: the target position is kept aside and the form is moved off-screen
			// so it is not seen until Shown places it.
			if( deferredShow )
			{
				deferredLeft = savedLeft;
				deferredTop = savedTop;
				this.Left = -10000;
				this.Top = -10000;
				return;
			}
			// noAnimation turns the animation off for this call only; the earlier autoFade value
			// is restored after the move.
			bool show_animation = autoFade;
			if( noAnimation )
			{
				autoFade = false;
			}

			ShowWithAnimation();

			this.Visible = true;

			if( noAnimation )
			{
				autoFade = show_animation;
			}
			if( menuDisabled )
			{
				contextMenu.Enabled = false;
			}
			// Deactivate is subscribed only here, so hideOnClose must already be set when Load
			// runs for focus loss to hide the note.
			if( hideOnClose )
			{
				Deactivate += new System.EventHandler( DesktopNoteForm_Deactivate );
			}

			// Makes the tooltip show the current body, which may have been set before the form
			// existed.
			UpdateToolTip();
		}
		catch
		{
			// Any failure during setup closes the form instead of leaving it half placed.
			Close();
		}
	}

	/// <summary>
	/// On the deferred path the form waits for its window handle, shows itself at the position kept
	/// by Load, and paints and processes messages so it is drawn before FlyAway moves it.
	/// </summary>
	private void DesktopNoteForm_Shown( object sender, System.EventArgs e )
	{
		try
		{
			if( deferredShow )
			{
				do
				{
				}
				while( !this.IsHandleCreated );

				this.Visible = true;

				// This move fires Move, which sets savedLeft and savedTop back to the deferred
				// position; FlyAway then starts from that point instead of -10000.
				Location = new Point( deferredLeft, deferredTop );

				this.Refresh();
				Application.DoEvents();

				FlyAway();
			}
		}
		catch
		{}
	}

	// 上へ飛んでいって閉じる
	private void FlyAway()
	{
		try
		{
			this.Left = savedLeft;
			this.Top = savedTop;

			int form_x = this.Left;
			int form_y = this.Top;
			int width = this.Width;
			int height = this.Height;

			int endTop = -height;
			int helpTop = form_y - ( form_y - endTop ) / 4;
			bool toLeft = false;

			// 左右どちらへ揺れるか決める
			try
			{
				// Next(2) returns 0 or 1; 0 makes the form drift left and 1 makes it drift right.
				Random random = new Random();
				int num = random.Next( 2 );
				int mod = num % 2;
				if( mod == 0 )
				{
					toLeft = true;
				}
				else
				{
					toLeft = false;
				}
			}
			catch {}

			try
			{
				// Keeps the moving note above other windows for the rest of its short life.
				TopMost = true;

				int y = form_y;
				int x = form_x;
				do
				{
					y--;

					if( toLeft )
					{
						x--;
					}
					else
					{
						x++;
					}

					Location = new Point( x, y );
					Visible = true;
					// Processes pending messages each step so the new position is painted before
					// the next one.
					Application.DoEvents();

					if( !helpShown && y < helpTop )
					{
						helpShown = true;
						host.ShowHelpPage( NoteTrayForm.HelpTopic.Main );
					}
				}
				while( endTop <= y );
			}
			catch
			{}
			finally
			{
				// The form is closed whether the loop finishes or throws.
				Close();
			}
		}
		catch
		{}
	}

	/// <summary>
	/// Animates only when autoFade is set; the result comes from MoveToSavedPosition.
	/// </summary>
	private bool ShowWithAnimation()
	{
		return MoveToSavedPosition( autoFade );
	}

	// 保存位置へ移動する（アニメーション付き）
	private bool MoveToSavedPosition( bool animate )
	{
		try
		{
			if( host != null )
			{
				host.Enabled = false;
			}

			Rectangle rect = Screen.PrimaryScreen.WorkingArea;
			int screenWidth = rect.Width;
			int screenHeight = rect.Height;
			Size formSize = Size;
			int startTop = screenHeight;
			int centerX = screenWidth / 2;
			int centerY = screenHeight / 2;
			int left = centerX - this.Width / 2;
			int top = centerY - this.Height / 2;
			if( unsetPosition != savedLeft && unsetPosition != savedTop )
			{
				left = savedLeft;
				top = savedTop;
			}

			if( animate )
			{
				try
				{
					// Blocks input to the note during the animation; the finally below enables it
					// again.
					this.Enabled = false;

					// 画面下から上へ揺れながら移動
					int y = startTop;
					int x = left;
					int minX = left - 60;
					int maxX = left + 60;
					bool toLeft = true;
					int loopCnt = 0;
					while( true )
					{
						Thread.Sleep( 10 );

						y -= 2;
						if( y <= top )
						{
							break;
						}

						// x sways between left - 60 and left + 60. At each edge the x-- / x++ pair
						// holds it in place; on the sixth tick there it reverses, so the form
						// pauses briefly before turning.
						if( toLeft )
						{
							x--;
							if( x <= minX )
							{
								loopCnt++;
								if( 5 < loopCnt )
								{
									toLeft = false;
									loopCnt = 0;
								}
								else
								{
									x++;
								}
							}
						}
						else
						{
							x++;
							if( maxX <= x )
							{
								loopCnt++;
								if( 5 < loopCnt )
								{
									toLeft = true;
									loopCnt = 0;
								}
								else
								{
									x--;
								}
							}
						}

						Location = new Point( x, y );
						Visible = true;
						Application.DoEvents();

						// If the size changed during the animation, the starting size is restored
						// and MinimumSize is set to it.
						if( Size != formSize )
						{
							Size = formSize;
							MinimumSize = formSize;
						}
						if (!Visible)
						{
							Visible = true;
						}
					}

					// 最終位置へ寄せる
					do
					{
						Thread.Sleep( 10 );

						if( x < left )
						{
							x++;
						}
						if( left < x )
						{
							x--;
						}
						if( y < top )
						{
							y++;
						}
						if( top < y )
						{
							y--;
						}

						Location = new Point( x, y );
					}
					while( left != x || top != y );
				}
				catch
				{}
				finally
				{
					this.Enabled = true;
				}
			}

			// Sets the final position in every case, including when there is no animation or the
			// animation threw.
			Location = new Point( left, top );
			return true;
		}
		finally
		{
			if( host != null )
			{
				host.Enabled = true;
			}
		}
	}

	/// <summary>
	/// The ellipse fills the client area except its bottom 50 px, which hold the buckle, string and
	/// tag. For the designer size of 292 x 266: width 291 and height 216; buckle corners (144,216),
	/// (141,221), (150,221), (147,216); tag at (158,258); and the string is a Bezier curve from
	/// (146,222) through (149,240) and (153,247) to (162,258).
	/// </summary>
	private void DesktopNoteForm_Paint( object sender, PaintEventArgs e )
	{
		int left = 0;
		int top = 0;
		int width = ClientSize.Width - 1;
		int height = Convert.ToInt32( ClientSize.Height - 50 );

		Graphics g = e.Graphics;

		// 吹き出し本体のグラデーション
		Color fillColor = palette.GetFill();
		Color borderColor = palette.GetBorder();
		LinearGradientBrush baseBrush = new LinearGradientBrush(
			new Point( left, top ), new Point( width, height ),
			fillColor, borderColor );
		Color highlightColor = palette.GetHighlight();
		Color glowColor = palette.GetGlow();
		// The highlight centre sits 18 % in from the top-left corner, so the radial gradient looks
		// like a shine on the upper left.
		int highlightX = Convert.ToInt32( width * 0.18 );
		int highlightY = Convert.ToInt32( height * 0.18 );
		GraphicsPath gradientPath = new GraphicsPath();
		gradientPath.AddEllipse( left + 1, top + 1, width - 2, height - 2 );
		PathGradientBrush surroundBrush = new PathGradientBrush( gradientPath );
		surroundBrush.CenterPoint = new System.Drawing.PointF( highlightX, highlightY );
		surroundBrush.CenterColor = highlightColor;
		surroundBrush.SurroundColors = new Color[] { glowColor };
		// Text is inset 15 % on each side; for 291 x 216 the text box is (44, 32, 203, 152) after
		// rounding.
		int paddingX = Convert.ToInt32( width * 0.15 );
		int paddingY = Convert.ToInt32( height * 0.15 );
		SolidBrush textBrush = new SolidBrush( this.ForeColor );

		// 掛け金
		Size buckleSize = new Size( 9, 6 );
		SolidBrush buckleBrush = new SolidBrush( palette.GetGlow() );
		Pen bucklePen = new Pen( palette.GetBorder() );

		Point buckleTopLeft = new Point( width / 2 - 1, height );
		Point buckleBottomLeft = new Point( width / 2 - buckleSize.Width / 2, height + buckleSize.Height - 1 );
		Point buckleBottomRight = new Point( width / 2 + buckleSize.Width / 2 + 1, height + buckleSize.Height - 1 );
		Point buckleTopRight = new Point( width / 2 + 2, height );

		Point[] buckle_points = new Point[4] { buckleTopLeft, buckleBottomLeft, buckleBottomRight, buckleTopRight };
		int tagOffset = 16;

		// 下の小さな札
		Size tagSize = new Size( 9, 8 );
		int tagX = ClientSize.Width / 2 - tagSize.Width / 2 + tagOffset;
		int tagY = ClientSize.Height - tagSize.Height;
		SolidBrush tagBrush = new SolidBrush( palette.GetGlow() );
		Pen tagPen = new Pen( palette.GetBorder() );

		// 紐の制御点
		int stringTop = height + buckleSize.Height;
		int stringStep = ( tagY - stringTop ) / 4 + 1;
		Point stringStart = new Point( width / 2 + 1, stringTop );
		Point stringControl1 = new Point( width / 2 + tagOffset / 4, stringTop + stringStep + 8 );
		Point stringControl2 = new Point( width / 2 + tagOffset / 2, tagY - 1 - stringStep );
		Point stringEnd = new Point( tagX + tagSize.Width / 2, tagY );

		Pen stringPen = new Pen( Color.Silver, 1.0f );
		try
		{
			// The string, tag and buckle are drawn first, so the ellipse painted afterwards covers
			// the top edge of the buckle.
			g.DrawBezier( stringPen, stringStart, stringControl1, stringControl2, stringEnd );

			g.FillRectangle( tagBrush, tagX, tagY, tagSize.Width, tagSize.Height - 1 );
			g.DrawRectangle( tagPen, tagX, tagY, tagSize.Width, tagSize.Height - 1 );

			g.FillPolygon( buckleBrush, buckle_points );
			g.DrawPolygon( bucklePen, buckle_points );

			g.FillEllipse( baseBrush, left, top, width, height );

			g.FillPath( surroundBrush, gradientPath );

			// 文字列
			RectangleF textRect = new RectangleF(
				left + paddingX, top + paddingY,
				width - paddingX * 2, height - paddingY * 2
				);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			// Maps the stored alignments to StringFormat; Near is the default when the value
			// matches none of the cases.
			if( HorizontalAlignment.Left == textAlignment )
			{
				format.Alignment = StringAlignment.Near;
			}
			if( HorizontalAlignment.Center == textAlignment )
			{
				format.Alignment = StringAlignment.Center;
			}
			if( HorizontalAlignment.Right == textAlignment )
			{
				format.Alignment = StringAlignment.Far;
			}
			format.LineAlignment = StringAlignment.Near;
			if( NoteFrame.Top == verticalAlignment )
			{
				format.LineAlignment = StringAlignment.Near;
			}
			if( NoteFrame.Middle == verticalAlignment )
			{
				format.LineAlignment = StringAlignment.Center;
			}
			if( NoteFrame.Bottom == verticalAlignment )
			{
				format.LineAlignment = StringAlignment.Far;
			}
			format.FormatFlags = StringFormatFlags.FitBlackBox;
			// Only the heading is drawn; the body appears only in the tooltip.
			g.DrawString( headingText, textFont, textBrush, textRect, format );
			format.Dispose();

			Visible = true;
			Application.DoEvents();
		}
		finally
		{
			// Every GDI object created above is disposed here, even when drawing throws.
			baseBrush.Dispose(); baseBrush = null;
			gradientPath.Dispose(); gradientPath = null;
			surroundBrush.Dispose(); surroundBrush = null;
			textBrush.Dispose(); textBrush = null;
			buckleBrush.Dispose(); buckleBrush = null;
			bucklePen.Dispose(); bucklePen = null;
			stringPen.Dispose(); stringPen = null;
			tagBrush.Dispose(); tagBrush = null;
			tagPen.Dispose(); tagPen = null;
			// The Graphics belongs to the PaintEventArgs, which disposes it.
			g = null;
		}
	}

	// クリック: 通知
	private void DesktopNoteForm_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			if( dismissed != null )
			{
				dismissed( this, new System.EventArgs() );
			}
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// マウス押下時
	private void DesktopNoteForm_MouseDown( object sender, System.Windows.Forms.MouseEventArgs e )
	{
		try
		{
			if( !BeginResize( sender, e ) )
			{
				BeginDrag( sender, e );
			}
		}
		catch
		{}
	}

	// マウス移動時
	private void DesktopNoteForm_MouseMove( object sender, System.Windows.Forms.MouseEventArgs e )
	{
		try
		{
			if( !UpdateResizeCursor( sender, e ) )
			{
				Drag( sender, e );
			}
		}
		catch
		{}
	}

	// マウスを離した時
	private void DesktopNoteForm_MouseUp( object sender, System.Windows.Forms.MouseEventArgs e )
	{
		try
		{
			EndDrag( sender, e );
		}
		catch
		{}
	}

	/// <summary>
	/// The tooltip text is rebuilt once per hover; MouseLeave re-arms it.
	/// </summary>
	private void DesktopNoteForm_MouseHover( object sender, System.EventArgs e )
	{
		try
		{
			if( toolTipUpdated )
			{
				return;
			}

			UpdateToolTip();

			toolTipUpdated = true;
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
	}

	private void DesktopNoteForm_MouseLeave( object sender, System.EventArgs e )
	{
		try
		{
			toolTipUpdated = false;
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
	}

	// ダブルクリック
	private void DesktopNoteForm_MouseDoubleClick( object sender, MouseEventArgs e )
	{
		if( hideOnClose )
		{
			return;
		}
		if( MouseButtons.Left != e.Button )
		{
			return;
		}
		if( !contextMenu.Enabled )
		{
			return;
		}

		if( NoteLayer.Normal == mode )
		{
			EditMenuItem_Click( editMenuItem, new System.EventArgs() );
		}
		if( NoteLayer.Link == mode )
		{
			LinkMenuItem_Click( linkMenuItem, new System.EventArgs() );
		}
	}

	// キー押下時
	private void DesktopNoteForm_KeyDown( object sender, KeyEventArgs e )
	{
		try
		{
			if( Keys.Delete == e.KeyCode && deleteMenuItem.Enabled )
			{
				DeleteMenuItem_Click( sender, e );
			}

			// 移動量
			int step = 4;
			if( e.Control )
			{
				step = 1;
			}
			else if( e.Shift )
			{
				step = 8;
			}
			else if( e.Alt )
			{
				step = 12;
			}

			Rectangle rect = Screen.PrimaryScreen.WorkingArea;
			int screenWidth = rect.Width;
			int screenHeight = rect.Height;
			int minLeft = 0;
			int minTop = 0;
			int maxLeft = screenWidth - this.Width;
			int maxTop = screenHeight - this.Height;
			int left = this.Left;
			int top = this.Top;

			switch( e.KeyCode )
			{
				case Keys.Up:
					if( top <= minTop )
					{
						break;
					}
					this.Top -= step;
					break;
				case Keys.Down:
					if( maxTop <= top )
					{
						break;
					}
					this.Top += step;
					break;
				case Keys.Left:
					if( left <= minLeft )
					{
						break;
					}
					this.Left -= step;
					break;
				case Keys.Right:
					if( maxLeft <= left )
					{
						break;
					}
					this.Left += step;
					break;
			}
		}
		catch
		{}
	}

	private void DesktopNoteForm_KeyUp( object sender, KeyEventArgs e )
	{
	}

	private void DesktopNoteForm_KeyPress( object sender, KeyPressEventArgs e )
	{
	}

	// ドラッグ開始
	private void BeginDrag( object sender, MouseEventArgs e )
	{
		if( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
		{
			dragStart = new Point( e.X, e.Y );
			dragStart = PointToScreen( dragStart );
			dragging = true;
		}
	}

	// ドラッグ中
	private void Drag( object sender, MouseEventArgs e )
	{
		if( !dragging )
		{
			this.Cursor = Cursors.Default;
			return;
		}

		if( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
		{
			Point current = new Point( e.X, e.Y );
			current = PointToScreen( current );
			if( dragStart != current )
			{
				Location = new Point( Location.X + current.X - dragStart.X, Location.Y + current.Y - dragStart.Y );
				dragStart = current;
			}
		}
	}

	// ドラッグ終了
	private void EndDrag( object sender, MouseEventArgs e )
	{
		if( ( e.Button & MouseButtons.Left ) == MouseButtons.Left )
		{
			dragging = false;
		}
	}

	// 枠をつかんだらサイズ変更を開始する
	private bool BeginResize( object sender, MouseEventArgs e )
	{
		if( dragging )
		{
			return false;
		}

		if( ( e.Button & MouseButtons.Left ) == MouseButtons.Left
			&& WindowState == FormWindowState.Normal )
		{
			int n = 0;

			n = HitTest( Size.Width, Size.Height, e.X, e.Y );

			if( n != 0 )
			{
				const int WM_NCLBUTTONDOWN = 0xA1;

				NativeMethods.TryReleaseCapture();

				NativeMethods.SendWindowMessage( this.Handle, WM_NCLBUTTONDOWN, n, 0 );

				return true;
			}
		}

		return false;
	}

	// 枠の上ならサイズ変更カーソルにする
	private bool UpdateResizeCursor( object sender, MouseEventArgs e )
	{
		if( dragging )
		{
			return false;
		}

		int n = 0;

		n = HitTest( Size.Width, Size.Height, e.X, e.Y );

		switch( n )
		{
			case 10: // 左
			case 11: // 右
				this.Cursor = Cursors.SizeWE;
				break;

			case 12: // 上
			case 15: // 下
				this.Cursor = Cursors.SizeNS;
				break;

			case 13: // 左上
			case 17: // 右下
				this.Cursor = Cursors.SizeNWSE;
				break;

			case 14: // 右上
			case 16: // 左下
				this.Cursor = Cursors.SizeNESW;
				break;

			default:
				this.Cursor = Cursors.Default;
				return false;
		}

		return true;
	}

	/// <summary>
	/// Returns the Win32 border hit-test code for a client point, or 0 inside the border. Sides are
	/// tested first and corners override them. For 300 x 200 with a 5 px border: (2,100) gives 10
	/// (left), (2,2) gives 13 (top-left), (298,198) gives 17 (bottom-right), and (150,100) gives 0.
	/// </summary>
	private int HitTest( int width, int height, int x, int y )
	{
		borderWidth = borderSize;

		int result = 0;
		bool[] hitArray =
		{
			x < borderWidth, // left
			y < borderWidth, // top
			width - borderWidth < x, // right
			height - borderWidth < y // bottom
		};

		if( hitArray[0] )
		{
			if( !( hitArray[1] && hitArray[3] ) )
			{
				result = 10; // 左
			}
		}
		if( hitArray[1] )
		{
			if( !( hitArray[0] && hitArray[2] ) )
			{
				result = 12; // 上
			}
		}
		if( hitArray[2] )
		{
			if( !( hitArray[1] && hitArray[3] ) )
			{
				result = 11; // 右
			}
		}
		if( hitArray[3] )
		{
			if( !( hitArray[0] && hitArray[2] ) )
			{
				result = 15; // 下
			}
		}
		if( hitArray[0] && hitArray[1] ) // 左上
		{
			result = 13;
		}
		if( hitArray[0] && hitArray[3] ) // 左下
		{
			result = 16;
		}
		if( hitArray[2] && hitArray[1] ) // 右上
		{
			result = 14;
		}
		if( hitArray[2] && hitArray[3] ) // 右下
		{
			result = 17;
		}

		return result;
	}

	// 移動したら位置を記録
	private void DesktopNoteForm_Move( object sender, System.EventArgs e )
	{
		savedLeft = this.Left;
		savedTop = this.Top;
	}

	/// <summary>
	/// Subscribed only when hideOnClose is set; losing focus closes the note unless a colour or
	/// font dialog of this note is open.
	/// </summary>
	private void DesktopNoteForm_Deactivate( object sender, System.EventArgs e )
	{
		if( dialogOpen )
		{
			return;
		}
		CloseMenuItem_Click( closeMenuItem, e );
	}

	/// <summary>
	/// Repaints at once because the balloon geometry depends on ClientSize.
	/// </summary>
	private void DesktopNoteForm_Resize( object sender, System.EventArgs e )
	{
		try
		{
			this.Refresh();
			Application.DoEvents();
		}
		catch
		{}
	}

	// 編集
	private void EditMenuItem_Click( object sender, System.EventArgs e )
	{
		if( host == null )
		{
			return;
		}

		try
		{
			this.Visible = false;
			this.Cursor = Cursors.WaitCursor;
			host.EditNote( this );
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
			this.Visible = true;
		}
	}

	// 削除
	private void DeleteMenuItem_Click( object sender, System.EventArgs e )
	{
		if( host == null )
		{
			return;
		}

		try
		{
			this.Cursor = Cursors.WaitCursor;
			string message = string.Empty;
			message += StringTable.amo( -1404622948 );
			message += StringTable.amo( -1404629192 );
			message += StringTable.amo( -1404622895 );
			message += StringTable.amo( -1404629192 );
			message += StringTable.amo( -1404622860 );
			if( DialogResult.Cancel == AppHelpers.ConfirmOkCancel( this, message ) )
			{
				return;
			}
			if( host.DeleteNote( this ) )
			{
				Close();
			}
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// 開く
	private void OpenMenuItem_Click( object sender, System.EventArgs e )
	{
		if( host == null )
		{
			return;
		}

		try
		{
			this.Visible = false;
			this.Cursor = Cursors.WaitCursor;
			host.OpenNote( this );
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
			this.Visible = true;
		}
	}

	// 背景色
	private void BackColorMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if( backWhiteMenuItem == item )
			{
				SetColorChoice( ColorTheme.White );
			}
			if( backBlueMenuItem == item )
			{
				SetColorChoice( ColorTheme.Blue );
			}
			if( backRedMenuItem == item )
			{
				SetColorChoice( ColorTheme.Red );
			}
			if( backYellowMenuItem == item )
			{
				SetColorChoice( ColorTheme.Yellow );
			}
			if( backGreenMenuItem == item )
			{
				SetColorChoice( ColorTheme.Green );
			}
			if( backPinkMenuItem == item )
			{
				SetColorChoice( ColorTheme.Pink );
			}
			if( backPurpleMenuItem == item )
			{
				SetColorChoice( ColorTheme.Purple );
			}
			if( backGrayMenuItem == item )
			{
				SetColorChoice( ColorTheme.Gray );
			}
			this.Refresh();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// 文字色
	private void TextColorMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			ToolStripMenuItem item = sender as ToolStripMenuItem;
			if( textBlackMenuItem == item )
			{
				this.ForeColor = Color.Black;
			}
			if( textBlueMenuItem == item )
			{
				this.ForeColor = Color.Blue;
			}
			if( textRedMenuItem == item )
			{
				this.ForeColor = Color.Red;
			}
			if( textOrangeMenuItem == item )
			{
				this.ForeColor = Color.Orange;
			}
			if( textGreenMenuItem == item )
			{
				this.ForeColor = Color.Green;
			}
			if( textHotPinkMenuItem == item )
			{
				this.ForeColor = Color.HotPink;
			}
			if( textPurpleMenuItem == item )
			{
				this.ForeColor = Color.Purple;
			}
			if( textGrayMenuItem == item )
			{
				this.ForeColor = Color.Gray;
			}
			this.Refresh();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// 文字色: 任意の色
	private void TextCustomMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Visible = false;
			dialogOpen = true;
			this.Cursor = Cursors.WaitCursor;
			ColorDialog dialog = new ColorDialog();
			if( DialogResult.Cancel == dialog.ShowDialog( this ) )
			{
				return;
			}
			this.ForeColor = dialog.Color;
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
			dialogOpen = false;
			this.Visible = true;
		}
	}

	// フォント
	private void FontMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Visible = false;
			dialogOpen = true;
			this.Cursor = Cursors.WaitCursor;
			FontDialog dialog = new FontDialog();
			dialog.Font = textFont;
			dialog.MaxSize = 48;
			dialog.MinSize = 6;
			dialog.FontMustExist = true;
			if( DialogResult.Cancel == dialog.ShowDialog( this ) )
			{
				return;
			}
			textFont = dialog.Font;
			this.Refresh();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
			dialogOpen = false;
			this.Visible = true;
		}
	}

	// 左寄せ
	private void AlignLeftMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			textAlignment = HorizontalAlignment.Left;
			this.Refresh();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// 中央寄せ
	private void AlignCenterMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			textAlignment = HorizontalAlignment.Center;
			this.Refresh();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// 右寄せ
	private void AlignRightMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			textAlignment = HorizontalAlignment.Right;
			this.Refresh();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// 上寄せ
	private void AlignTopMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			verticalAlignment = NoteFrame.Top;
			this.Refresh();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// 中央寄せ（縦）
	private void AlignMiddleMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			verticalAlignment = NoteFrame.Middle;
			this.Refresh();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// 下寄せ
	private void AlignBottomMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			verticalAlignment = NoteFrame.Bottom;
			this.Refresh();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// 配置ダイアログ
	private void AlignmentDialogMenuItem_Click( object sender, System.EventArgs e )
	{
		AlignmentForm dialog = null;
		try
		{
			this.Visible = false;
			this.Cursor = Cursors.WaitCursor;
			dialog = new AlignmentForm();
			dialog.SetHorizontalAlignment( textAlignment );
			dialog.SetVerticalAlignment( verticalAlignment );
			if( DialogResult.Cancel == dialog.ShowDialog( this ) )
			{
				return;
			}
			textAlignment = dialog.GetHorizontalAlignment();
			verticalAlignment = dialog.GetVerticalAlignment();
			this.Refresh();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			if( dialog != null )
			{
				dialog.Dispose();
			}
			this.Cursor = Cursors.Default;
			this.Visible = true;
		}
	}

	// コピー: 本文
	private void CopyBodyMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			CopyToClipboard( CopyMode.Body );
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// コピー: 見出し
	private void CopyHeadingMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			CopyToClipboard( CopyMode.Heading );
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// コピー: リンク
	private void CopyLinkMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			CopyToClipboard( CopyMode.Link );
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// コピー: すべて
	private void CopyAllMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			CopyToClipboard( CopyMode.All );
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// 印刷
	private void PrintMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Visible = false;
			this.Cursor = Cursors.WaitCursor;
			PreparePrintSettings();
			printSettings.PrintDocument();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
			this.Visible = true;
		}
	}

	// 印刷設定
	private void PrintSetupMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Visible = false;
			this.Cursor = Cursors.WaitCursor;
			PreparePrintSettings();
			printSettings.ShowSettingsDialog( this );
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
			this.Visible = true;
		}
	}

	// リンクを開く
	private void LinkMenuItem_Click( object sender, System.EventArgs e )
	{
		if( 0 < linkText.Length )
		{
			AppHelpers.OpenWithShell( linkText );
		}
	}

	// すべて手前に表示
	private void BringAllToFrontMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			if( host != null )
			{
				host.BringAllToFront();
			}
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// ダブルクリック: 編集
	private void DoubleClickEditMenuItem_Click( object sender, System.EventArgs e )
	{
		if( host == null )
		{
			return;
		}

		try
		{
			this.Cursor = Cursors.WaitCursor;
			mode = NoteLayer.Normal;
			host.SetNoteLayer( this, mode );
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// ダブルクリック: リンク
	private void DoubleClickLinkMenuItem_Click( object sender, System.EventArgs e )
	{
		if( host == null )
		{
			return;
		}

		try
		{
			this.Cursor = Cursors.WaitCursor;
			mode = NoteLayer.Link;
			host.SetNoteLayer( this, mode );
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// 登場アニメーションを再生
	private void AnimateMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			savedLeft = this.Left;
			savedTop = this.Top;
			MoveToSavedPosition( true );
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// 大きくする
	private void EnlargeMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			this.Visible = false;
			string message;
			if( !FitsOnScreen() )
			{
				message = StringTable.amo( -1404623091 );
				AppHelpers.ShowInfo( this, message );
				return;
			}
			int margin = 20;
			int half = margin / 2;
			int newWidth = this.Width + margin;
			int newHeight = this.Height + margin;
			int newLeft = this.Left - half;
			int newTop = this.Top - half;
			if( newLeft < 0 )
			{
				newLeft = 0;
			}
			if( newTop < 0 )
			{
				newTop = 0;
			}
			Point location = new Point( newLeft, newTop );
			Location = location;
			Size = new Size( newWidth, newHeight );
			Application.DoEvents();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Visible = true;
			this.Cursor = Cursors.Default;
		}
	}

	// 小さくする
	private void ShrinkMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			this.Visible = false;
			int margin = 20;
			int offsetX = margin / 2;
			int offsetY = margin / 2;
			int width = Size.Width;
			int height = Size.Height;
			int minimumWidth = this.MinimumSize.Width;
			int minimumHeight = this.MinimumSize.Height;
			int newWidth = width - margin;
			int newHeight = height - margin;
			if( newWidth < minimumWidth )
			{
				offsetX = ( width - minimumWidth ) / 2;
			}
			if( newHeight < minimumHeight )
			{
				offsetY = ( height - minimumHeight ) / 2;
			}
			int newLeft = this.Left + offsetX;
			int newTop = this.Top + offsetY;
			if( newLeft < 0 )
			{
				newLeft = 0;
			}
			if( newTop < 0 )
			{
				newTop = 0;
			}
			Point location = new Point( newLeft, newTop );
			Size = new Size( newWidth, newHeight );
			Location = location;
			Application.DoEvents();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Visible = true;
			this.Cursor = Cursors.Default;
		}
	}

	// ヘルプ
	private void HelpMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			ShowHelp();
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// ウェブサイト
	private void WebsiteMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			Process.Start( StringTable.amo( -1404623020 ) );
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// バージョン情報
	private void AboutMenuItem_Click( object sender, System.EventArgs e )
	{
		if( host == null )
		{
			return;
		}
		host.ShowAbout();
	}

	// 閉じる
	private void CloseMenuItem_Click( object sender, System.EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			if( hideOnClose )
			{
				this.Hide();
				contextMenu.Close();
			}
			else
			{
				Close();
			}
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	private void ExtraMenuItem_Click( object sender, System.EventArgs e )
	{
	}

	// ツールチップを更新
	private void UpdateToolTip()
	{
		try
		{
			string text = GetToolTipText();
			toolTip.SetToolTip( this, text );
		}
		catch
		{}
	}

	/// <summary>
	/// A null body gives an empty tip. A body longer than 50 characters is cut to its first 50 and
	/// followed by a StringTable.amo suffix; for example, 80 characters give 50 plus the suffix.
	/// </summary>
	private string GetToolTipText()
	{
		int max = 50;
		string text = string.Empty;
		if( bodyText != null )
		{
			text = bodyText;
			if( max < text.Length )
			{
				text = text.Substring( 0, max ) + StringTable.amo( -1404622982 );
			}
		}
		return text;
	}

	/// <summary>
	/// Combines with compare-and-swap and retries if another thread replaced the delegate between
	/// the read and the swap, so concurrent additions are not lost.
	/// </summary>
	internal void AddDismissedHandler( EventHandler proc )
	{
		EventHandler current = dismissed;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Combine( previous, proc );
			current = System.Threading.Interlocked.CompareExchange<EventHandler>( ref dismissed, combined, previous );
		}
		while( current != previous );
	}

	/// <summary>
	/// Same retry loop as AddDismissedHandler, using Delegate.Remove.
	/// </summary>
	internal void RemoveDismissedHandler( EventHandler proc )
	{
		EventHandler current = dismissed;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler removed = (EventHandler)Delegate.Remove( previous, proc );
			current = System.Threading.Interlocked.CompareExchange<EventHandler>( ref dismissed, removed, previous );
		}
		while( current != previous );
	}

	// コンテキストメニューを開く時
	private void ContextMenu_Opening( object sender, System.ComponentModel.CancelEventArgs e )
	{
		try
		{
			backBlueMenuItem.Checked = false;
			backRedMenuItem.Checked = false;
			backYellowMenuItem.Checked = false;
			backGreenMenuItem.Checked = false;
			backPinkMenuItem.Checked = false;
			backPurpleMenuItem.Checked = false;
			backGrayMenuItem.Checked = false;
			backWhiteMenuItem.Checked = false;

			textBlackMenuItem.Checked = false;
			textBlueMenuItem.Checked = false;
			textRedMenuItem.Checked = false;
			textOrangeMenuItem.Checked = false;
			textGreenMenuItem.Checked = false;
			textHotPinkMenuItem.Checked = false;
			textPurpleMenuItem.Checked = false;
			textGrayMenuItem.Checked = false;
			textCustomMenuItem.Checked = false;

			// 現在の背景色
			switch( colorChoice )
			{
				case ColorTheme.Blue:
					backBlueMenuItem.Checked = true;
					break;

				case ColorTheme.Red:
					backRedMenuItem.Checked = true;
					break;

				case ColorTheme.Green:
					backGreenMenuItem.Checked = true;
					break;

				case ColorTheme.Yellow:
					backYellowMenuItem.Checked = true;
					break;

				case ColorTheme.Pink:
					backPinkMenuItem.Checked = true;
					break;

				case ColorTheme.Purple:
					backPurpleMenuItem.Checked = true;
					break;

				case ColorTheme.Gray:
					backGrayMenuItem.Checked = true;
					break;

				case ColorTheme.White:
					backWhiteMenuItem.Checked = true;
					break;
			}

			// 現在の文字色
			// Colours are compared with ToArgb because a named Color and one chosen in the dialog
			// with the same ARGB value compare unequal with ==. Any colour that matches no preset
			// ticks the custom item.
			if( Color.Black.ToArgb() == this.ForeColor.ToArgb() )
			{
				textBlackMenuItem.Checked = true;
			}
			else
			{
				if( Color.Blue.ToArgb() == this.ForeColor.ToArgb() )
				{
					textBlueMenuItem.Checked = true;
				}
				else
				{
					if( Color.Red.ToArgb() == this.ForeColor.ToArgb() )
					{
						textRedMenuItem.Checked = true;
					}
					else
					{
						if( Color.Orange.ToArgb() == this.ForeColor.ToArgb() )
						{
							textOrangeMenuItem.Checked = true;
						}
						else
						{
							if( Color.Green.ToArgb() == this.ForeColor.ToArgb() )
							{
								textGreenMenuItem.Checked = true;
							}
							else
							{
								if( Color.HotPink.ToArgb() == this.ForeColor.ToArgb() )
								{
									textHotPinkMenuItem.Checked = true;
								}
								else
								{
									if( Color.Purple.ToArgb() == this.ForeColor.ToArgb() )
									{
										textPurpleMenuItem.Checked = true;
									}
									else
									{
										if( Color.Gray.ToArgb() == this.ForeColor.ToArgb() )
										{
											textGrayMenuItem.Checked = true;
										}
										else
										{
											textCustomMenuItem.Checked = true;
										}
									}
								}
							}
						}
					}
				}
			}

			alignLeftMenuItem.Checked = false;
			alignCenterMenuItem.Checked = false;
			alignRightMenuItem.Checked = false;
			alignTopMenuItem.Checked = false;
			alignMiddleMenuItem.Checked = false;
			alignBottomMenuItem.Checked = false;

			switch( textAlignment )
			{
				case HorizontalAlignment.Left:
					alignLeftMenuItem.Checked = true;
					break;

				case HorizontalAlignment.Center:
					alignCenterMenuItem.Checked = true;
					break;

				case HorizontalAlignment.Right:
					alignRightMenuItem.Checked = true;
					break;
			}

			switch( verticalAlignment )
			{
				case NoteFrame.Top:
					alignTopMenuItem.Checked = true;
					break;

				case NoteFrame.Middle:
					alignMiddleMenuItem.Checked = true;
					break;

				case NoteFrame.Bottom:
					alignBottomMenuItem.Checked = true;
					break;
			}

			// Shows the current link as the link item's tooltip.
			linkMenuItem.ToolTipText = linkText;

			doubleClickEditMenuItem.Checked = false;
			doubleClickLinkMenuItem.Checked = false;
			if( NoteLayer.Normal == mode )
			{
				doubleClickEditMenuItem.Checked = true;
			}
			if( NoteLayer.Link == mode )
			{
				doubleClickLinkMenuItem.Checked = true;
			}
		}
		catch
		{}
	}

	// ドラッグされたデータを読み取る
	private void DesktopNoteForm_DragEnter( object sender, System.Windows.Forms.DragEventArgs e )
	{
		if( host == null )
		{
			return;
		}

		dropAccepted = false;
		droppedItems = null;

		object textData = e.Data.GetData( DataFormats.Text );
		object fileData = e.Data.GetData( DataFormats.FileDrop );

		int max = AppStrings.MaxShortValue;

		// テキスト
		if( textData != null )
		{
			string text = textData.ToString();
			text = text.Replace( StringTable.amo( -1404629192 ), "\n" );
			text = text.Replace( '\r', '\n' );
			string[] lines = Regex.Split( text, "\n" );

			System.Collections.ArrayList field_list = new System.Collections.ArrayList();
			for( int lineIndex = 0; lineIndex < lines.Length; lineIndex++ )
			{
				string line = lines[lineIndex];
				if( line.Trim().Length == 0 )
				{
					continue;
				}

				// タブ区切り
				string[] fields = Regex.Split( line, "\t" );
				// Lines with a tab keep only their first two fields, joined through a
				// StringTable.amo format string; "a\tb\tc" uses "a" and "b".
				int cnt = fields.Length;
				if( 1 < cnt )
				{
					string first = fields[0];
					first = first.Trim();
					first = first.Replace( StringTable.amo( -1404629192 ), string.Empty );
					first = first.Replace( StringTable.amo( -1404623728 ), string.Empty );
					first = first.Replace( "\n", string.Empty );
					first = first.Replace( "\t", string.Empty );
					int firstLength = first.Length;
					if( max < firstLength )
					{
						firstLength = max;
					}
					first = first.Substring( 0, firstLength );

					string second = fields[1];
					second = second.Trim();
					second = second.Replace( StringTable.amo( -1404629192 ), string.Empty );
					second = second.Replace( StringTable.amo( -1404623728 ), string.Empty );
					second = second.Replace( "\n", string.Empty );
					second = second.Replace( "\t", string.Empty );
					int secondLength = second.Length;
					if( max < secondLength )
					{
						secondLength = max;
					}
					second = second.Substring( 0, secondLength );

					line = string.Format( StringTable.amo( -1404623720 ), first, second );
				}
				else
				{
					string value = fields[0];
					value = value.Trim();
					value = value.Replace( StringTable.amo( -1404629192 ), string.Empty );
					value = value.Replace( StringTable.amo( -1404623728 ), string.Empty );
					value = value.Replace( "\n", string.Empty );
					value = value.Replace( "\t", string.Empty );
					int value_len = value.Length;
					if( max < value_len )
					{
						value_len = max;
					}
					value = value.Substring( 0, value_len );
					line = value;
				}

				field_list.Add( line );
			}
			field_list.TrimToSize();

			// Even when every line is blank, an empty array is stored and the drop is accepted;
			// DragDrop then shows no picker.
			droppedItems = (string[])(field_list.ToArray( typeof( string ) ));
			dropAccepted = true;
		}

		// ファイル
		if( fileData != null )
		{
			Type t = fileData.GetType();
			if( t == typeof( string[] ) )
			{
				System.Collections.ArrayList field_list = new System.Collections.ArrayList();
				foreach( string file in ( fileData as string[] ) )
				{
					string value = file;
					int value_len = value.Length;
					if( max < value_len )
					{
						value_len = max;
					}
					value = value.Substring( 0, value_len );
					field_list.Add( value );
				}
				field_list.Sort();
				field_list.TrimToSize();
				droppedItems = (string[])(field_list.ToArray( typeof( string ) ));
				dropAccepted = true;
			}
		}
	}

	/// <summary>
	/// Shows the copy cursor only when DragEnter found usable data.
	/// </summary>
	private void DesktopNoteForm_DragOver( object sender, System.Windows.Forms.DragEventArgs e )
	{
		if( host == null )
		{
			return;
		}

		if( !dropAccepted )
		{
			e.Effect = DragDropEffects.None;
			return;
		}

		e.Effect = DragDropEffects.Copy;
	}

	// ドロップされた項目からリンクを選ぶ
	private void DesktopNoteForm_DragDrop( object sender, System.Windows.Forms.DragEventArgs e )
	{
		if( host == null )
		{
			return;
		}

		if( droppedItems == null )
		{
			return;
		}

		try
		{
			if( dropAccepted )
			{
				if( 0 < droppedItems.Length )
				{
					ItemPickerForm picker = new ItemPickerForm();
					try
					{
						picker.TopMost = true;
						picker.SetItems( droppedItems );
						if( DialogResult.OK == picker.ShowDialog( this ) )
						{
							linkText = picker.GetSelectedItem();
							host.SetNoteLabel( this, linkText );
						}
						picker.TopMost = false;
					}
					finally
					{
						picker.Dispose();
					}
				}
				dropAccepted = false;
				droppedItems = null;
			}
		}
		catch( System.Exception exp )
		{
			AppHelpers.ShowError( this, exp );
		}
	}

	// 印刷設定を準備
	private void PreparePrintSettings()
	{
		if( printSettings == null )
		{
			printSettings = new PrintSettingsComponent();
		}
		printSettings.SetPrintFont( new Font( "ＭＳ Ｐゴシック", 9, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)) ) );
		printSettings.SetHeaderText( headingText );
		printSettings.SetHeaderLeft( bodyText );
		printSettings.SetFooterCenter( linkText );
		printSettings.SetFooterText( StringTable.amo( -1404627139 ) );
		printSettings.SetAlignment( PrintFlag.Center );
		printSettings.SetFooterMargin( AppStrings.PrintMargin );
		printSettings.SetHeaderRight( AppStrings.PrintMargin );
		printSettings.SetBottomSpacing( AppStrings.PrintMargin );
		printSettings.SetLeftMargin( AppStrings.PrintMargin );
		printSettings.SetHeaderMargin( AppStrings.PrintMargin );
		printSettings.SetPageMargins( new System.Drawing.Printing.Margins( AppStrings.PageMargin, AppStrings.PageMargin, AppStrings.PageMargin, AppStrings.PageMargin ) );
	}

	/// <summary>
	/// Enables or disables the items that change or use the note through the host; colour, font,
	/// alignment, copy, size and help items are not affected. The Delete key follows
	/// deleteMenuItem.Enabled.
	/// </summary>
	internal void SetMenuEnabled( bool enable )
	{
		editMenuItem.Enabled = enable;
		deleteMenuItem.Enabled = enable;
		openMenuItem.Enabled = enable;
		printMenuItem.Enabled = enable;
		printSetupMenuItem.Enabled = enable;
		linkMenuItem.Enabled = enable;
		doubleClickMenuItem.Enabled = enable;
		doubleClickEditMenuItem.Enabled = enable;
		doubleClickLinkMenuItem.Enabled = enable;
		bringAllToFrontMenuItem.Enabled = enable;
		animateMenuItem.Enabled = enable;
	}

	// クリップボードへコピー
	private bool CopyToClipboard( CopyMode copyMode )
	{
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		string buff = null;

		switch( copyMode )
		{
			case CopyMode.All:
				sb.Append( StringTable.amo( -1404623734 ) );
				sb.Append( StringTable.amo( -1404623679 ) );
				sb.Append( String.Format( "{0}", bodyText ) );
				sb.Append( StringTable.amo( -1404623734 ) );
				sb.Append( StringTable.amo( -1404623648 ) );
				sb.Append( String.Format( "{0}", headingText ) );
				sb.Append( StringTable.amo( -1404623734 ) );
				sb.Append( StringTable.amo( -1404623849 ) );
				sb.Append( String.Format( "{0}", linkText ) );
				sb.Append( StringTable.amo( -1404623734 ) );
				break;

			case CopyMode.Body:
				sb.Append( bodyText );
				break;

			case CopyMode.Heading:
				sb.Append( headingText );
				break;

			case CopyMode.Link:
				sb.Append( linkText );
				break;
		}

		buff = sb.ToString();
		if( 0 < buff.Length )
		{
			Clipboard.SetText( buff );
		}
		else
		{
			Clipboard.Clear();
		}

		return true;
	}

	// 画面より小さいか
	private bool FitsOnScreen()
	{
		Rectangle rect = Screen.PrimaryScreen.WorkingArea;
		int screenWidth = rect.Width;
		int screenHeight = rect.Height;
		int formWidth = this.Width;
		int formHeight = this.Height;
		if( screenWidth <= formWidth
			|| screenHeight <= formHeight )
		{
			return false;
		}
		return true;
	}
}
