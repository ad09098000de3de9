/*
 * Builds a single-tab options dialog and moves six values between its owner and its controls. The
 * owner pushes values in through the Set methods and reads them back through the Is/Get methods;
 * each of those reads the live control. The history and backup checkboxes enable or disable their
 * path text box and browse button. The browse buttons fill those text boxes from file and folder
 * dialogs. ValidatePaths creates a missing history file or backup folder before it reports
 * success.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>
/// ユーザー設定画面クラス。
/// </summary>
public sealed class CacheOptionsForm : DialogBaseForm {
	private System.ComponentModel.IContainer components;

	private ToolTip	toolTip;

	private TabPage		settingsTabPage;
	private GroupBox	optionGroupBox;
	private CheckBox	optionCheckBox;

	private GroupBox	autoFadeGroupBox;
	private RadioButton	autoFadeOffRadioButton;
	private RadioButton	autoFadeOnRadioButton;

	private GroupBox	balloonGroupBox;
	private RadioButton	balloonOffRadioButton;
	private RadioButton	balloonOnRadioButton;

	private GroupBox	outputGroupBox;
	private Button		clearFolderButton;
	private CheckBox	backupCheckBox;
	private Label		folderLabel;
	private Button		browseFolderButton;
	private TextBox		folderTextBox;
	private CheckBox	historyCheckBox;
	private Label		fileLabel;
	private Button		browseFileButton;
	private TextBox		fileTextBox;

	private TabControl tabControl;
	/// <summary>
	/// These fields hold the last value set or read through the accessor pairs. Each getter
	/// overwrites its field from the control before returning it, so the controls, not these
	/// fields, hold the current state.
	/// </summary>
	private bool autoFade;
	private bool balloonEnabled;
	private bool historyEnabled;
	private string filePath;
	private bool backupEnabled;
	private string folderPath;

	public CacheOptionsForm()
	:
	base()
	{
		InitializeComponent();

		// Every setting defaults to on. The CheckedChanged handlers are already wired in
		// InitializeComponent, so these checkbox assignments run them and leave the path controls
		// enabled.
		autoFadeOnRadioButton.Checked = true;
		balloonOnRadioButton.Checked = true;
		historyCheckBox.Checked = true;
		backupCheckBox.Checked = true;
		optionCheckBox.Checked = true;

		OkButton.CausesValidation = false;

		toolTip.IsBalloon = true;
		toolTip.ToolTipTitle = AppStrings.AppName;
		toolTip.ToolTipIcon = ToolTipIcon.Info;

		MouseDown += new MouseEventHandler( this.CacheOptionsForm_MouseDown );
		Move += new EventHandler(this.CacheOptionsForm_Move);
		Load += new EventHandler( this.CacheOptionsForm_Load );
	}

	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if( components != null )
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	/// <summary>
	/// Lays out a 532 by 474 client area. The tab control is 516 by 412 at (8,8), and the inherited
	/// ContentView is a 524-pixel strip at y 430. Cancel and OK sit at y 438, with OK at x 444.
	/// Each child index is set to 0 in turn, so ContentView, set last, ends up frontmost.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		toolTip = new ToolTip( components );

		settingsTabPage = new TabPage();
		optionGroupBox = new GroupBox();
		optionCheckBox = new CheckBox();
		autoFadeGroupBox = new GroupBox();
		autoFadeOffRadioButton = new RadioButton();
		autoFadeOnRadioButton = new RadioButton();
		balloonGroupBox = new GroupBox();
		balloonOffRadioButton = new RadioButton();
		balloonOnRadioButton = new RadioButton();
		outputGroupBox = new GroupBox();
		clearFolderButton = new Button();
		backupCheckBox = new CheckBox();
		folderLabel = new Label();
		browseFolderButton = new Button();
		folderTextBox = new TextBox();
		historyCheckBox = new CheckBox();
		fileLabel = new Label();
		browseFileButton = new Button();
		fileTextBox = new TextBox();

		tabControl = new TabControl();

		settingsTabPage.SuspendLayout();
		optionGroupBox.SuspendLayout();
		autoFadeGroupBox.SuspendLayout();
		balloonGroupBox.SuspendLayout();
		outputGroupBox.SuspendLayout();
		tabControl.SuspendLayout();
		SuspendLayout();

		OkButton.Location = new System.Drawing.Point( 484-40, 430+8 );
		OkButton.TabIndex = 3;

		CancelButton.Location = new System.Drawing.Point( 8, 430+8 );
		CancelButton.TabIndex = 2;

		ContentView.Location = new System.Drawing.Point( 4, 430 );
		ContentView.Size = new Size( 532-4*2, 2 );
		ContentView.TabIndex = 1;

		// settingsTabPage
		settingsTabPage.Controls.Add( optionGroupBox );
		settingsTabPage.Controls.Add( autoFadeGroupBox );
		settingsTabPage.Controls.Add( balloonGroupBox );
		settingsTabPage.Controls.Add( outputGroupBox );
		settingsTabPage.Location = new System.Drawing.Point( 4, 24+4);
		settingsTabPage.Name = StringTable.amo(-1404617941);
		settingsTabPage.Padding = new Padding(3);
		settingsTabPage.Size = new Size( 532-16-(4*2), 380);
		settingsTabPage.TabIndex = 0;
		settingsTabPage.Text = StringTable.amo(-1404617890);
		settingsTabPage.UseVisualStyleBackColor = true;

		// optionGroupBox
		optionGroupBox.Controls.Add( optionCheckBox );
		optionGroupBox.Location = new System.Drawing.Point( 12, 320 );
		optionGroupBox.Name = StringTable.amo(-1404617915);
		optionGroupBox.Size = new Size( 484, 44 );
		optionGroupBox.TabIndex = 3;
		optionGroupBox.TabStop = false;
		optionGroupBox.Text = StringTable.amo(-1404617868);

		// optionCheckBox
		optionCheckBox.Location = new System.Drawing.Point( 12, 16 );
		optionCheckBox.Name = StringTable.amo(-1404617887);
		optionCheckBox.Size = new System.Drawing.Size( 460, 24 );
		optionCheckBox.TabIndex = 0;
		optionCheckBox.Text = StringTable.amo(-1404618608);
		optionCheckBox.UseVisualStyleBackColor = true;

		// autoFadeGroupBox
		autoFadeGroupBox.Controls.Add( autoFadeOffRadioButton );
		autoFadeGroupBox.Controls.Add( autoFadeOnRadioButton );
		autoFadeGroupBox.Location = new System.Drawing.Point( 12, 12 );
		autoFadeGroupBox.Name = StringTable.amo(-1404618563);
		autoFadeGroupBox.Size = new System.Drawing.Size( 484, 44 );
		autoFadeGroupBox.TabIndex = 0;
		autoFadeGroupBox.TabStop = false;
		autoFadeGroupBox.Text = StringTable.amo(-1404618579);

		// autoFadeOffRadioButton
		autoFadeOffRadioButton.Location = new System.Drawing.Point(248, 16 );
		autoFadeOffRadioButton.Name = StringTable.amo(-1404618510);
		autoFadeOffRadioButton.Size = new System.Drawing.Size( 224, 24 );
		autoFadeOffRadioButton.TabIndex = 1;
		autoFadeOffRadioButton.TabStop = true;
		autoFadeOffRadioButton.Text = StringTable.amo(-1404618527);
		autoFadeOffRadioButton.UseVisualStyleBackColor = true;

		// autoFadeOnRadioButton
		autoFadeOnRadioButton.Location = new System.Drawing.Point( 12, 16 );
		autoFadeOnRadioButton.Name = StringTable.amo(-1404618724);
		autoFadeOnRadioButton.Size = new System.Drawing.Size( 224, 24 );
		autoFadeOnRadioButton.TabIndex = 0;
		autoFadeOnRadioButton.TabStop = true;
		autoFadeOnRadioButton.Text = StringTable.amo(-1404618702);
		autoFadeOnRadioButton.UseVisualStyleBackColor = true;

		// balloonGroupBox
		balloonGroupBox.Controls.Add( balloonOffRadioButton );
		balloonGroupBox.Controls.Add( balloonOnRadioButton );
		balloonGroupBox.Location = new System.Drawing.Point( 12, 64 );
		balloonGroupBox.Name = StringTable.amo(-1404618705);
		balloonGroupBox.Size = new System.Drawing.Size( 484, 44 );
		balloonGroupBox.TabIndex = 1;
		balloonGroupBox.TabStop = false;
		balloonGroupBox.Text = StringTable.amo(-1404618660);

		// balloonOffRadioButton
		balloonOffRadioButton.Location = new System.Drawing.Point( 248, 16 );
		balloonOffRadioButton.Name = StringTable.amo(-1404618645);
		balloonOffRadioButton.Size = new System.Drawing.Size( 224, 24 );
		balloonOffRadioButton.TabIndex = 1;
		balloonOffRadioButton.TabStop = true;
		balloonOffRadioButton.Text = StringTable.amo(-1404618337);
		balloonOffRadioButton.UseVisualStyleBackColor = true;

		// balloonOnRadioButton
		balloonOnRadioButton.Location = new System.Drawing.Point( 12, 16 );
		balloonOnRadioButton.Name = StringTable.amo(-1404618308);
		balloonOnRadioButton.Size = new System.Drawing.Size( 224, 24 );
		balloonOnRadioButton.TabIndex = 0;
		balloonOnRadioButton.TabStop = true;
		balloonOnRadioButton.Text = StringTable.amo(-1404618284);
		balloonOnRadioButton.UseVisualStyleBackColor = true;

		// outputGroupBox
		outputGroupBox.Controls.Add( clearFolderButton );
		outputGroupBox.Controls.Add( backupCheckBox );
		outputGroupBox.Controls.Add( folderLabel );
		outputGroupBox.Controls.Add( browseFolderButton );
		outputGroupBox.Controls.Add( folderTextBox );
		outputGroupBox.Controls.Add( historyCheckBox );
		outputGroupBox.Controls.Add( fileLabel );
		outputGroupBox.Controls.Add( browseFileButton );
		outputGroupBox.Controls.Add( fileTextBox );
		outputGroupBox.Location = new System.Drawing.Point( 12, 116 );
		outputGroupBox.Name = StringTable.amo(-1404618251);
		outputGroupBox.Size = new System.Drawing.Size( 484, 196 );
		outputGroupBox.TabIndex = 2;
		outputGroupBox.TabStop = false;
		outputGroupBox.Text = StringTable.amo(-1404618266);

		// clearFolderButton
		clearFolderButton.Location = new System.Drawing.Point( 272, 156);
		clearFolderButton.Name = StringTable.amo(-1404618259);
		clearFolderButton.Size = new System.Drawing.Size( 200, 28);
		clearFolderButton.TabIndex = 8;
		clearFolderButton.Text = StringTable.amo(-1404618486);
		clearFolderButton.UseVisualStyleBackColor = true;
		clearFolderButton.Click += new System.EventHandler(this.ClearFolderButton_Click);

		// backupCheckBox
		backupCheckBox.Location = new System.Drawing.Point( 12, 84 );
		backupCheckBox.Name = StringTable.amo(-1404618409);
		backupCheckBox.Size = new System.Drawing.Size( 460, 24 );
		backupCheckBox.TabIndex = 4;
		backupCheckBox.Text = StringTable.amo(-1404618428);
		backupCheckBox.UseVisualStyleBackColor = true;
		backupCheckBox.CheckedChanged += new System.EventHandler(this.BackupCheckBox_CheckedChanged);

		// folderLabel
		folderLabel.Location = new System.Drawing.Point( 12, 108 );
		folderLabel.Name = StringTable.amo(-1404617059);
		folderLabel.Size = new System.Drawing.Size( 108, 20 );
		folderLabel.TabIndex = 5;
		folderLabel.Text = StringTable.amo(-1404617036);
		folderLabel.TextAlign = ContentAlignment.MiddleLeft;

		// browseFolderButton
		browseFolderButton.Location = new System.Drawing.Point( 444, 120 );
		browseFolderButton.Name = StringTable.amo(-1404617003);
		browseFolderButton.Size = new System.Drawing.Size( 28, 28 );
		browseFolderButton.TabIndex = 7;
		browseFolderButton.Text = StringTable.amo(-1404622982);
		browseFolderButton.UseVisualStyleBackColor = true;
		browseFolderButton.Click += new System.EventHandler(this.BrowseFolderButton_Click);

		// folderTextBox
		folderTextBox.Location = new System.Drawing.Point( 12, 128 );
		folderTextBox.Name = StringTable.amo(-1404617012);
		folderTextBox.Size = new System.Drawing.Size( 432, 19 );
		folderTextBox.TabIndex = 6;

		// historyCheckBox
		historyCheckBox.Location = new System.Drawing.Point( 12, 16 );
		historyCheckBox.Name = StringTable.amo(-1404616985);
		historyCheckBox.Size = new System.Drawing.Size( 460, 24 );
		historyCheckBox.TabIndex = 0;
		historyCheckBox.Text = StringTable.amo(-1404617190);
		historyCheckBox.UseVisualStyleBackColor = true;
		historyCheckBox.CheckedChanged += new System.EventHandler(this.HistoryCheckBox_CheckedChanged);

		// fileLabel
		fileLabel.Location = new System.Drawing.Point( 12, 40 );
		fileLabel.Name = StringTable.amo(-1404619377);
		fileLabel.Size = new System.Drawing.Size( 108, 20 );
		fileLabel.TabIndex = 1;
		fileLabel.Text = StringTable.amo(-1404617179);
		fileLabel.TextAlign = ContentAlignment.MiddleLeft;

		// browseFileButton
		browseFileButton.Location = new System.Drawing.Point( 444, 52 );
		browseFileButton.Name = StringTable.amo(-1404617148);
		browseFileButton.Size = new System.Drawing.Size( 28, 28 );
		browseFileButton.TabIndex = 3;
		browseFileButton.Text = StringTable.amo(-1404622982);
		browseFileButton.UseVisualStyleBackColor = true;
		browseFileButton.Click += new System.EventHandler(this.BrowseFileButton_Click);

		// fileTextBox
		fileTextBox.Location = new System.Drawing.Point( 12, 60 );
		fileTextBox.Name = StringTable.amo(-1404617095);
		fileTextBox.Size = new System.Drawing.Size( 432, 19 );
		fileTextBox.TabIndex = 2;

		// tabControl
		tabControl.Anchor = ( ( AnchorStyles.Top
						  | AnchorStyles.Bottom )
						  | AnchorStyles.Left )
						  | AnchorStyles.Right;
		tabControl.Controls.Add( settingsTabPage );
		tabControl.ItemSize = new System.Drawing.Size( 50, 24 );
		tabControl.Location = new System.Drawing.Point( 8, 8 );
		tabControl.Name = StringTable.amo(-1404616814);
		tabControl.SelectedIndex = 0;
		tabControl.Size = new System.Drawing.Size( 516, 412 );
		tabControl.TabIndex = 0;

		AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size( 532, 44+430 );
		Controls.Add( tabControl );
		HelpProvider.SetHelpNavigator( this, HelpNavigator.TableOfContents );
		Name = StringTable.amo(-1404630412);
		HelpProvider.SetShowHelp( this, true );
		Text = StringTable.amo(-1404616829);

		Controls.SetChildIndex( tabControl, 0 );
		Controls.SetChildIndex( CancelButton, 0 );
		Controls.SetChildIndex( OkButton, 0 );
		Controls.SetChildIndex( ContentView, 0 );

		settingsTabPage.ResumeLayout(false);
		optionGroupBox.ResumeLayout(false);
		autoFadeGroupBox.ResumeLayout(false);
		balloonGroupBox.ResumeLayout(false);
		outputGroupBox.ResumeLayout(false);
		outputGroupBox.PerformLayout();
		tabControl.ResumeLayout(false);
		ResumeLayout(false);
	}

	private void CacheOptionsForm_Load( object sender, EventArgs e )
	{
		try
		{
			Cursor = Cursors.WaitCursor;
		}
		catch(Exception er)
		{
			AppHelpers.ShowError( this, er );
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	private void CacheOptionsForm_MouseDown( object sender, MouseEventArgs e )
	{
	}

	private void CacheOptionsForm_Move( object sender, EventArgs e )
	{
	}

	/// <summary>
	/// Unchecking greys out the file path and its browse button without clearing the text, so the
	/// old path is still there when the box is checked again.
	/// </summary>
	private void HistoryCheckBox_CheckedChanged( object sender, EventArgs e )
	{
		try
		{
			Cursor = Cursors.WaitCursor;

			bool enabled = historyCheckBox.Checked;
			fileTextBox.Enabled = enabled;
			browseFileButton.Enabled = enabled;
		}
		catch(Exception er)
		{
			AppHelpers.ShowError( this, er );
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	private void BackupCheckBox_CheckedChanged( object sender, EventArgs e )
	{
		try
		{
			Cursor = Cursors.WaitCursor;

			bool enabled = backupCheckBox.Checked;
			folderTextBox.Enabled = enabled;
			browseFolderButton.Enabled = enabled;
		}
		catch(Exception er)
		{
			AppHelpers.ShowError( this, er );
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// When the typed path names an existing file, the save dialog opens in that file's folder with
	/// its name filled in. Cancel leaves the text box unchanged. The finally block disposes the
	/// dialog and restores the cursor even after that early return.
	/// </summary>
	private void BrowseFileButton_Click( object sender, EventArgs e )
	{
		System.Windows.Forms.SaveFileDialog fd = null;
		try
		{
			Cursor = Cursors.WaitCursor;

			fd = new System.Windows.Forms.SaveFileDialog();
			fd.Title = AppStrings.SaveFileTitle;
			fd.Filter = AppStrings.HistoryFileFilter;

			string path = fileTextBox.Text;
			if(System.IO.File.Exists( path ))
			{
				System.IO.FileInfo fi = new System.IO.FileInfo( path );
				fd.InitialDirectory = fi.DirectoryName;
				fd.FileName = fi.Name;
			}

			if(System.Windows.Forms.DialogResult.Cancel == fd.ShowDialog(this))
			{
				return;
			}
			fileTextBox.Text = fd.FileName;
		}
		catch(Exception er)
		{
			AppHelpers.ShowError( this, er );
		}
		finally
		{
			if(fd != null)
			{
				fd.Dispose();
			}
			Cursor = Cursors.Default;
		}
	}

	private void BrowseFolderButton_Click( object sender, EventArgs e )
	{
		System.Windows.Forms.FolderBrowserDialog fd = null;
		try
		{
			Cursor = Cursors.WaitCursor;

			fd = new System.Windows.Forms.FolderBrowserDialog();
			fd.Description = StringTable.amo(-1404616784);

			string path = folderTextBox.Text;
			if(System.IO.Directory.Exists( path ))
			{
				fd.SelectedPath = path;
			}

			if(System.Windows.Forms.DialogResult.Cancel == fd.ShowDialog(this))
			{
				return;
			}
			folderTextBox.Text = fd.SelectedPath;
		}
		catch(Exception er)
		{
			AppHelpers.ShowError( this, er );
		}
		finally
		{
			if(fd != null)
			{
				fd.Dispose();
			}
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// A missing folder shows a warning that names it and stops. Otherwise the user must press OK
	/// on a message built from the folder and four table strings. Only then are the top-level files
	/// that match the table pattern deleted.
	/// </summary>
	private void ClearFolderButton_Click( object sender, EventArgs e )
	{
		try
		{
			Cursor = Cursors.WaitCursor;

			string folder = folderTextBox.Text;
			if(!System.IO.Directory.Exists( folder ))
			{
				AppHelpers.ShowWarning( this, folder+StringTable.amo(-1404616753) );
				return;
			}

			string message = string.Empty;
			message += folder;
			message += StringTable.amo(-1404616944);
			message += StringTable.amo(-1404616957);
			message += StringTable.amo(-1404629192);
			message += StringTable.amo(-1404616914);

			if(System.Windows.Forms.DialogResult.Cancel == AppHelpers.ConfirmOkCancel( this, message ))
			{
				return;
			}

			System.IO.DirectoryInfo dirInfo = new System.IO.DirectoryInfo( folder );
			System.IO.FileInfo[] files = dirInfo.GetFiles( StringTable.amo(-1404616855) );
			// A file that cannot be deleted is skipped silently, so the remaining files are still
			// tried. Only failures outside this loop, such as listing the folder, reach the outer
			// warning.
			for(int i=0 ; i<files.Length; ++i)
			{
				try
				{
					files[i].Delete();
				}
				catch
				{
				}
			}
		}
		catch(Exception)
		{
			AppHelpers.ShowWarning( this, StringTable.amo(-1404617579) );
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Checks only the enabled outputs. If history is checked and its file is absent, the file is
	/// created empty along with any missing parent folders. If backup is checked, its folder is
	/// created. Any exception, including one from an empty or malformed path, shows a warning and
	/// returns false at the first failure.
	/// </summary>
	protected override bool ValidatePaths()
	{
		if( historyCheckBox.Checked )
		{
			string	path = fileTextBox.Text;

			try
			{
				if(!System.IO.File.Exists( path ))
				{
					System.IO.FileInfo fi = new System.IO.FileInfo( path );
					string directory = fi.DirectoryName;

					if(!System.IO.Directory.Exists( directory ))
					{
						System.IO.Directory.CreateDirectory( directory );
					}

					System.IO.File.AppendAllText( path, string.Empty, System.Text.Encoding.GetEncoding( 932 ) );
				}
			}
			catch
			{
				AppHelpers.ShowWarning( this, StringTable.amo(-1404617544) );
				return false;
			}
		}

		if( backupCheckBox.Checked )
		{
			string	path = folderTextBox.Text;

			try
			{
				if(!System.IO.Directory.Exists( path ))
				{
					System.IO.DirectoryInfo
					dirInfo = System.IO.Directory.CreateDirectory( path );

					// The text box gets the full path returned by CreateDirectory, so a relative
					// entry is absolute by the time the owner reads it back.
					folderTextBox.Text = dirInfo.FullName;
				}
			}
			catch
			{
				AppHelpers.ShowWarning( this, StringTable.amo(-1404617535) );
				return false;
			}
		}
		return true;
	}

	internal bool IsAutoFade()
	{
		autoFade = false;

		if( autoFadeOnRadioButton.Checked )
		{
			autoFade = true;
		}

		return autoFade;
	}

	/// <summary>
	/// false selects the off radio button; the group keeps exactly one checked.
	/// </summary>
	internal void SetAutoFade( bool value )
	{
		autoFade = value;

		if( autoFade )
		{
			autoFadeOnRadioButton.Checked = true;
		}
		else
		{
			autoFadeOffRadioButton.Checked = true;
		}
	}

	internal bool IsBalloonEnabled()
	{
		balloonEnabled = false;

		if( balloonOnRadioButton.Checked )
		{
			balloonEnabled = true;
		}

		return balloonEnabled;
	}

	internal void SetBalloonEnabled( bool value )
	{
		balloonEnabled = value;
		if( balloonEnabled )
		{
			balloonOnRadioButton.Checked = true;
		}
		else
		{
			balloonOffRadioButton.Checked = true;
		}
	}

	internal bool IsHistoryEnabled()
	{
		historyEnabled = historyCheckBox.Checked;
		return historyEnabled;
	}

	/// <summary>
	/// Setting Checked to a different value raises HistoryCheckBox_CheckedChanged, so the path
	/// controls' enabled state follows; SetBackupEnabled works the same way for the folder
	/// controls.
	/// </summary>
	internal void SetHistoryEnabled( bool value )
	{
		historyEnabled = value;
		historyCheckBox.Checked = historyEnabled;
	}

	internal string GetFilePath()
	{
		filePath = fileTextBox.Text;
		return filePath;
	}

	internal void SetFilePath( string value )
	{
		filePath = value;
		fileTextBox.Text = filePath;
	}

	internal bool IsBackupEnabled()
	{
		backupEnabled = backupCheckBox.Checked;
		return backupEnabled;
	}

	internal void SetBackupEnabled( bool value )
	{
		backupEnabled = value;
		backupCheckBox.Checked = backupEnabled;
	}

	internal string GetFolderPath()
	{
		folderPath = folderTextBox.Text;
		return folderPath;
	}

	internal void SetFolderPath( string value )
	{
		folderPath = value;
		folderTextBox.Text = folderPath;
	}
}
