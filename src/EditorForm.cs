/*
 * Hosts a dialog page that edits a title line, a multi-line body and a path. Callers read and
 * write them through the Get/Set pairs, which sync the backing fields with the controls on every
 * call. The body box has a context menu for undo history, clipboard, date insertion and printing.
 * Each handler shows a wait cursor and reports exceptions through AppHelpers.ShowError. Date
 * insertion goes through GetDateAndTimeFormat, and printing through SetPrintConfig, which runs
 * before the print component is used. A preview window is built lazily from the body and the
 * anchor window, and is closed when this form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

public sealed class EditorForm : DialogBaseForm
{
	#region Page Id
	/// <summary>
	/// Null until SetPrintConfig creates it on the first print or print-settings request; the same
	/// instance is reused on later requests.
	/// </summary>
	private PrintSettingsComponent	_printSettings;
	private string		_title;
	private string		_body;
	private string		_path;
	/// <summary>
	/// Supplies the position, size, colour, font and alignment copied into the preview window when
	/// it is first created; null leaves the preview with its own defaults.
	/// </summary>
	private DesktopNoteForm _anchorWindow;
	/// <summary>
	/// Null until the first preview click; after that the same window is reused and only its text
	/// is updated.
	/// </summary>
	private DesktopNoteForm _previewWindow;
	/// <summary>
	/// Read only by the Load handler to pick the window caption, so it has to be set before the
	/// form is shown to have any effect there.
	/// </summary>
	private bool		_isModified;
	/// <summary>
	/// Passed to the preview's auto-fade setting only when that window is created; changing it
	/// later doesn't reach an existing preview.
	/// </summary>
	private bool		_isAutoPreview;
	private System.ComponentModel.IContainer components;
	private UndoableTextBox	m_EdContent;
	private Label		m_InfoBar;
	private Button		m_InfoBtn;
	private ContextMenuStrip m_ContextMenuForEditor;
	private ToolStripMenuItem undoMenuItem;
	private ToolStripMenuItem redoMenuItem;
	private ToolStripMenuItem cutMenuItem;
	private ToolStripMenuItem copyMenuItem;
	private ToolStripMenuItem pasteMenuItem;
	private ToolStripMenuItem selectAllMenuItem;
	private ToolStripMenuItem dateMenuItem;
	private ToolStripMenuItem dateAndTimeMenuItem;
	private ToolStripMenuItem selectDateAndTimeMenuItem;
	private Label label1;
	private TextBox m_DateAndTimeFormatTextBox;
	private TextBox m_PathText;
	private Label label2;
	private Button m_BrowseButton;
	private Button m_FolderBrowseButton;
	private Button m_OptionButton;
	private ToolTip toolTip;
	private ToolStripSeparator toolStripSeparator1;
	private ToolStripSeparator toolStripSeparator2;
	private ToolStripMenuItem printToolStripMenuItem;
	private ToolStripMenuItem printSettingToolStripMenuItem;
	private ToolStripSeparator toolStripSeparator3;
	
	/// <summary>
	/// Reads the title box rather than the field, so edits made in the form are returned and cached
	/// in _title; GetBody and GetPath work the same way.
	/// </summary>
	internal string GetTitle()
	{
		_title = m_DateAndTimeFormatTextBox.Text;
		return _title;
	}
	internal void SetTitle( string value )
	{
		_title = value;
		m_DateAndTimeFormatTextBox.Text = _title;
	}
	internal string GetBody()
	{
		_body = m_EdContent.Text;
		return _body;
	}
	internal void SetBody( string value )
	{
		_body = value;
		m_EdContent.Text = _body;
		// Passes the loaded text to the box's history reset after assigning it, so the history
		// starts from this body.
		m_EdContent.ResetHistory( _body );
	}
	internal string GetPath()
	{
		_path = m_PathText.Text;
		return _path;
	}
	internal void SetPath( string value )
	{
		_path = value;
		m_PathText.Text = _path;
	}
	internal DesktopNoteForm GetAnchorWindow()
	{
		return _anchorWindow;
	}
	internal void SetAnchorWindow( DesktopNoteForm value )
	{
		_anchorWindow = value;
	}
	internal DesktopNoteForm GetPreviewWindow()
	{
		return _previewWindow;
	}
	internal bool IsModified()
	{
		return _isModified;
	}
	internal void SetModified( bool value )
	{
		_isModified = value;
	}
	internal bool IsAutoPreview()
	{
		return _isAutoPreview;
	}
	internal void SetAutoPreview( bool value )
	{
		_isAutoPreview = value;
	}
	#endregion
	
	public EditorForm()
	{
		InitializeComponent();
		
		// Body, title and path boxes share this one Font instance; SetPrintConfig builds a font
		// from the same arguments, so a change to face or size here should be mirrored there.
		m_EdContent.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128)));
		m_DateAndTimeFormatTextBox.Font = m_EdContent.Font;
		
		m_PathText.Font = m_EdContent.Font;
		// Suggests and appends completions from the file system and URL sources as a path is
		// typed.
		m_PathText.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
		m_PathText.AutoCompleteSource = AutoCompleteSource.AllSystemSources;
		m_EdContent.ContextMenuStrip = m_ContextMenuForEditor;
		
		// Shows the balloon hint 100 ms after the pointer rests on the body box.
		toolTip.InitialDelay = 100;
		toolTip.IsBalloon = true;
		toolTip.ToolTipIcon = ToolTipIcon.Info;
		toolTip.ToolTipTitle = "Description";
		toolTip.SetToolTip( m_EdContent, "Hold INS to quick edit mode." );
		
		_title = string.Empty;
		_body = string.Empty;
		_path = string.Empty;
		_anchorWindow = null;
		_previewWindow = null;
		_isModified = false;
		_isAutoPreview = true;
		
		// initial setting
		this.Load += delegate
		{
			// Skips the caption change in the designer, where the form is created without the
			// running application.
			if( this.DesignMode )
				return;
			
			string docuName = string.Empty;
			// Uses the modified flag as it stands when the form loads; later calls to SetModified
			// don't change the caption.
			if( _isModified == true )
				docuName = ": non-menu page";
			else
				docuName = ": wizard page";
			this.Text = docuName;
		};
		// releasing resources
		this.FormClosed += delegate( object sender, FormClosedEventArgs e ){
			// The preview is a separate window opened with Show, so it is closed here along with
			// the editor.
			if( _previewWindow != null )
			{
				_previewWindow.Close();
			}
		};
		
		// Refreshes the Undo and Redo enabled states each time the menu opens.
		m_ContextMenuForEditor.Opening += ContextMenuForEditor_Opening;
	}

	// browse button
	void m_BrowseButton_Click( object sender, EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			// Empty or invalid text fails both existence checks below, and the dialog opens with
			// its defaults.
			string curPath = m_PathText.Text;
			
			// set dialog configs
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Title = AppStrings.OpenFileTitle;
			dlg.Filter = AppStrings.EditorFileFilter;
			// An existing file opens the dialog in its folder with the name preselected; for
			// example, C:\notes\a.txt gives the start folder C:\notes and the name a.txt.
			if( File.Exists(curPath) )
			{
				// A failure here only loses the preset start location; the dialog is still shown.
				try
				{
					FileInfo curFileInfo = new FileInfo( curPath );
					dlg.InitialDirectory = curFileInfo.DirectoryName;
					dlg.FileName = curFileInfo.Name;
				}
				catch
				{
				}
			}
			// A path can't be both an existing file and an existing folder, so only one of these
			// branches sets the start location.
			if( Directory.Exists(curPath) )
			{
				try{ dlg.InitialDirectory = curPath; }
				catch{}
			}
			
			// show dialog
			if( DialogResult.Cancel == dlg.ShowDialog(this) )
				return;
			
			// put resultant path
			m_PathText.Text = dlg.FileName;
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// folder browse button
	void m_FolderBrowseButton_Click( object sender, EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			string curPath = m_PathText.Text;
			
			// set dialog configs
			FolderBrowserDialog dlg = new FolderBrowserDialog();
			dlg.Description = "Please select default directory.";
			// Preselects the current text only when it names an existing folder.
			if( Directory.Exists(curPath) )
			{
				try{ dlg.SelectedPath = curPath; }
				catch{}
			}
			
			// show dialog
			if( DialogResult.Cancel == dlg.ShowDialog(this) )
				return;
			
			// put resultant path
			m_PathText.Text = dlg.SelectedPath;
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	// config button
	void m_OptionButton_Click( object sender, EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			
			// A false return from the shell launch shows an info message, and any exception is
			// swallowed, so the outer catch never reports errors from this call.
			try{ if(!AppHelpers.OpenWithShell(AppStrings.ConfigFilePath)) AppHelpers.ShowInfo(this,"Failed to launch OS's app for config file editing."); }
			catch{}
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	void InfoBtn_Click( object sender, EventArgs e )
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			
			// Previews the current text in the box, not the value cached in _body.
			string body = m_EdContent.Text;
			if( _previewWindow == null )
			{
				// The anchor's layout and styling are copied only here, once, so later changes to
				// the anchor don't reach an existing preview.
				_previewWindow = new DesktopNoteForm( null );
				_previewWindow.SetHideOnClose( true );
				_previewWindow.SetAutoFade( _isAutoPreview );
				if( _anchorWindow != null )
				{
					_previewWindow.Left = _anchorWindow.Left;
					_previewWindow.Top = _anchorWindow.Top;
					// Copies the anchor's saved position as well as its current one.
					_previewWindow.SetSavedLeft( _anchorWindow.GetSavedLeft() );
					_previewWindow.SetSavedTop( _anchorWindow.GetSavedTop() );
					_previewWindow.Width = _anchorWindow.Width;
					_previewWindow.Height = _anchorWindow.Height;
					_previewWindow.Size = _anchorWindow.Size;
					_previewWindow.SetColorChoice( _anchorWindow.GetColorChoice() );
					_previewWindow.ForeColor = _anchorWindow.ForeColor;
					_previewWindow.SetTextFont( _anchorWindow.GetTextFont() );
					_previewWindow.SetTextAlignment( _anchorWindow.GetTextAlignment() );
					_previewWindow.SetVerticalAlignment( _anchorWindow.GetVerticalAlignment() );
				}
			}
			// Every click pushes the latest body; a visible window is repainted, and a hidden or
			// new one is shown.
			_previewWindow.SetHeadingText( body );
			if( _previewWindow.Visible )
				_previewWindow.Refresh();
			else
				_previewWindow.Show();
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	void undoMenuItem_Click(object sender, EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			// Acts on the box's own history, whose availability ContextMenuForEditor_Opening
			// reflects in the menu state.
			m_EdContent.Undo();
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	void redoMenuItem_Click(object sender, EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			m_EdContent.Redo();
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	void cutMenuItem_Click(object sender, EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			m_EdContent.Cut();
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	void copyMenuItem_Click(object sender, EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			m_EdContent.Copy();
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	void pasteMenuItem_Click(object sender, EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			m_EdContent.Paste();
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	void selectAllMenuItem_Click(object sender, EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			m_EdContent.SelectAll();
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	void dateAndTimeMenuItem_Click(object sender, EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			
			// determine date/time string
			DateTime nowDateTime = DateTime.Now;
			string formatedDateTime;
			string dateAndTimeFormat;
			// A cancelled format dialog returns here before anything is inserted.
			if( GetDateAndTimeFormat(nowDateTime, out dateAndTimeFormat) == false )
				return;
			// An invalid pattern makes ToString throw, the catch reports it and nothing is
			// inserted; otherwise assigning SelectedText replaces the selection or inserts at the
			// caret.
			formatedDateTime = nowDateTime.ToString( dateAndTimeFormat );
			
			// insert date/time string
			m_EdContent.SelectedText = formatedDateTime;
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	void selectDateAndTimeMenuItem_Click(object sender, EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			
			// determine date/time string
			DateTimePickerForm dlg = new DateTimePickerForm();
			dlg.StartPosition = FormStartPosition.CenterParent;
			// Two dialogs run in turn: the picker for the date, then the format dialog seeded with
			// it. Cancelling either inserts nothing.
			if( DialogResult.Cancel == dlg.ShowDialog(this) )
				return;
			DateTime nowDateTime = dlg.GetSelectedDate();
			string dateAndTimeFormat;
			if( GetDateAndTimeFormat(nowDateTime, out dateAndTimeFormat) == false )
				return;
			string formatedDateTime = nowDateTime.ToString( dateAndTimeFormat );
			
			// insert date/time string
			m_EdContent.SelectedText = formatedDateTime;
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}
	/// <summary>
	/// Wired to the Print Settings menu item; the component is configured first so the dialog sees
	/// the current content and layout.
	/// </summary>
	void m_setting_button_Click(object sender, EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			
			SetPrintConfig();
			_printSettings.ShowSettingsDialog( this );	// open setting dialog
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	void printToolStripMenuItem_Click(object sender, EventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			
			// Rebuilt from the controls on every print, so the printout includes edits made since
			// the last print.
			SetPrintConfig();
			_printSettings.PrintDocument();
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	void ContextMenuForEditor_Opening(object sender, System.ComponentModel.CancelEventArgs e)
	{
		try
		{
			this.Cursor = Cursors.WaitCursor;
			
			undoMenuItem.Enabled = m_EdContent.HasUndo();
			redoMenuItem.Enabled = m_EdContent.HasRedo();
		}
		catch( Exception exception )
		{
			AppHelpers.ShowError( this, exception );
		}
		finally
		{
			this.Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Shows the format dialog seeded with the given date and returns the chosen pattern in buf. On
	/// cancel it returns false and buf stays empty. The using block disposes the dialog on both
	/// paths.
	/// </summary>
	private bool GetDateAndTimeFormat( DateTime now, out string buf )
	{
		buf = string.Empty;
		
		using( DateFormatForm dlg = new DateFormatForm() )
		{
			dlg.SetSelectedDate( now );
			dlg.StartPosition = FormStartPosition.CenterParent;
			if( DialogResult.Cancel == dlg.ShowDialog(this) )
				return false;
			buf = dlg.GetSelectedText();
		}
		
		return true;
	}
	
	private void SetPrintConfig()
	{
		if( _printSettings == null )
			_printSettings = new PrintSettingsComponent();
		// Uses the same face and size as the editor font set in the constructor, so the printout
		// matches the editor. The font from the previous call is released first.
		_printSettings.GetPrintFont().Dispose();
		_printSettings.SetPrintFont( new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, ((Byte)(128))) );
		// The body goes into the header text slot, the title into header left, and the path into
		// footer centre.
		_printSettings.SetHeaderText( m_EdContent.Text );
		_printSettings.SetHeaderLeft( m_DateAndTimeFormatTextBox.Text );
		_printSettings.SetFooterCenter( m_PathText.Text );
		_printSettings.SetFooterText( "Page" );
		_printSettings.SetAlignment( PrintFlag.Default );
		// The same AppStrings.PrintMargin value feeds all five spacing setters, and the page
		// margins use PageMargin on all four sides.
		_printSettings.SetFooterMargin( AppStrings.PrintMargin );
		_printSettings.SetHeaderRight( AppStrings.PrintMargin );
		_printSettings.SetBottomSpacing( AppStrings.PrintMargin );
		_printSettings.SetLeftMargin( AppStrings.PrintMargin );
		_printSettings.SetHeaderMargin( AppStrings.PrintMargin );
		_printSettings.SetPageMargins( new Margins(AppStrings.PageMargin, AppStrings.PageMargin, AppStrings.PageMargin, AppStrings.PageMargin) );
	}
	#region Windows Form Designer generated code
	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// Disposes the tooltip and context menu, which were created with this container in
		// InitializeComponent.
		if( disposing && (components != null) )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}
	
	/// <summary>
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.m_EdContent = new UndoableTextBox();
		this.m_InfoBar = new System.Windows.Forms.Label();
		this.m_InfoBtn = new System.Windows.Forms.Button();
		this.m_ContextMenuForEditor = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.undoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.redoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.cutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.dateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.dateAndTimeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.selectDateAndTimeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.printSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.label1 = new System.Windows.Forms.Label();
		this.m_DateAndTimeFormatTextBox = new System.Windows.Forms.TextBox();
		this.m_PathText = new System.Windows.Forms.TextBox();
		this.label2 = new System.Windows.Forms.Label();
		this.m_BrowseButton = new System.Windows.Forms.Button();
		this.m_FolderBrowseButton = new System.Windows.Forms.Button();
		this.m_OptionButton = new System.Windows.Forms.Button();
		this.m_ContextMenuForEditor.SuspendLayout();
		this.SuspendLayout();
		// 
		// OkButton
		// 
		this.OkButton.Location = new System.Drawing.Point(374, 400);
		this.OkButton.TabIndex = 12;
		// 
		// CancelButton
		// 
		this.CancelButton.Location = new System.Drawing.Point(8, 400);
		this.CancelButton.TabIndex = 10;
		// 
		// ContentView
		// 
		this.ContentView.Location = new System.Drawing.Point(4, 392);
		this.ContentView.Size = new System.Drawing.Size(454, 2);
		this.ContentView.TabIndex = 9;
		// 
		// m_EdContent
		// 
		this.m_EdContent.AcceptsReturn = true;
		this.m_EdContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.m_EdContent.HideSelection = false;
		this.m_EdContent.Location = new System.Drawing.Point(8, 72);
		this.m_EdContent.Multiline = true;
		this.m_EdContent.Name = "m_EdContent";
		this.m_EdContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
		this.m_EdContent.Size = new System.Drawing.Size(446, 235);
		this.m_EdContent.TabIndex = 3;
		// 
		// m_InfoBar
		// 
		this.m_InfoBar.Location = new System.Drawing.Point(8, 52);
		this.m_InfoBar.Name = "m_InfoBar";
		this.m_InfoBar.Size = new System.Drawing.Size(108, 20);
		this.m_InfoBar.TabIndex = 2;
		this.m_InfoBar.Text = "It is Body area.";
		this.m_InfoBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// m_InfoBtn
		// 
		this.m_InfoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.m_InfoBtn.Location = new System.Drawing.Point(100, 400);
		this.m_InfoBtn.Name = "m_InfoBtn";
		this.m_InfoBtn.Size = new System.Drawing.Size(80, 28);
		this.m_InfoBtn.TabIndex = 11;
		this.m_InfoBtn.Text = "Char info";
		this.m_InfoBtn.UseVisualStyleBackColor = true;
		this.m_InfoBtn.Click += new System.EventHandler(this.InfoBtn_Click);
		// 
		// m_ContextMenuForEditor
		// 
		this.m_ContextMenuForEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.undoMenuItem,
        this.redoMenuItem,
        this.toolStripSeparator1,
        this.cutMenuItem,
        this.copyMenuItem,
        this.pasteMenuItem,
        this.selectAllMenuItem,
        this.toolStripSeparator2,
        this.dateMenuItem,
        this.toolStripSeparator3,
        this.printToolStripMenuItem,
        this.printSettingToolStripMenuItem});
		this.m_ContextMenuForEditor.Name = "m_ContextMenuForEditor";
		this.m_ContextMenuForEditor.Size = new System.Drawing.Size(202, 220);
		// 
		// undoMenuItem
		// 
		this.undoMenuItem.Name = "undoMenuItem";
		this.undoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
		this.undoMenuItem.Size = new System.Drawing.Size(201, 22);
		this.undoMenuItem.Text = "Undo";
		this.undoMenuItem.Click += new System.EventHandler(this.undoMenuItem_Click);
		// 
		// redoMenuItem
		// 
		this.redoMenuItem.Name = "redoMenuItem";
		this.redoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
		this.redoMenuItem.Size = new System.Drawing.Size(201, 22);
		this.redoMenuItem.Text = "Redo";
		this.redoMenuItem.Click += new System.EventHandler(this.redoMenuItem_Click);
		// 
		// toolStripSeparator1
		// 
		this.toolStripSeparator1.Name = "toolStripSeparator1";
		this.toolStripSeparator1.Size = new System.Drawing.Size(198, 6);
		// 
		// cutMenuItem
		// 
		this.cutMenuItem.Name = "cutMenuItem";
		this.cutMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
		this.cutMenuItem.Size = new System.Drawing.Size(201, 22);
		this.cutMenuItem.Text = "Cut";
		this.cutMenuItem.Click += new System.EventHandler(this.cutMenuItem_Click);
		// 
		// copyMenuItem
		// 
		this.copyMenuItem.Name = "copyMenuItem";
		this.copyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
		this.copyMenuItem.Size = new System.Drawing.Size(201, 22);
		this.copyMenuItem.Text = "Copy";
		this.copyMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
		// 
		// pasteMenuItem
		// 
		this.pasteMenuItem.Name = "pasteMenuItem";
		this.pasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
		this.pasteMenuItem.Size = new System.Drawing.Size(201, 22);
		this.pasteMenuItem.Text = "Paste";
		this.pasteMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Click);
		// 
		// selectAllMenuItem
		// 
		this.selectAllMenuItem.Name = "selectAllMenuItem";
		this.selectAllMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
		this.selectAllMenuItem.Size = new System.Drawing.Size(201, 22);
		this.selectAllMenuItem.Text = "Select All";
		this.selectAllMenuItem.Click += new System.EventHandler(this.selectAllMenuItem_Click);
		// 
		// toolStripSeparator2
		// 
		this.toolStripSeparator2.Name = "toolStripSeparator2";
		this.toolStripSeparator2.Size = new System.Drawing.Size(198, 6);
		// 
		// dateMenuItem
		// 
		this.dateMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.dateAndTimeMenuItem,
        this.selectDateAndTimeMenuItem});
		this.dateMenuItem.Name = "dateMenuItem";
		this.dateMenuItem.Size = new System.Drawing.Size(201, 22);
		this.dateMenuItem.Text = "Date and Time";
		// 
		// dateAndTimeMenuItem
		// 
		this.dateAndTimeMenuItem.Name = "dateAndTimeMenuItem";
		this.dateAndTimeMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
		this.dateAndTimeMenuItem.Size = new System.Drawing.Size(229, 22);
		this.dateAndTimeMenuItem.Text = "Now";
		this.dateAndTimeMenuItem.Click += new System.EventHandler(this.dateAndTimeMenuItem_Click);
		// 
		// selectDateAndTimeMenuItem
		// 
		this.selectDateAndTimeMenuItem.Name = "selectDateAndTimeMenuItem";
		this.selectDateAndTimeMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
		this.selectDateAndTimeMenuItem.Size = new System.Drawing.Size(229, 22);
		this.selectDateAndTimeMenuItem.Text = "Select Date...";
		this.selectDateAndTimeMenuItem.Click += new System.EventHandler(this.selectDateAndTimeMenuItem_Click);
		// 
		// toolStripSeparator3
		// 
		this.toolStripSeparator3.Name = "toolStripSeparator3";
		this.toolStripSeparator3.Size = new System.Drawing.Size(198, 6);
		// 
		// printToolStripMenuItem
		// 
		this.printToolStripMenuItem.Name = "printToolStripMenuItem";
		this.printToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
		this.printToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
		this.printToolStripMenuItem.Text = "Print";
		this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
		// 
		// printSettingToolStripMenuItem
		// 
		this.printSettingToolStripMenuItem.Name = "printSettingToolStripMenuItem";
		this.printSettingToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
		this.printSettingToolStripMenuItem.Text = "Print Settings...";
		this.printSettingToolStripMenuItem.Click += new System.EventHandler(this.m_setting_button_Click);
		// 
		// label1
		// 
		this.label1.Location = new System.Drawing.Point(8, 8);
		this.label1.Name = "label1";
		this.label1.Size = new System.Drawing.Size(108, 20);
		this.label1.TabIndex = 0;
		this.label1.Text = "DateAndTimeTxtBox";
		this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// m_DateAndTimeFormatTextBox
		// 
		this.m_DateAndTimeFormatTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.m_DateAndTimeFormatTextBox.Location = new System.Drawing.Point(8, 28);
		this.m_DateAndTimeFormatTextBox.Name = "m_DateAndTimeFormatTextBox";
		this.m_DateAndTimeFormatTextBox.Size = new System.Drawing.Size(446, 19);
		this.m_DateAndTimeFormatTextBox.TabIndex = 1;
		// 
		// m_PathText
		// 
		this.m_PathText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.m_PathText.Location = new System.Drawing.Point(8, 332);
		this.m_PathText.Name = "m_PathText";
		this.m_PathText.Size = new System.Drawing.Size(446, 19);
		this.m_PathText.TabIndex = 5;
		// 
		// label2
		// 
		this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
		this.label2.Location = new System.Drawing.Point(8, 312);
		this.label2.Name = "label2";
		this.label2.Size = new System.Drawing.Size(108, 20);
		this.label2.TabIndex = 4;
		this.label2.Text = "IndentStrTxtBox";
		this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// m_BrowseButton
		// 
		this.m_BrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.m_BrowseButton.Location = new System.Drawing.Point(10, 356);
		this.m_BrowseButton.Name = "m_BrowseButton";
		this.m_BrowseButton.Size = new System.Drawing.Size(124, 28);
		this.m_BrowseButton.TabIndex = 6;
		this.m_BrowseButton.Text = "File Browse";
		this.m_BrowseButton.UseVisualStyleBackColor = true;
		this.m_BrowseButton.Click += new System.EventHandler(this.m_BrowseButton_Click);
		// 
		// m_FolderBrowseButton
		// 
		this.m_FolderBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.m_FolderBrowseButton.Location = new System.Drawing.Point(146, 356);
		this.m_FolderBrowseButton.Name = "m_FolderBrowseButton";
		this.m_FolderBrowseButton.Size = new System.Drawing.Size(124, 28);
		this.m_FolderBrowseButton.TabIndex = 7;
		this.m_FolderBrowseButton.Text = "Folder Browse";
		this.m_FolderBrowseButton.UseVisualStyleBackColor = true;
		this.m_FolderBrowseButton.Click += new System.EventHandler(this.m_FolderBrowseButton_Click);
		// 
		// m_OptionButton
		// 
		this.m_OptionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
		this.m_OptionButton.Location = new System.Drawing.Point(282, 356);
		this.m_OptionButton.Name = "m_OptionButton";
		this.m_OptionButton.Size = new System.Drawing.Size(172, 28);
		this.m_OptionButton.TabIndex = 8;
		this.m_OptionButton.Text = "Config file";
		this.m_OptionButton.UseVisualStyleBackColor = true;
		this.m_OptionButton.Click += new System.EventHandler(this.m_OptionButton_Click);
		// 
		// EditorForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(462, 436);
		this.Controls.Add(this.m_OptionButton);
		this.Controls.Add(this.m_FolderBrowseButton);
		this.Controls.Add(this.m_BrowseButton);
		this.Controls.Add(this.m_PathText);
		this.Controls.Add(this.label2);
		this.Controls.Add(this.m_DateAndTimeFormatTextBox);
		this.Controls.Add(this.label1);
		this.Controls.Add(this.m_InfoBtn);
		this.Controls.Add(this.m_InfoBar);
		this.Controls.Add(this.m_EdContent);
		this.Name = "EditorForm";
		this.Text = ": wizard page";
		this.Controls.SetChildIndex(this.m_EdContent, 0);
		this.Controls.SetChildIndex(this.CancelButton, 0);
		this.Controls.SetChildIndex(this.OkButton, 0);
		this.Controls.SetChildIndex(this.ContentView, 0);
		this.Controls.SetChildIndex(this.m_InfoBar, 0);
		this.Controls.SetChildIndex(this.m_InfoBtn, 0);
		this.Controls.SetChildIndex(this.label1, 0);
		this.Controls.SetChildIndex(this.m_DateAndTimeFormatTextBox, 0);
		this.Controls.SetChildIndex(this.label2, 0);
		this.Controls.SetChildIndex(this.m_PathText, 0);
		this.Controls.SetChildIndex(this.m_BrowseButton, 0);
		this.Controls.SetChildIndex(this.m_FolderBrowseButton, 0);
		this.Controls.SetChildIndex(this.m_OptionButton, 0);
		this.m_ContextMenuForEditor.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();

	}
	#endregion
}
