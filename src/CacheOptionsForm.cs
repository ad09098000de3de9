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

	private GroupBox	modeGroupBox;
	private RadioButton	partialModeRadioButton;
	private RadioButton	fullModeRadioButton;

	private GroupBox	compressionGroupBox;
	private RadioButton	uncompressedRadioButton;
	private RadioButton	compressedRadioButton;

	private GroupBox	outputGroupBox;
	private Button		clearFolderButton;
	private CheckBox	clearFolderCheckBox;
	private Label		folderLabel;
	private Button		browseFolderButton;
	private TextBox		folderTextBox;
	private CheckBox	clearOnExitCheckBox;
	private Label		fileLabel;
	private Button		browseFileButton;
	private TextBox		fileTextBox;

	private TabControl tabControl;
	private bool fullMode;
	private bool compressed;
	private bool clearOnExit;
	private string filePath;
	private bool clearFolder;
	private string folderPath;

	public CacheOptionsForm()
	:
	base()
	{
		InitializeComponent();

		// Defaults chosen before the caller applies its values through the Set methods; the two
		// CheckedChanged handlers fire here and enable the path boxes.
		fullModeRadioButton.Checked = true;
		compressedRadioButton.Checked = true;
		clearOnExitCheckBox.Checked = true;
		clearFolderCheckBox.Checked = true;
		optionCheckBox.Checked = true;

		// Cancel must be able to close the dialog even when a path box holds text that would fail
		// validation.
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

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		toolTip = new ToolTip( components );

		settingsTabPage = new TabPage();
		optionGroupBox = new GroupBox();
		optionCheckBox = new CheckBox();
		modeGroupBox = new GroupBox();
		partialModeRadioButton = new RadioButton();
		fullModeRadioButton = new RadioButton();
		compressionGroupBox = new GroupBox();
		uncompressedRadioButton = new RadioButton();
		compressedRadioButton = new RadioButton();
		outputGroupBox = new GroupBox();
		clearFolderButton = new Button();
		clearFolderCheckBox = new CheckBox();
		folderLabel = new Label();
		browseFolderButton = new Button();
		folderTextBox = new TextBox();
		clearOnExitCheckBox = new CheckBox();
		fileLabel = new Label();
		browseFileButton = new Button();
		fileTextBox = new TextBox();

		tabControl = new TabControl();

		settingsTabPage.SuspendLayout();
		optionGroupBox.SuspendLayout();
		modeGroupBox.SuspendLayout();
		compressionGroupBox.SuspendLayout();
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
		settingsTabPage.Controls.Add( modeGroupBox );
		settingsTabPage.Controls.Add( compressionGroupBox );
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

		// modeGroupBox
		modeGroupBox.Controls.Add( partialModeRadioButton );
		modeGroupBox.Controls.Add( fullModeRadioButton );
		modeGroupBox.Location = new System.Drawing.Point( 12, 12 );
		modeGroupBox.Name = StringTable.amo(-1404618563);
		modeGroupBox.Size = new System.Drawing.Size( 484, 44 );
		modeGroupBox.TabIndex = 0;
		modeGroupBox.TabStop = false;
		modeGroupBox.Text = StringTable.amo(-1404618579);

		// partialModeRadioButton
		partialModeRadioButton.Location = new System.Drawing.Point(248, 16 );
		partialModeRadioButton.Name = StringTable.amo(-1404618510);
		partialModeRadioButton.Size = new System.Drawing.Size( 224, 24 );
		partialModeRadioButton.TabIndex = 1;
		partialModeRadioButton.TabStop = true;
		partialModeRadioButton.Text = StringTable.amo(-1404618527);
		partialModeRadioButton.UseVisualStyleBackColor = true;

		// fullModeRadioButton
		fullModeRadioButton.Location = new System.Drawing.Point( 12, 16 );
		fullModeRadioButton.Name = StringTable.amo(-1404618724);
		fullModeRadioButton.Size = new System.Drawing.Size( 224, 24 );
		fullModeRadioButton.TabIndex = 0;
		fullModeRadioButton.TabStop = true;
		fullModeRadioButton.Text = StringTable.amo(-1404618702);
		fullModeRadioButton.UseVisualStyleBackColor = true;

		// compressionGroupBox
		compressionGroupBox.Controls.Add( uncompressedRadioButton );
		compressionGroupBox.Controls.Add( compressedRadioButton );
		compressionGroupBox.Location = new System.Drawing.Point( 12, 64 );
		compressionGroupBox.Name = StringTable.amo(-1404618705);
		compressionGroupBox.Size = new System.Drawing.Size( 484, 44 );
		compressionGroupBox.TabIndex = 1;
		compressionGroupBox.TabStop = false;
		compressionGroupBox.Text = StringTable.amo(-1404618660);

		// uncompressedRadioButton
		uncompressedRadioButton.Location = new System.Drawing.Point( 248, 16 );
		uncompressedRadioButton.Name = StringTable.amo(-1404618645);
		uncompressedRadioButton.Size = new System.Drawing.Size( 224, 24 );
		uncompressedRadioButton.TabIndex = 1;
		uncompressedRadioButton.TabStop = true;
		uncompressedRadioButton.Text = StringTable.amo(-1404618337);
		uncompressedRadioButton.UseVisualStyleBackColor = true;

		// compressedRadioButton
		compressedRadioButton.Location = new System.Drawing.Point( 12, 16 );
		compressedRadioButton.Name = StringTable.amo(-1404618308);
		compressedRadioButton.Size = new System.Drawing.Size( 224, 24 );
		compressedRadioButton.TabIndex = 0;
		compressedRadioButton.TabStop = true;
		compressedRadioButton.Text = StringTable.amo(-1404618284);
		compressedRadioButton.UseVisualStyleBackColor = true;

		// outputGroupBox
		outputGroupBox.Controls.Add( clearFolderButton );
		outputGroupBox.Controls.Add( clearFolderCheckBox );
		outputGroupBox.Controls.Add( folderLabel );
		outputGroupBox.Controls.Add( browseFolderButton );
		outputGroupBox.Controls.Add( folderTextBox );
		outputGroupBox.Controls.Add( clearOnExitCheckBox );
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

		// clearFolderCheckBox
		clearFolderCheckBox.Location = new System.Drawing.Point( 12, 84 );
		clearFolderCheckBox.Name = StringTable.amo(-1404618409);
		clearFolderCheckBox.Size = new System.Drawing.Size( 460, 24 );
		clearFolderCheckBox.TabIndex = 4;
		clearFolderCheckBox.Text = StringTable.amo(-1404618428);
		clearFolderCheckBox.UseVisualStyleBackColor = true;
		clearFolderCheckBox.CheckedChanged += new System.EventHandler(this.ClearFolderCheckBox_CheckedChanged);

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

		// clearOnExitCheckBox
		clearOnExitCheckBox.Location = new System.Drawing.Point( 12, 16 );
		clearOnExitCheckBox.Name = StringTable.amo(-1404616985);
		clearOnExitCheckBox.Size = new System.Drawing.Size( 460, 24 );
		clearOnExitCheckBox.TabIndex = 0;
		clearOnExitCheckBox.Text = StringTable.amo(-1404617190);
		clearOnExitCheckBox.UseVisualStyleBackColor = true;
		clearOnExitCheckBox.CheckedChanged += new System.EventHandler(this.ClearOnExitCheckBox_CheckedChanged);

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
		modeGroupBox.ResumeLayout(false);
		compressionGroupBox.ResumeLayout(false);
		outputGroupBox.ResumeLayout(false);
		outputGroupBox.PerformLayout();
		tabControl.ResumeLayout(false);
		ResumeLayout(false);
	}

	/// <summary>
	/// Only toggles the wait cursor; the finally block always restores the default cursor.
	/// </summary>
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
	/// The file box and its browse button stay usable only while the checkbox is ticked, so a
	/// disabled path is never edited.
	/// </summary>
	private void ClearOnExitCheckBox_CheckedChanged( object sender, EventArgs e )
	{
		try
		{
			Cursor = Cursors.WaitCursor;

			bool enabled = clearOnExitCheckBox.Checked;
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

	/// <summary>
	/// Same rule for the folder box and its browse button.
	/// </summary>
	private void ClearFolderCheckBox_CheckedChanged( object sender, EventArgs e )
	{
		try
		{
			Cursor = Cursors.WaitCursor;

			bool enabled = clearFolderCheckBox.Checked;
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
	/// Seeds the save dialog with the current file only when that file already exists; otherwise
	/// the dialog opens at its own default location.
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

			// Cancel leaves the text box unchanged.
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

	/// <summary>
	/// An existing folder in the box becomes the dialog's starting selection; a missing one is
	/// ignored.
	/// </summary>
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
	/// Deletes the matching files in the chosen folder after an OK/Cancel confirmation. A missing
	/// folder only warns and deletes nothing.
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
			// Only files directly in the folder are listed; subfolders are not touched.
			System.IO.FileInfo[] files = dirInfo.GetFiles( StringTable.amo(-1404616855) );
			for(int i=0 ; i<files.Length; ++i)
			{
				// A file that cannot be deleted is skipped so the remaining files are still tried.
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
	/// Runs before the dialog accepts. A ticked option whose path cannot be prepared shows a
	/// warning and returns false, so the dialog stays open.
	/// </summary>
	protected override bool ValidatePaths()
	{
		if( clearOnExitCheckBox.Checked )
		{
			string	path = fileTextBox.Text;

			try
			{
				// A missing file is created empty, along with its directory, so a bad path fails
				// here rather than later.
				if(!System.IO.File.Exists( path ))
				{
					System.IO.FileInfo fi = new System.IO.FileInfo( path );
					string directory = fi.DirectoryName;

					if(!System.IO.Directory.Exists( directory ))
					{
						System.IO.Directory.CreateDirectory( directory );
					}

					// Appending an empty string creates the file if needed and never alters an
					// existing one. Code page 932 is Shift_JIS.
					System.IO.File.AppendAllText( path, string.Empty, System.Text.Encoding.GetEncoding( 932 ) );
				}
			}
			catch
			{
				AppHelpers.ShowWarning( this, StringTable.amo(-1404617544) );
				return false;
			}
		}

		if( clearFolderCheckBox.Checked )
		{
			string	path = folderTextBox.Text;

			try
			{
				if(!System.IO.Directory.Exists( path ))
				{
					System.IO.DirectoryInfo
					dirInfo = System.IO.Directory.CreateDirectory( path );

					// The box is replaced with the full path, so a relative entry is stored as
					// absolute.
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

	/// <summary>
	/// Reads the radio buttons each time; the field only mirrors the last value read or set.
	/// </summary>
	internal bool IsFullMode()
	{
		fullMode = false;

		if( fullModeRadioButton.Checked )
		{
			fullMode = true;
		}

		return fullMode;
	}

	/// <summary>
	/// false selects the partial radio button; the group keeps exactly one checked.
	/// </summary>
	internal void SetFullMode( bool value )
	{
		fullMode = value;

		if( fullMode )
		{
			fullModeRadioButton.Checked = true;
		}
		else
		{
			partialModeRadioButton.Checked = true;
		}
	}

	internal bool IsCompressed()
	{
		compressed = false;

		if( compressedRadioButton.Checked )
		{
			compressed = true;
		}

		return compressed;
	}

	internal void SetCompressed( bool value )
	{
		compressed = value;
		if( compressed )
		{
			compressedRadioButton.Checked = true;
		}
		else
		{
			uncompressedRadioButton.Checked = true;
		}
	}

	/// <summary>
	/// The Get and Set pairs below read and write the controls directly, so values are current even
	/// before OK.
	/// </summary>
	internal bool IsClearOnExit()
	{
		clearOnExit = clearOnExitCheckBox.Checked;
		return clearOnExit;
	}

	internal void SetClearOnExit( bool value )
	{
		clearOnExit = value;
		clearOnExitCheckBox.Checked = clearOnExit;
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

	internal bool IsClearFolder()
	{
		clearFolder = clearFolderCheckBox.Checked;
		return clearFolder;
	}

	internal void SetClearFolder( bool value )
	{
		clearFolder = value;
		clearFolderCheckBox.Checked = clearFolder;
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
