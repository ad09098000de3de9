/*
 * Runs a hidden tray form that manages the desktop note windows and keeps three tables of one XML
 * data set (notes, settings, admin) in step with them. At load, LoadData reads the data file or
 * creates it, and RestoreNotes then builds one DesktopNoteForm per notes row, sorted by the order
 * column. Menu handlers and note windows then call OpenNote, EditNote, DeleteNote and the row
 * setters. Each of these changes a table row and calls SaveChanges to rewrite the file. A note
 * finds its row through the tag string it holds, so that tag must match exactly one row in the key
 * column. Dialogs turn off all menus through SetMenusEnabled while they are open and turn them
 * back on afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

public sealed partial class NoteTrayForm : BaseForm
{
	/// <summary>
	/// Read from the admin table's first row at load and changed by the admin dialog. It stays 0
	/// when that cell is missing or cannot be converted to an integer.
	/// </summary>
	private Int32 adminLevel;
	/// <summary>
	/// Open note windows. note_Dismissed moves a dismissed note to the end of this list. Export,
	/// UpdateAllNoteRows and the menu loops walk the notes in this list order.
	/// </summary>
	private ArrayList notes;
	/// <summary>
	/// Created on first use by ShowSettings and reused after that, so a dialog that is already
	/// visible is focused instead of opened a second time.
	/// </summary>
	private CacheOptionsForm settingsForm;
	/// <summary>
	/// Created on first use by ShowAbout and reused in the same way as settingsForm.
	/// BringDialogsToFront also raises it.
	/// </summary>
	private AboutForm2 aboutForm;
	/// <summary>
	/// Set by LoadData. GetNextSequence returns -1 while it is still null.
	/// </summary>
	private DataSet dataSet;
	private DataTable notesTable;
	/// <summary>
	/// GetSetting can replace this field with a seeded copy when the table is null or has no rows.
	/// SaveData copies whichever table the field holds at that moment.
	/// </summary>
	private DataTable settingsTable;
	private DataTable adminTable;
	/// <summary>
	/// Set when loading throws, so FormClosing skips writing rows back and cannot save incomplete
	/// tables over the file.
	/// </summary>
	private bool loadFailed;
	private IContainer components;
	private NotifyIcon notifyIcon;
	private ContextMenuStrip contextMenuStrip;
	private ToolStripMenuItem newToolStripMenuItem;
	private ToolStripSeparator toolStripSeparator1;
	private ToolStripMenuItem exitToolStripMenuItem;
	private ToolStripMenuItem helpToolStripMenuItem;
	private ToolStripMenuItem webToolStripMenuItem;
	private ToolStripMenuItem aboutToolStripMenuItem;
	private ToolStripSeparator toolStripSeparator2;
	private ToolStripMenuItem settingsToolStripMenuItem;
	private ToolStripSeparator toolStripSeparator3;
	private ToolStripMenuItem deleteAllToolStripMenuItem;
	private ToolStripMenuItem exportToolStripMenuItem;
	private ToolStripSeparator toolStripSeparator4;
	private System.Windows.Forms.Timer timer;
	private ToolStripMenuItem bringToFrontToolStripMenuItem;
	private Panel panel;
	private ToolStripMenuItem adminToolStripMenuItem;
	private ToolStripSeparator toolStripSeparator5;

	public NoteTrayForm()
	{
		InitializeComponent();

		// ToolStripManager.Renderer is static, so this renderer applies to every tool strip in the
		// process, not only this form's menu.
		ToolStripManager.Renderer = new ToolStripProfessionalRenderer(new ToolStripColorTable());

		// These settings keep the form out of sight: minimized, placed off screen, left out of the
		// taskbar and hidden. Only the tray icon and the note windows show.
		WindowState = FormWindowState.Minimized;
		StartPosition = FormStartPosition.Manual;
		ShowInTaskbar = false;
		ShowIcon = true;
		Location = new Point(-1000, -1000);
		Visible = false;

		Assembly mexecutingAssembly = Assembly.GetExecutingAssembly();
		Icon icon = new Icon(mexecutingAssembly.GetManifestResourceStream("Foosenshi.Foosenshi32.ico"));

		notifyIcon.Text = AppStrings.AppName;
		notifyIcon.Icon = icon;
		// InitializeComponent makes the icon visible, and this line hides it again.
		// NoteTrayForm_Load shows it only after loading succeeds.
		notifyIcon.Visible = false;
		notifyIcon.MouseDown += new MouseEventHandler(notifyIcon_MouseDown);
		notifyIcon.MouseDoubleClick += new MouseEventHandler(notifyIcon_MouseDoubleClick);

		Load += new EventHandler(NoteTrayForm_Load);
		FormClosing += new FormClosingEventHandler(NoteTrayForm_FormClosing);
		EnabledChanged += new EventHandler(NoteTrayForm_EnabledChanged);

		// Starts as an empty list so menu and Enabled handlers can loop over it before
		// RestoreNotes replaces it.
		notes = new ArrayList();

		// The admin item's Click is wired here, because InitializeComponent gives it no handler.
		adminToolStripMenuItem.Click += new EventHandler(adminToolStripMenuItem_Click);
	}

	/// <summary>
	/// Shows the admin dialog modally with the current level and disables its own menu item
	/// meanwhile. The result of ShowDialog is not checked, so the level the dialog holds at close
	/// is taken even on cancel.
	/// </summary>
	private void adminToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
		MainForm mmainForm = new MainForm();
		try
		{
			mmainForm.SetTitle(AppStrings.AppName);
			mmainForm.SetLevel(this.adminLevel);
			// Only the Completed handler writes the level into the admin table. The read after the
			// dialog closes updates the field alone, and SaveData writes only the table.
			mmainForm.AddCompleted(new EventHandler(this.mainForm_Completed));
			this.adminToolStripMenuItem.Enabled = false;
			mmainForm.ShowDialog(this);
			this.adminLevel = mmainForm.GetLevel();
			this.adminToolStripMenuItem.Enabled = true;
		}
		finally
		{
			mmainForm.Dispose();
		}
	}

	/// <summary>
	/// Stores the level from the admin dialog in row 0 of the admin table as soon as the dialog
	/// reports a completed round.
	/// </summary>
	private void mainForm_Completed(object sender, System.EventArgs e)
	{
		MainForm mmainForm = (MainForm)sender;
		this.adminLevel = mmainForm.GetLevel();
		// Rows[0] throws on an empty admin table, so this handler needs at least one admin row.
		DataRow mdr = this.adminTable.Rows[0];
		mdr[StringTable.Get(-1404626486)] = this.adminLevel;
	}

	/// <summary>
	/// fileExisted stays false if loading throws, but loaded is false then too, so the balloon only
	/// appears after a successful load of a new file.
	/// </summary>
	private void NoteTrayForm_Load(object sender, System.EventArgs e)
	{
		bool loaded = true;
		bool fileExisted = false;
		try
		{
			if (DesignMode)
			{
				return;
			}
			this.loadFailed = false;
			Text = AppStrings.AppName;
			// LoadData must run first, because RestoreNotes reads notesTable and the settings row
			// that LoadData fills.
			fileExisted = this.LoadData();
			this.RestoreNotes();
		}
		catch (Exception ex)
		{
			loaded = false;
			this.loadFailed = true;
			AppHelpers.ShowError(this, ex);
			notifyIcon.Visible = false;
			// Exit ends the message loop. loaded is now false, so the finally block leaves the
			// icon hidden and shows no balloon.
			Application.Exit();
		}
		finally
		{
			if (loaded)
			{
				notifyIcon.Visible = true;
				// The balloon is for the first run, when LoadData had to create the data file.
				if (!fileExisted)
				{
					notifyIcon.BalloonTipTitle = AppStrings.AppName + "のご案内";
					notifyIcon.BalloonTipText = "初めてのお使いの方はネコ本体を開いてね。";
					notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
					notifyIcon.ShowBalloonTip(int.MaxValue);
				}
			}
		}
	}

	private void NoteTrayForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		try
		{
			if (!loadFailed)
			{
				// Copies each listed note's position, size, style and texts into its row before
				// saving. If any note lacks exactly one row, UpdateNoteRow throws and the catch
				// below cancels the close.
				UpdateAllNoteRows();
				this.SaveData();
			}
			notifyIcon.Visible = false;
			// This line is reached only after a successful save. On failure, the catch shows the
			// icon again instead.
			notifyIcon.Dispose();
		}
		catch (Exception ex)
		{
			// A failed save cancels the close, so the notes stay open instead of the changes being
			// lost, and the tray icon comes back so the app can still be reached.
			e.Cancel = true;
			notifyIcon.Visible = true;
			AppHelpers.ShowError(this, ex);
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	private void NoteTrayForm_EnabledChanged(object sender, System.EventArgs e)
	{
		try
		{
			// A modal dialog disables its owner form, and this handler copies that Enabled state
			// onto the tray menu and onto each note's menu. Errors are swallowed so the event
			// cannot end the app.
			SetMenusEnabled(Enabled);
		}
		catch
		{
		}
	}

	private void notifyIcon_MouseDown(object sender, MouseEventArgs e)
	{
		// Only the left button raises the notes. The right button is left to the NotifyIcon, which
		// opens contextMenuStrip.
		if (MouseButtons.Left != e.Button)
		{
			return;
		}
		try
		{
			this.BringAllToFront();
		}
		catch
		{
		}
	}

	private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
	{
		// While a dialog is open the menu is disabled, and then a double-click does nothing
		// instead of opening a second editor.
		if (this.contextMenuStrip.Enabled)
		{
			this.newToolStripMenuItem_Click(sender, e);
		}
	}

	/// <summary>
	/// Gives the dismissed note's row the next order value and moves the note to the end of notes,
	/// so it sorts last on the next save and load. With orders 1, 2 and 3 and the first note
	/// dismissed, its row gets 4. A note that was not in the list is simply added.
	/// </summary>
	private void note_Dismissed(object sender, System.EventArgs e)
	{
		DesktopNoteForm mmemo = (DesktopNoteForm)sender;
		string mtext = mmemo.GetTag();
		this.GetNextSequence(mtext, false);
		notes.Remove(mmemo);
		notes.Add(mmemo);
		notes.TrimToSize();
	}

	private void newToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
		try
		{
			try
			{
				// A null row makes OpenNote ask for a new note through the editor.
				this.OpenNote(null);
			}
			catch (Exception ex)
			{
				AppHelpers.ShowError(this, ex);
			}
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	private void deleteAllToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
		try
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				string text = string.Empty;
				text += "削除してよいメモの取扱いには注意してください。";
				text += "\r\n";
				text += "OKボタンでゴミ箱送りにします。";
				text += "\r\n";
				text += "（復元には作業が必要）";
				// On cancel no note is touched, and the return still runs the finally block that
				// resets the cursor.
				if (DialogResult.Cancel == AppHelpers.ConfirmOkCancel(this, text))
				{
					return;
				}
				// The loop runs backwards because DeleteNote removes each note from this list,
				// which would shift later indexes in a forward loop.
				for (int i = this.notes.Count - 1; i >= 0; i--)
				{
					DesktopNoteForm mmemo = (DesktopNoteForm)this.notes[i];
					// A note whose log write fails stays open and stays listed, while the other
					// notes are still closed.
					if (this.DeleteNote(mmemo))
					{
						mmemo.Close();
					}
				}
				notes.TrimToSize();
			}
			catch (Exception ex)
			{
				AppHelpers.ShowError(this, ex);
			}
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	private void exportToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
		SaveFileDialog msfd = null;
		try
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				msfd = new SaveFileDialog();
				msfd.Title = AppStrings.SaveFileTitle;
				msfd.Filter = AppStrings.ExportFileFilter;
				if (DialogResult.Cancel == msfd.ShowDialog(this))
				{
					return;
				}
				string mfileName = msfd.FileName;
				// Notes are written in list order, which note_Dismissed changes, not in
				// order-column order.
				DesktopNoteForm[] mmemoArray = (DesktopNoteForm[])this.notes.ToArray(typeof(DesktopNoteForm));
				this.ExportNotes(mmemoArray, mfileName);
				// Errors while offering to open the folder are swallowed, because the export has
				// already been written by then.
				try
				{
					FileInfo mfileInfo = new FileInfo(mfileName);
					string mdirectory = mfileInfo.DirectoryName;
					if (DialogResult.Cancel == AppHelpers.ConfirmOkCancel(this, "今の設定を初期値として保存しました。ファイル保存先のフォルダを開きますか？"))
					{
						return;
					}
					if (Directory.Exists(mdirectory))
					{
						AppHelpers.OpenWithShell(mdirectory);
					}
					else
					{
						AppHelpers.ShowWarning(this, "保存先のフォルダがみつかりませんでした。開くことができません。");
					}
				}
				catch
				{
				}
			}
			catch (Exception ex)
			{
				AppHelpers.ShowError(this, ex);
			}
		}
		finally
		{
			// msfd is still null if the cursor change or the dialog's constructor threw, so
			// disposal checks for it first.
			if (msfd != null)
			{
				msfd.Dispose();
			}
			Cursor = Cursors.Default;
		}
	}

	private void bringToFrontToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
		try
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				try
				{
					// BringAllToFront also calls SaveChanges, so this menu item rewrites the data
					// file too.
					this.BringAllToFront();
				}
				catch
				{
				}
			}
			catch (Exception ex)
			{
				AppHelpers.ShowError(this, ex);
			}
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	private void settingsToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
		// With false, ShowSettings updates the settings row and the open notes but does not write
		// the file. The change reaches disk with the next save, such as the one on closing.
		this.ShowSettings(false);
	}

	private void helpToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
		try
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				this.ShowHelp();
			}
			catch (Exception ex)
			{
				AppHelpers.ShowError(this, ex);
			}
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	private void webToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
		try
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				Process.Start("http://notes.example/");
			}
			catch (Exception ex)
			{
				AppHelpers.ShowError(this, ex);
			}
		}
		finally
		{
			Cursor = Cursors.Default;
		}
	}

	private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
		this.ShowAbout();
	}

	private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
	{
		try
		{
			// Close raises FormClosing, which saves. If that save fails, the close is cancelled
			// and the icon is shown again.
			notifyIcon.Visible = false;
			Close();
		}
		catch
		{
		}
	}

	/// <summary>
	/// Returns whether the data file already existed. A missing file is first written from an empty
	/// schema, so the first start and later starts share the same load path below.
	/// </summary>
	private bool LoadData()
	{
		bool mr = false;
		string mdataFileName = this.GetDataFilePath();
		if (File.Exists(mdataFileName))
		{
			mr = true;
		}
		else
		{
			DataSet mDataSet = SettingsDataFactory.CreateSettingsSchema();
			AppHelpers.SaveDataSetToXml(mdataFileName, mDataSet);
		}
		try
		{
			DataSet mdataSet = AppHelpers.LoadDataSetFromXml(mdataFileName);
			// LoadSettings builds the data set used from here on. The three tables are looked up
			// by name, and a name that is not present gives null.
			dataSet = SettingsDataFactory.LoadSettings(mdataSet);
		}
		catch
		{
			// A file that cannot be read stops the start, so the empty data is never saved over it.
			throw;
		}
		notesTable = dataSet.Tables[AppStrings.NotesTableName];
		settingsTable = dataSet.Tables[AppStrings.SettingsTableName];
		adminTable = dataSet.Tables[AppStrings.AdminTableName];
		// If the cell is missing, the row is missing or the value cannot be converted, the catch
		// leaves the level at this 0.
		adminLevel = 0;
		try
		{
			adminLevel = Convert.ToInt32(adminTable.Rows[0][StringTable.Get(-1404626486)]);
		}
		catch
		{
		}
		return mr;
	}

	/// <summary>
	/// Renumbers the order column to 0, 1, 2 and so on in current sort order, then writes copies of
	/// all three tables. Orders 3, 7 and 12 become 0, 1 and 2, which keeps the values small after
	/// many dismissals. Exceptions reach the caller, and TrySaveData and FormClosing each handle
	/// them in their own way.
	/// </summary>
	private bool SaveData()
	{
		string mdataFileName = this.GetDataFilePath();
		// This is the live table's default view, so the renumbering changes the real rows. The
		// sort set here also stays on the view afterwards.
		DataView mdv = notesTable.DefaultView;
		// Clearing the filter makes sure no row is hidden from the renumbering or from the saved
		// table.
		mdv.RowFilter = string.Empty;
		mdv.Sort = StringTable.Get(-1404626787);
		for (int i = 0; i < mdv.Count; i++)
		{
			DataRowView mdrv = mdv[i];
			mdrv[StringTable.Get(-1404626787)] = i;
		}
		// ToTable copies the rows in view order, so the file lists notes by order value.
		DataTable mdt = mdv.ToTable();
		DataTable mt = settingsTable.Copy();
		DataTable mt2 = adminTable.Copy();
		DataSet mDataSet = new DataSet();
		mDataSet.Tables.Add(mdt);
		mDataSet.Tables.Add(mt);
		mDataSet.Tables.Add(mt2);
		AppHelpers.SaveDataSetToXml(mdataFileName, mDataSet);
		return true;
	}

	private void SaveChanges()
	{
		this.TrySaveData(true);
	}

	/// <summary>
	/// With warning false a failed save is silent. SaveChanges passes true, so its failures are
	/// shown.
	/// </summary>
	private void TrySaveData(bool warning)
	{
		try
		{
			this.SaveData();
		}
		catch (Exception ex)
		{
			if (warning)
			{
				AppHelpers.ShowError(this, ex);
			}
		}
	}

	/// <summary>
	/// Replaces notes with one window per row, in ascending order, reading from a copy of
	/// notesTable so the live rows are untouched. A row with a missing or unconvertible value is
	/// skipped silently: it keeps its row but gets no window. Afterwards, when the setting that
	/// ShowSettings edits through SetBackupEnabled is on, it writes a text export to the stored
	/// folder, or to Documents plus the app name if that fails.
	/// </summary>
	private bool RestoreNotes()
	{
		notes = new ArrayList();
		DataTable mt = notesTable.Copy();
		DataView mt2 = mt.DefaultView;
		mt2.Sort = StringTable.Get(-1404626787);
		for (int j = 0; j < mt2.Count; j++)
		{
			DataRowView mdrv = mt2[j];
			DataRow mdr = mdrv.Row;
			try
			{
				// The key column. Each later lookup of this note's row is done by this tag.
				string mtext = mdr[StringTable.Get(-1404626793)].ToString();
				decimal msequence = Convert.ToDecimal(mdr[StringTable.Get(-1404626787)]);
				int mx = Convert.ToInt32(mdr[StringTable.Get(-1404626766)]);
				int my = Convert.ToInt32(mdr[StringTable.Get(-1404626759)]);
				int mw = Convert.ToInt32(mdr[StringTable.Get(-1404626777)]);
				int mh = Convert.ToInt32(mdr[StringTable.Get(-1404626733)]);
				ColorTheme mstate = (ColorTheme)Convert.ToInt32(mdr[StringTable.Get(-1404626724)]);
				// Colours are stored as OLE integers, the form that UpdateNoteRow writes with
				// ColorTranslator.ToOle.
				Color mforecolor = ColorTranslator.FromOle(Convert.ToInt32(mdr[StringTable.Get(-1404626740)]));
				string mfontname = mdr[StringTable.Get(-1404626692)].ToString();
				float mfontsize = Convert.ToSingle(mdr[StringTable.Get(-1404626705)]);
				bool mfontbold = Convert.ToBoolean(mdr[StringTable.Get(-1404626914)]);
				bool mfontitalic = Convert.ToBoolean(mdr[StringTable.Get(-1404626935)]);
				bool mfontunderline = Convert.ToBoolean(mdr[StringTable.Get(-1404626882)]);
				bool mfontstrikeout = Convert.ToBoolean(mdr[StringTable.Get(-1404626862)]);
				byte mfontgdicharset = Convert.ToByte(mdr[StringTable.Get(-1404626874)]);
				Font mfont = AppHelpers.CreateFont(mfontname, mfontsize, mfontbold, mfontitalic, mfontunderline, mfontstrikeout, mfontgdicharset);
				HorizontalAlignment malignment = (HorizontalAlignment)Convert.ToInt32(mdr[StringTable.Get(-1404626821)]);
				NoteFrame mborderstyle = (NoteFrame)Convert.ToInt32(mdr[StringTable.Get(-1404626543)]);
				string mcreationtime = mdr[StringTable.Get(-1404626551)].ToString();
				string mmodifiedtime = mdr[StringTable.Get(-1404626507)].ToString();
				string mdeadline = mdr[StringTable.Get(-1404626524)].ToString();
				NoteLayer mautosave = (NoteLayer)Convert.ToInt32(mdr[StringTable.Get(-1404626477)]);
				DesktopNoteForm mmemo = new DesktopNoteForm(this);
				mmemo.AddDismissedHandler(new EventHandler(this.note_Dismissed));
				mmemo.SetTag(mtext);
				mmemo.Left = mx;
				mmemo.SetSavedLeft(mx);
				mmemo.Top = my;
				mmemo.SetSavedTop(my);
				mmemo.Width = mw;
				mmemo.Height = mh;
				mmemo.SetColorChoice(mstate);
				mmemo.ForeColor = mforecolor;
				mmemo.SetTextAlignment(malignment);
				mmemo.SetVerticalAlignment(mborderstyle);
				mmemo.SetTextFont(mfont);
				// Columns pair with setters like this: the column read as creation time goes to
				// SetBodyText, modified time goes to SetHeadingText and deadline goes to
				// SetLinkText. UpdateNoteRow, OpenNote and ExportNotes use the same pairing, so
				// changing one side alone mixes up the texts.
				mmemo.SetBodyText(mcreationtime);
				mmemo.SetHeadingText(mmodifiedtime);
				mmemo.SetLinkText(mdeadline);
				mmemo.SetMode(mautosave);
				// Both flags are read again for each row. A missing cell gives true, but a cell
				// that bool.TryParse rejects gives false.
				bool mcanAutoSave = this.GetSetting(StringTable.Get(-1404625944), true);
				mmemo.SetAutoFade(mcanAutoSave);
				bool restatedCanAutoCall = this.GetSetting(StringTable.Get(-1404626155), true);
				mmemo.SetBalloonEnabled(restatedCanAutoCall);
				mmemo.Show();
				// Only notes that got this far are listed. UpdateAllNoteRows skips rows that were
				// skipped here, so those rows are saved unchanged.
				notes.Add(mmemo);
			}
			catch
			{
			}
		}
		// The default folder is the user's Documents folder plus the app name, with a backslash
		// added only when one is missing.
		string mdocumentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
		if (!mdocumentsFolder.EndsWith("\\"))
		{
			mdocumentsFolder += "\\";
		}
		mdocumentsFolder += AppStrings.AppName;
		bool myakinMappou = this.GetSetting(StringTable.Get(-1404626109), true);
		// Only a null or DBNull cell falls back to the Documents folder. Any stored string is used
		// as it stands.
		string mfolder = this.GetSetting(StringTable.Get(-1404626061), mdocumentsFolder);
		if (!mfolder.EndsWith("\\"))
		{
			mfolder += "\\";
		}
		if (myakinMappou)
		{
			try
			{
				if (!Directory.Exists(mfolder))
				{
					Directory.CreateDirectory(mfolder);
				}
				string mfileName = mfolder + DateTime.Now.ToString("_留日印刷用") + ".txt";
				DesktopNoteForm[] mmemoArray = (DesktopNoteForm[])this.notes.ToArray(typeof(DesktopNoteForm));
				this.ExportNotes(mmemoArray, mfileName);
			}
			catch
			{
				// Any failure in the chosen folder is retried once in the Documents folder. A
				// second failure is ignored so that startup goes on.
				try
				{
					mfolder = mdocumentsFolder;
					if (!Directory.Exists(mfolder))
					{
						Directory.CreateDirectory(mfolder);
					}
					string fileName = mfolder + DateTime.Now.ToString("_留日印刷用") + ".txt";
					DesktopNoteForm[] memoArray = (DesktopNoteForm[])this.notes.ToArray(typeof(DesktopNoteForm));
					this.ExportNotes(memoArray, fileName);
				}
				catch
				{
				}
			}
		}
		return true;
	}

	/// <summary>
	/// On OK it returns true with the editor's texts in the table. The style entries are added only
	/// when a preview window exists, and hasStyle reports that. The "width" and "height"
	/// entries hold the preview's saved left and top; OpenNote and EditNote read them back as the
	/// position.
	/// </summary>
	private bool ShowNewNoteEditor(out bool hasStyle, out Hashtable noteValues, BaseForm parentForm)
	{
		// Captured before anything is disabled, so the finally block turns the menus back on only
		// if this call turned them off. When OpenNote has already disabled them, this reads false
		// and leaves the re-enabling to OpenNote.
		bool mnotifyIconContextMenuStripEnabled = contextMenuStrip.Enabled;
		hasStyle = false;
		noteValues = new Hashtable();
		EditorForm meditorForm = new EditorForm();
		meditorForm.SetModified(true);
		bool mcanAutoSave = this.GetSetting(StringTable.Get(-1404625944), true);
		meditorForm.SetAutoPreview(mcanAutoSave);
		// Fetched before ShowDialog so the finally block can dispose the preview even on cancel or
		// error.
		DesktopNoteForm mpreview = meditorForm.GetPreviewWindow();
		try
		{
			if (parentForm != null)
			{
				parentForm.SetActiveDialog(meditorForm);
			}
			if (mnotifyIconContextMenuStripEnabled)
			{
				this.SetMenusEnabled(false);
			}
			if (DialogResult.Cancel == meditorForm.ShowDialog(this))
			{
				return false;
			}
			string mtext = meditorForm.GetTitle();
			string mbody = meditorForm.GetBody();
			string mpath = meditorForm.GetPath();
			// Read again after the dialog, so that both the style values and the disposal use the
			// preview the editor holds at close.
			mpreview = meditorForm.GetPreviewWindow();
			noteValues.Add("creationtime", mtext);
			noteValues.Add("modifiedtime", mbody);
			noteValues.Add("deadline", mpath);
			try
			{
				if (mpreview != null)
				{
					hasStyle = true;
					// Values are boxed under fixed keys that OpenNote and EditNote unbox with
					// exact casts. A different type here makes those casts throw.
					noteValues.Add("AutoSave", mpreview.GetColorChoice());
					noteValues.Add("alignment", mpreview.GetTextAlignment());
					noteValues.Add("borderstyle", mpreview.GetVerticalAlignment());
					noteValues.Add("font", mpreview.GetTextFont());
					noteValues.Add("width", mpreview.GetSavedLeft());
					noteValues.Add("height", mpreview.GetSavedTop());
					noteValues.Add("size", mpreview.Size);
					noteValues.Add("forecolor", mpreview.ForeColor);
				}
			}
			catch
			{
			}
			return true;
		}
		finally
		{
			if (parentForm != null)
			{
				parentForm.SetActiveDialog(null);
			}
			try
			{
				meditorForm.Dispose();
				meditorForm = null;
				if (mpreview != null)
				{
					mpreview.Dispose();
					mpreview = null;
				}
			}
			catch
			{
			}
			if (mnotifyIconContextMenuStripEnabled)
			{
				this.SetMenusEnabled(true);
			}
		}
	}

	/// <summary>
	/// Same flow as ShowNewNoteEditor, but for an existing note. The editor is filled from the
	/// note's three texts, anchored to the note, centred on its parent and not marked modified. On
	/// OK it returns the same keys.
	/// </summary>
	private bool ShowNoteEditor(DesktopNoteForm memo, out bool hasStyle, out Hashtable noteValues, BaseForm parentForm)
	{
		bool mnotifyIconContextMenuStripEnabled = contextMenuStrip.Enabled;
		hasStyle = false;
		noteValues = new Hashtable();
		EditorForm meditorForm = new EditorForm();
		meditorForm.SetModified(false);
		// The note's body text fills the editor title and its heading text fills the editor body.
		// The results are read back under matching keys, so the pairing stays round-trip.
		meditorForm.SetTitle(memo.GetBodyText());
		meditorForm.SetBody(memo.GetHeadingText());
		meditorForm.SetPath(memo.GetLinkText());
		meditorForm.SetAnchorWindow(memo);
		meditorForm.StartPosition = FormStartPosition.CenterParent;
		bool mcanAutoSave = this.GetSetting(StringTable.Get(-1404625944), true);
		meditorForm.SetAutoPreview(mcanAutoSave);
		DesktopNoteForm mpreview = meditorForm.GetPreviewWindow();
		try
		{
			if (parentForm != null)
			{
				parentForm.SetActiveDialog(meditorForm);
			}
			if (mnotifyIconContextMenuStripEnabled)
			{
				this.SetMenusEnabled(false);
			}
			// The note window owns the dialog, not this hidden form.
			if (DialogResult.Cancel == meditorForm.ShowDialog(memo))
			{
				return false;
			}
			string mtext = meditorForm.GetTitle();
			string mbody = meditorForm.GetBody();
			string mpath = meditorForm.GetPath();
			mpreview = meditorForm.GetPreviewWindow();
			noteValues.Add("creationtime", mtext);
			noteValues.Add("modifiedtime", mbody);
			noteValues.Add("deadline", mpath);
			try
			{
				if (mpreview != null)
				{
					hasStyle = true;
					noteValues.Add("AutoSave", mpreview.GetColorChoice());
					noteValues.Add("alignment", mpreview.GetTextAlignment());
					noteValues.Add("borderstyle", mpreview.GetVerticalAlignment());
					noteValues.Add("font", mpreview.GetTextFont());
					noteValues.Add("width", mpreview.GetSavedLeft());
					noteValues.Add("height", mpreview.GetSavedTop());
					noteValues.Add("size", mpreview.Size);
					noteValues.Add("forecolor", mpreview.ForeColor);
				}
			}
			catch
			{
			}
			return true;
		}
		finally
		{
			if (parentForm != null)
			{
				parentForm.SetActiveDialog(null);
			}
			try
			{
				meditorForm.Dispose();
				meditorForm = null;
				if (mpreview != null)
				{
					mpreview.Dispose();
					mpreview = null;
				}
			}
			catch
			{
			}
			if (mnotifyIconContextMenuStripEnabled)
			{
				this.SetMenusEnabled(true);
			}
		}
	}

	/// <summary>
	/// Returns one more than the highest sequence, the newest row's. If that row holds sequence 4,
	/// the result is 5. An empty table gives 1, and a missing data set gives -1.
	/// When increment is false and a key is given, the value is also written into the sequence of
	/// that key's row.
	/// </summary>
	private decimal GetNextSequence(string textOfSelectedMemo, bool increment)
	{
		if (dataSet == null)
		{
			return -1;
		}
		decimal mnext = 0;
		// Sorting a copy leaves the default view of notesTable, which SaveData uses, untouched.
		DataTable mt = notesTable.Copy();
		DataView mdv = mt.DefaultView;
		mdv.Sort = StringTable.Get(-1404626787) + " DESC";
		if (0 < mdv.Count)
		{
			DataRowView mdrv = mdv[0];
			mnext = Convert.ToDecimal(mdrv[StringTable.Get(-1404626787)]);
		}
		else
		{
			mnext = 0;
		}
		mnext++;
		// With increment true the value is only computed. Callers that add a new row store it in
		// that row themselves.
		if (!increment && textOfSelectedMemo != null && 0 < textOfSelectedMemo.Length)
		{
			string mfilter = string.Format(StringTable.Get(-1404626793) + " LIKE '{0}'", EscapeLikeValue(textOfSelectedMemo));
			// The select runs on the live table so the write below changes the real row. Only the
			// first match is updated.
			DataRow[] mdra = notesTable.Select(mfilter);
			if (0 < mdra.Length)
			{
				DataRow mdr = mdra[0];
				mdr[StringTable.Get(-1404626787)] = mnext;
			}
		}
		return mnext;
	}

	/// <summary>
	/// Escapes a value for a DataTable LIKE filter. Wildcards and brackets become bracketed
	/// literals and quotes are doubled, so a'b*c becomes a''b[*]c and matches only itself. A null
	/// value returns null, which string.Format writes as an empty pattern.
	/// </summary>
	private static string EscapeLikeValue(string value)
	{
		if (value == null)
		{
			return null;
		}
		StringBuilder msb = new StringBuilder();
		foreach (char mc in value)
		{
			if (mc == '*' || mc == '%' || mc == '[' || mc == ']')
			{
				msb.Append('[').Append(mc).Append(']');
			}
			else if (mc == '\'')
			{
				msb.Append("''");
			}
			else
			{
				msb.Append(mc);
			}
		}
		return msb.ToString();
	}

	private string GetDataFilePath()
	{
		string mappPath = AppHelpers.GetAppDataDirectory();
		// The separator is added only when missing, so a trailing backslash is not doubled.
		if (!mappPath.EndsWith("\\"))
		{
			mappPath += "\\";
		}
		mappPath += AppStrings.DataFileName;
		return mappPath;
	}

	/// <summary>
	/// Writes one note's position, size, style and texts into the single row whose key column
	/// equals text. It throws when no row matches or more than one does, so OpenNote adds the row
	/// before calling it. It returns true on success.
	/// </summary>
	private bool UpdateNoteRow(string text, int x, int y, int width, int height, ColorTheme state, Color forecolor, Font font, HorizontalAlignment alignment, NoteFrame borderstyle, string creationtime, string modifiedtime, string deadline)
	{
		string mtext = text;
		string mfilter = string.Format(StringTable.Get(-1404626793) + " LIKE '{0}'", EscapeLikeValue(mtext));
		DataRow[] mdra = notesTable.Select(mfilter);
		if (mdra.Length == 0)
		{
			throw new ApplicationException("対象のZakkiが見つかりません。");
		}

		if (1 < mdra.Length)
		{
			throw new ApplicationException("text項目が不正です。");
		}

		DataRow mdr = mdra[0];
		mdr[StringTable.Get(-1404626766)] = x;
		mdr[StringTable.Get(-1404626759)] = y;
		mdr[StringTable.Get(-1404626777)] = width;
		mdr[StringTable.Get(-1404626733)] = height;
		mdr[StringTable.Get(-1404626724)] = (int)state;
		// Stored as an OLE integer, which RestoreNotes and OpenNote read back with FromOle.
		mdr[StringTable.Get(-1404626740)] = ColorTranslator.ToOle(forecolor);
		// The font is stored as a name, a size, four style flags and a charset in separate
		// columns. AppHelpers.CreateFont rebuilds it on load.
		mdr[StringTable.Get(-1404626692)] = font.Name;
		mdr[StringTable.Get(-1404626705)] = font.Size;
		mdr[StringTable.Get(-1404626914)] = font.Bold;
		mdr[StringTable.Get(-1404626935)] = font.Italic;
		mdr[StringTable.Get(-1404626882)] = font.Underline;
		mdr[StringTable.Get(-1404626862)] = font.Strikeout;
		mdr[StringTable.Get(-1404626874)] = font.GdiCharSet;
		mdr[StringTable.Get(-1404626821)] = (int)alignment;
		mdr[StringTable.Get(-1404626543)] = (int)borderstyle;
		mdr[StringTable.Get(-1404626551)] = creationtime;
		mdr[StringTable.Get(-1404626507)] = modifiedtime;
		mdr[StringTable.Get(-1404626524)] = deadline;
		return true;
	}

	/// <summary>
	/// Stops at the first note without exactly one row, by letting UpdateNoteRow's exception
	/// escape. Earlier rows are then updated and later rows are not.
	/// </summary>
	private bool UpdateAllNoteRows()
	{
		for (int i = 0; i < notes.Count; i++)
		{
			DesktopNoteForm mmemo = (DesktopNoteForm)notes[i];
			this.UpdateNoteRow(mmemo.GetTag(), mmemo.Left, mmemo.Top, mmemo.Width, mmemo.Height, mmemo.GetColorChoice(), mmemo.ForeColor, mmemo.GetTextFont(), mmemo.GetTextAlignment(), mmemo.GetVerticalAlignment(), mmemo.GetBodyText(), mmemo.GetHeadingText(), mmemo.GetLinkText());
		}
		return true;
	}

	/// <summary>
	/// Builds plain text with a dashed block for each note holding its three texts, then writes it
	/// with code page 932, replacing any existing file. Position and style are not exported, and an
	/// empty array writes a file with no blocks.
	/// </summary>
	private bool ExportNotes(DesktopNoteForm[] memos, string mfileName)
	{
		StringBuilder msb = new StringBuilder();
		for (int i = 0; i < memos.Length; i++)
		{
			DesktopNoteForm mmemo = memos[i];
			string mcreationTime = mmemo.GetBodyText();
			string mmodifiedTime = mmemo.GetHeadingText();
			string mdeadline = mmemo.GetLinkText();
			msb.Append("\r\n");
			msb.Append("---------------------------------------------------------------------------\r\n");
			msb.Append("作成日:");
			msb.Append(string.Format("\t{0}", mcreationTime));
			msb.Append("\r\n");
			msb.Append("修正日:");
			msb.Append(string.Format("\t{0}", mmodifiedTime));
			msb.Append("\r\n");
			msb.Append("期　限:");
			msb.Append(string.Format("\t{0}", mdeadline));
			msb.Append("\r\n");
			msb.Append("---------------------------------------------------------------------------\r\n");
		}
		string mtextLines = msb.ToString();
		File.WriteAllText(mfileName, mtextLines, Encoding.GetEncoding(932));
		return true;
	}

	/// <summary>
	/// Appends one tagged record with the current time and the three texts to the log file at
	/// filepath, creating the folder first if needed. Any failure, such as an empty or invalid
	/// path, returns false instead of throwing, and DeleteNote uses that result to keep the note.
	/// </summary>
	private bool AppendHistory(string filepath, string bodyText, string headingText, string linkText)
	{
		FileInfo mfi;
		string mdirectory;
		string mtext;
		bool mr;
		try
		{
			mfi = new FileInfo(filepath);
			mdirectory = mfi.DirectoryName;
			if (!Directory.Exists(mdirectory))
			{
				Directory.CreateDirectory(mdirectory);
			}
			mtext = string.Empty;
			mtext += "<error>";
			mtext += "\r\n" + DateTime.Now.ToString(AppStrings.HistoryTimeFormat);
			mtext += "\r\n";
			mtext += "<functionnm>";
			mtext += "\r\n" + bodyText;
			mtext += "\r\n";
			mtext += "<parameter>";
			mtext += "\r\n" + headingText;
			mtext += "\r\n";
			mtext += "<errormessage>";
			mtext += "\r\n" + linkText;
			mtext += "<error>";
			mtext += "\r\n";
			File.AppendAllText(filepath, mtext, Encoding.GetEncoding(932));
			mr = true;
		}
		catch
		{
			mr = false;
		}
		return mr;
	}

	/// <summary>
	/// Fills the reused settings dialog from the first settings row, creating that row when the
	/// table is empty. On OK it writes all six values back and pushes the balloon flag to each
	/// listed note. A dialog that is already visible is only focused. saveChanges decides whether
	/// the file is written now.
	/// </summary>
	private void ShowSettings(bool saveChanges)
	{
		bool mnotifyIconContextMenuStripEnabled = contextMenuStrip.Enabled;
		try
		{
			Cursor = Cursors.WaitCursor;
			if (mnotifyIconContextMenuStripEnabled)
			{
				this.SetMenusEnabled(false);
			}

			DataRow mdr;
			// GetSetting reads Rows[0], so a row must exist before the dialog's values can be
			// stored.
			if (settingsTable.Rows.Count == 0)
			{
				mdr = settingsTable.NewRow();
				settingsTable.Rows.Add(mdr);
			}
			else
			{
				mdr = settingsTable.Rows[0];
			}
			if (settingsForm == null)
			{
				settingsForm = new CacheOptionsForm();
			}
			if (!settingsForm.Visible)
			{
				settingsForm.SetAutoFade(this.GetSetting(StringTable.Get(-1404625944), true));
				settingsForm.SetBalloonEnabled(this.GetSetting(StringTable.Get(-1404626155), true));
				settingsForm.SetHistoryEnabled(this.GetSetting(StringTable.Get(-1404626122), true));
				settingsForm.SetFilePath(this.GetSetting(StringTable.Get(-1404626131), string.Empty));
				settingsForm.SetBackupEnabled(this.GetSetting(StringTable.Get(-1404626109), true));
				settingsForm.SetFolderPath(this.GetSetting(StringTable.Get(-1404626061), string.Empty));
				if (DialogResult.Cancel == settingsForm.ShowDialog(this))
				{
					// Cancel returns through the finally block, so the menus and the cursor are
					// restored.
					return;
				}
				mdr[StringTable.Get(-1404625944)] = settingsForm.IsAutoFade();
				mdr[StringTable.Get(-1404626155)] = settingsForm.IsBalloonEnabled();
				mdr[StringTable.Get(-1404626122)] = settingsForm.IsHistoryEnabled();
				mdr[StringTable.Get(-1404626131)] = settingsForm.GetFilePath();
				mdr[StringTable.Get(-1404626109)] = settingsForm.IsBackupEnabled();
				mdr[StringTable.Get(-1404626061)] = settingsForm.GetFolderPath();
			}
			else
			{
				settingsForm.Focus();
				return;
			}
			for (int i = 0; i < this.notes.Count; i++)
			{
				DesktopNoteForm mmemo = (DesktopNoteForm)this.notes[i];
				// Only the balloon flag is pushed to open notes. The auto-fade flag reaches a note
				// the next time OpenNote, EditNote or RestoreNotes handles it.
				mmemo.SetBalloonEnabled(settingsForm.IsBalloonEnabled());
			}
			if (saveChanges)
			{
				this.SaveChanges();
			}
		}
		catch (Exception ex)
		{
			AppHelpers.ShowError(this, ex);
		}
		finally
		{
			if (mnotifyIconContextMenuStripEnabled)
			{
				this.SetMenusEnabled(true);
			}
			Cursor = Cursors.Default;
		}
	}

	/// <summary>
	/// Returns the raw cell from the first settings row. When the table is null or empty, the field
	/// is replaced by a copy of the seeded default table, which SaveData then saves like a loaded
	/// one. A column name that is not in the table makes the indexer throw.
	/// </summary>
	private object GetSetting(string columnName)
	{
		bool mmakeNewDataRow = false;
		if (settingsTable == null)
		{
			mmakeNewDataRow = true;
		}
		else if (settingsTable.Rows.Count == 0)
		{
			mmakeNewDataRow = true;
		}
		if (mmakeNewDataRow)
		{
			DataSet mdataSet = SettingsDataFactory.CreateSettingsSchema();
			SettingsDataFactory.SeedDefaultRows(mdataSet);
			settingsTable = mdataSet.Tables[AppStrings.SettingsTableName].Copy();
		}
		DataRow mdr = settingsTable.Rows[0];
		return mdr[columnName];
	}

	/// <summary>
	/// Null and DBNull both give ifNull. Any other value goes through ToString, so a stored empty
	/// string comes back empty and not as ifNull.
	/// </summary>
	private string GetSetting(string columnName, string ifNull)
	{
		string mr = ifNull;
		object mvalue = GetSetting(columnName);
		if ((mvalue != null) && (mvalue != DBNull.Value))
		{
			mr = mvalue.ToString();
		}
		return mr;
	}

	/// <summary>
	/// Empty text gives ifNull, but text that bool.TryParse rejects gives false, because TryParse
	/// sets its out value to false when it fails. So a missing cell with ifNull true gives true,
	/// while a cell holding yes gives false.
	/// </summary>
	private bool GetSetting(string columnName, bool ifNull)
	{
		bool mr = ifNull;
		string mvalue = GetSetting(columnName, string.Empty);
		if (0 < mvalue.Length)
		{
			bool.TryParse(mvalue, out mr);
		}
		return mr;
	}

	/// <summary>
	/// Switching TopMost on and then off lifts each dialog above other windows without leaving it
	/// pinned on top.
	/// </summary>
	private void BringDialogsToFront()
	{
		if (aboutForm != null)
		{
			aboutForm.TopMost = true;
			aboutForm.Focus();
			aboutForm.TopMost = false;
		}
		if (settingsForm != null)
		{
			settingsForm.TopMost = true;
			settingsForm.Focus();
			settingsForm.TopMost = false;
		}
	}

	/// <summary>
	/// Turns the tray menu and each listed note's menu on or off together. Callers read the tray
	/// menu's Enabled state to tell whether a dialog already holds the menus.
	/// </summary>
	private void SetMenusEnabled(bool enabled)
	{
		contextMenuStrip.Enabled = enabled;
		for (int i = 0; i < notes.Count; i++)
		{
			DesktopNoteForm mmemo = (DesktopNoteForm)notes[i];
			// Each note must have a ContextMenuStrip here. A null one throws.
			mmemo.ContextMenuStrip.Enabled = enabled;
		}
	}

	internal void OpenNote(DesktopNoteForm memo)
	{
		this.OpenNote(memo, (DataRow)null);
	}

	internal void OpenNote(DesktopNoteForm memo, DataRow sourceDataRow)
	{
		this.OpenNote(memo, sourceDataRow, false, false, null);
	}

	/// <summary>
	/// With no source row, it asks for a new note through the editor and creates a new window. With
	/// a source row, it fills the given window from that row's texts and style, clears its link
	/// text and centres it. Both paths give the note a new key and the next order value, add its
	/// row before UpdateNoteRow (which needs the row to exist), show and list the note, then save.
	/// </summary>
	internal void OpenNote(DesktopNoteForm memo, DataRow sourceDataRow, bool copyToFormMode, bool newMemoMode, BaseForm parentForm)
	{
		bool mnotifyIconContextMenuStripEnabled = contextMenuStrip.Enabled;
		try
		{
			if (mnotifyIconContextMenuStripEnabled)
			{
				this.SetMenusEnabled(false);
			}

			if (sourceDataRow == null)
			{
				bool mhasStyle = false;
				Hashtable mnoteValues;
				if (!this.ShowNewNoteEditor(out mhasStyle, out mnoteValues, parentForm))
				{
					return;
				}
				string mtext = AppHelpers.GetNextIdentifier(notesTable, StringTable.Get(-1404626793));
				// With true, the value is only computed as the highest order plus one, and the row
				// added below stores it. With existing orders 0 to 4, the new note gets 5.
				decimal msequence = this.GetNextSequence(mtext, true);
				DesktopNoteForm mmemo = new DesktopNoteForm(this);
				mmemo.AddDismissedHandler(new EventHandler(this.note_Dismissed));
				mmemo.SetTag(mtext);
				mmemo.SetBodyText(mnoteValues["creationtime"].ToString());
				mmemo.SetHeadingText(mnoteValues["modifiedtime"].ToString());
				mmemo.SetLinkText(mnoteValues["deadline"].ToString());
				// First centred at the default size. A styled result then moves and resizes it to
				// the preview's values.
				Point mp = AppHelpers.GetCenteredPoint(mmemo.Width, mmemo.Height);
				mmemo.SetSavedLeft(mp.X);
				mmemo.SetSavedTop(mp.Y);
				mmemo.Left = mp.X;
				mmemo.Top = mp.Y;
				if (mhasStyle)
				{
					mmemo.SetColorChoice((ColorTheme)(int)mnoteValues["AutoSave"]);
					mmemo.ForeColor = (Color)mnoteValues["forecolor"];
					mmemo.SetTextAlignment((HorizontalAlignment)mnoteValues["alignment"]);
					mmemo.SetVerticalAlignment((NoteFrame)mnoteValues["borderstyle"]);
					mmemo.SetTextFont((Font)mnoteValues["font"]);
					mmemo.SetSavedLeft((int)mnoteValues["width"]);
					mmemo.Left = mmemo.GetSavedLeft();
					mmemo.SetSavedTop((int)mnoteValues["height"]);
					mmemo.Top = mmemo.GetSavedTop();
					mmemo.Size = (Size)mnoteValues["size"];
				}
				DataRow mdr = notesTable.NewRow();
				mdr[StringTable.Get(-1404626793)] = mtext;
				mdr[StringTable.Get(-1404626787)] = msequence;
				// The row must be added before UpdateNoteRow, which throws when it finds no
				// matching row.
				notesTable.Rows.Add(mdr);
				this.UpdateNoteRow(mtext, mmemo.Left, mmemo.Top, mmemo.Width, mmemo.Height, mmemo.GetColorChoice(), mmemo.ForeColor, mmemo.GetTextFont(), mmemo.GetTextAlignment(), mmemo.GetVerticalAlignment(), mmemo.GetBodyText(), mmemo.GetHeadingText(), mmemo.GetLinkText());
				bool myakinMappou = this.GetSetting(StringTable.Get(-1404625944), true);
				mmemo.SetAutoFade(myakinMappou);
				bool restatedCanAutoCall = this.GetSetting(StringTable.Get(-1404626155), true);
				mmemo.SetBalloonEnabled(restatedCanAutoCall);
				mmemo.Show();
				notes.Add(mmemo);
			}
			else
			{
				DesktopNoteForm mmemo = memo;
				DataRow msourceDataRow = sourceDataRow;
				string mtext = AppHelpers.GetNextIdentifier(notesTable, StringTable.Get(-1404626793));
				decimal msequence = this.GetNextSequence(mtext, true);
				mmemo.AddDismissedHandler(new EventHandler(this.note_Dismissed));
				mmemo.SetTag(mtext);
				mmemo.SetBodyText(msourceDataRow[StringTable.Get(-1404626551)].ToString());
				mmemo.SetHeadingText(msourceDataRow[StringTable.Get(-1404626507)].ToString());
				mmemo.SetLinkText(string.Empty);
				// These are direct unboxing casts, so the cells must hold boxed Int32 values.
				// Otherwise the cast throws and no note is created.
				mmemo.SetColorChoice((ColorTheme)(int)msourceDataRow[StringTable.Get(-1404626724)]);
				mmemo.ForeColor = ColorTranslator.FromOle(Convert.ToInt32(msourceDataRow[StringTable.Get(-1404626740)]));
				mmemo.SetTextAlignment((HorizontalAlignment)msourceDataRow[StringTable.Get(-1404626821)]);
				mmemo.SetVerticalAlignment((NoteFrame)msourceDataRow[StringTable.Get(-1404626543)]);
				string mfontname;
				float mfontsize;
				bool mfontbold;
				bool mfontitalic;
				bool mfontunderline;
				bool mfontstrikeout;
				byte mfontgdicharset;
				Font mfont;
				// A bad font cell keeps the window's current font instead of stopping the copy.
				try
				{
					mfontname = msourceDataRow[StringTable.Get(-1404626692)].ToString();
					mfontsize = Convert.ToSingle(msourceDataRow[StringTable.Get(-1404626705)]);
					mfontbold = Convert.ToBoolean(msourceDataRow[StringTable.Get(-1404626914)]);
					mfontitalic = Convert.ToBoolean(msourceDataRow[StringTable.Get(-1404626935)]);
					mfontunderline = Convert.ToBoolean(msourceDataRow[StringTable.Get(-1404626882)]);
					mfontstrikeout = Convert.ToBoolean(msourceDataRow[StringTable.Get(-1404626862)]);
					mfontgdicharset = Convert.ToByte(msourceDataRow[StringTable.Get(-1404626874)]);
					mfont = AppHelpers.CreateFont(mfontname, mfontsize, mfontbold, mfontitalic, mfontunderline, mfontstrikeout, mfontgdicharset);
					mmemo.SetTextFont(mfont);
				}
				catch
				{
				}
				int mwidth = Convert.ToInt32(msourceDataRow[StringTable.Get(-1404626777)]);
				int mheight = Convert.ToInt32(msourceDataRow[StringTable.Get(-1404626733)]);
				mmemo.Size = new Size(mwidth, mheight);
				Point mp = AppHelpers.GetCenteredPoint(mmemo.Width, mmemo.Height);
				mmemo.SetSavedLeft(mp.X);
				mmemo.SetSavedTop(mp.Y);
				mmemo.Left = mp.X;
				mmemo.Top = mp.Y;
				DataRow mdr = notesTable.NewRow();
				mdr[StringTable.Get(-1404626793)] = mtext;
				mdr[StringTable.Get(-1404626787)] = msequence;
				notesTable.Rows.Add(mdr);
				this.UpdateNoteRow(mtext, mmemo.Left, mmemo.Top, mmemo.Width, mmemo.Height, mmemo.GetColorChoice(), mmemo.ForeColor, mmemo.GetTextFont(), mmemo.GetTextAlignment(), mmemo.GetVerticalAlignment(), mmemo.GetBodyText(), mmemo.GetHeadingText(), mmemo.GetLinkText());
				bool myakinMappou = this.GetSetting(StringTable.Get(-1404625944), true);
				mmemo.SetAutoFade(myakinMappou);
				bool restatedCanAutoCall = this.GetSetting(StringTable.Get(-1404626155), true);
				mmemo.SetBalloonEnabled(restatedCanAutoCall);
				// copyToFormMode and newMemoMode affect only this path. Notes created from the
				// editor ignore them.
				mmemo.SetNoAnimation(copyToFormMode);
				mmemo.SetMenuDisabled(newMemoMode);
				mmemo.Show();
				notes.Add(mmemo);
				if (mnotifyIconContextMenuStripEnabled)
				{
					this.SetMenusEnabled(false);
				}
			}
			// Saving happens only after a note was created. A cancelled editor returns earlier and
			// writes nothing.
			this.SaveChanges();
		}
		finally
		{
			// Menus are turned back on only if this call found them on, so a call made while a
			// dialog holds the menus leaves them off.
			if (mnotifyIconContextMenuStripEnabled)
			{
				this.SetMenusEnabled(true);
			}
		}
	}

	/// <summary>
	/// Copies a row into memo, passing newMemoMode true either way. In copy mode it then opens the
	/// editor on the copied note right away. It returns true whenever no exception escapes.
	/// </summary>
	internal bool OpenNoteFromRow(DesktopNoteForm memo, DataRow sourceDataRow, bool copyToFormMode, BaseForm parentForm)
	{
		if (copyToFormMode)
		{
			this.OpenNote(memo, sourceDataRow, true, true, parentForm);
			this.EditNote(memo, parentForm);
		}
		else
		{
			this.OpenNote(memo, sourceDataRow, false, true, parentForm);
		}
		return true;
	}

	internal void EditNote(DesktopNoteForm memo)
	{
		this.EditNote(memo, null);
	}

	/// <summary>
	/// Opens the editor for an existing note. On OK it applies the texts and, when a preview
	/// existed, the style, position and size, then writes the row and saves. Cancel leaves both the
	/// note and its row unchanged.
	/// </summary>
	internal void EditNote(DesktopNoteForm memo, BaseForm parentForm)
	{
		bool mnotifyIconContextMenuStripEnabled = contextMenuStrip.Enabled;
		try
		{
			if (mnotifyIconContextMenuStripEnabled)
			{
				this.SetMenusEnabled(false);
			}
			memo.GetHeadingText();
			bool mhasStyle = false;
			Hashtable mnoteValues;
			if (!this.ShowNoteEditor(memo, out mhasStyle, out mnoteValues, parentForm))
			{
				return;
			}
			DesktopNoteForm mmemo = memo;
			mmemo.SetBodyText(mnoteValues["creationtime"].ToString());
			mmemo.SetHeadingText(mnoteValues["modifiedtime"].ToString());
			mmemo.SetLinkText(mnoteValues["deadline"].ToString());
			if (mhasStyle)
			{
				mmemo.SetColorChoice((ColorTheme)(int)mnoteValues["AutoSave"]);
				mmemo.SetTextAlignment((HorizontalAlignment)mnoteValues["alignment"]);
				mmemo.SetVerticalAlignment((NoteFrame)mnoteValues["borderstyle"]);
				mmemo.SetTextFont((Font)mnoteValues["font"]);
				mmemo.SetSavedLeft((int)mnoteValues["width"]);
				mmemo.Left = mmemo.GetSavedLeft();
				mmemo.SetSavedTop((int)mnoteValues["height"]);
				mmemo.Top = mmemo.GetSavedTop();
				mmemo.Size = (Size)mnoteValues["size"];
				mmemo.ForeColor = (Color)mnoteValues["forecolor"];
			}
			// Throws when the note's key has no row or several rows. The new values then stay on
			// the window but are not in the table.
			this.UpdateNoteRow(mmemo.GetTag(), mmemo.Left, mmemo.Top, mmemo.Width, mmemo.Height, mmemo.GetColorChoice(), mmemo.ForeColor, mmemo.GetTextFont(), mmemo.GetTextAlignment(), mmemo.GetVerticalAlignment(), mmemo.GetBodyText(), mmemo.GetHeadingText(), mmemo.GetLinkText());
			bool myakinMappou = this.GetSetting(StringTable.Get(-1404625944), true);
			mmemo.SetAutoFade(myakinMappou);
			bool restatedCanAutoCall = this.GetSetting(StringTable.Get(-1404626155), true);
			mmemo.SetBalloonEnabled(restatedCanAutoCall);
			// A hidden note is shown again, and a visible one only repaints.
			if (mmemo.Visible)
			{
				mmemo.Refresh();
			}
			else
			{
				mmemo.Show();
			}
			if (mnotifyIconContextMenuStripEnabled)
			{
				this.SetMenusEnabled(false);
			}
			this.SaveChanges();
		}
		finally
		{
			if (mnotifyIconContextMenuStripEnabled)
			{
				if (mnotifyIconContextMenuStripEnabled)
				{
					this.SetMenusEnabled(true);
				}
			}
		}
	}

	/// <summary>
	/// When the deletion log is on, a log write that fails stops the deletion. The note and its row
	/// are then kept, and false tells the caller to keep the note open.
	/// </summary>
	internal bool DeleteNote(DesktopNoteForm memo)
	{
		bool myakinMappou = this.GetSetting(StringTable.Get(-1404626122), true);
		if (myakinMappou)
		{
			string mtext = memo.GetBodyText();
			string mheadingText = memo.GetHeadingText();
			string mlinkText = memo.GetLinkText();
			// While logging is on, an empty stored path makes AppendHistory return false, so
			// deletion then needs a usable log path.
			string mdirectory = this.GetSetting(StringTable.Get(-1404626131), string.Empty);
			if (!this.AppendHistory(mdirectory, mtext, mheadingText, mlinkText))
			{
				AppHelpers.ShowError(this, "他のプログラムで使用中のため、履歴が保存できませんでした。");
				return false;
			}
		}
		string mtextkey = memo.GetTag();
		string mfilter = string.Format(StringTable.Get(-1404626793) + " LIKE '{0}'", EscapeLikeValue(mtextkey));
		DataRow[] mdra = notesTable.Select(mfilter);
		// Every matching row is removed, though a unique key gives at most one.
		for (int i = mdra.Length - 1; i >= 0; i--)
		{
			DataRow mdr = mdra[i];
			notesTable.Rows.Remove(mdr);
		}
		// This only drops the note from notes and from the table. Closing the window is left to
		// the caller, as deleteAllToolStripMenuItem_Click does.
		notes.Remove(memo);
		this.SaveChanges();
		// Passes the close topic, which ShowHelpPage uses only while its setting is on.
		this.ShowHelpPage(NoteTrayForm.HelpTopic.Close);
		return true;
	}

	/// <summary>
	/// Stores markedText in the column that RestoreNotes passes to SetLinkText, then saves. The
	/// window's own text is not changed here.
	/// </summary>
	internal void SetNoteLabel(DesktopNoteForm memo, string markedText)
	{
		string mtextKey = memo.GetTag();
		string mfilter = string.Format(StringTable.Get(-1404626793) + " LIKE '{0}'", EscapeLikeValue(mtextKey));
		DataRow[] mdra = notesTable.Select(mfilter);
		foreach (DataRow mdr in mdra)
		{
			mdr[StringTable.Get(-1404626524)] = markedText;
		}
		this.SaveChanges();
	}

	/// <summary>
	/// Stores the layer as an int in the column that RestoreNotes reads back through SetMode, then
	/// saves. UpdateNoteRow does not write this column, so this is where it changes.
	/// </summary>
	internal void SetNoteLayer(DesktopNoteForm memo, NoteLayer layer)
	{
		string mtextKey = memo.GetTag();
		string mfilter = string.Format(StringTable.Get(-1404626793) + " LIKE '{0}'", EscapeLikeValue(mtextKey));
		DataRow[] mdra = notesTable.Select(mfilter);
		foreach (DataRow mdr in mdra)
		{
			mdr[StringTable.Get(-1404626477)] = (int)layer;
		}
		this.SaveChanges();
	}

	/// <summary>
	/// Raises this form, then each note in list order, then the open dialogs, so the dialogs end up
	/// above the notes. It also saves, and any error is swallowed.
	/// </summary>
	internal void BringAllToFront()
	{
		try
		{
			this.TopMost = true;
			this.Focus();
			this.TopMost = false;
			for (int i = 0; i < this.notes.Count; i++)
			{
				DesktopNoteForm mmemo = (DesktopNoteForm)this.notes[i];
				mmemo.TopMost = true;
				mmemo.Focus();
				mmemo.TopMost = false;
			}
			this.BringDialogsToFront();
			this.SaveChanges();
		}
		catch
		{
		}
	}

	/// <summary>
	/// Shows the shared about dialog modally, or focuses it when it is already visible, with the
	/// menus turned off meanwhile.
	/// </summary>
	internal void ShowAbout()
	{
		bool mnotifyIconContextMenuStripEnabled = contextMenuStrip.Enabled;
		try
		{
			if (mnotifyIconContextMenuStripEnabled)
			{
				this.SetMenusEnabled(false);
			}
			if (aboutForm == null)
			{
				aboutForm = new AboutForm2();
			}
			if (!aboutForm.Visible)
			{
				aboutForm.ShowDialog(this);
			}
			else
			{
				aboutForm.Focus();
			}
		}
		finally
		{
			if (mnotifyIconContextMenuStripEnabled)
			{
				this.SetMenusEnabled(true);
			}
		}
	}

	/// <summary>
	/// Maps the operation to a file name in the app directory and hands that file to
	/// Audio.SoundHolder.Play if it exists. Nothing happens when the setting is off or the file is
	/// missing.
	/// </summary>
	internal void ShowHelpPage(NoteTrayForm.HelpTopic operation)
	{
		bool mloggerSaveAndUpdateAndClose = this.GetSetting(StringTable.Get(-1404626073), true);
		if (!mloggerSaveAndUpdateAndClose)
		{
			return;
		}
		string mfunctionName = string.Empty;
		string mfileName;
		switch (operation)
		{
			case NoteTrayForm.HelpTopic.Save:
				mfunctionName = "保存";
				break;
			case NoteTrayForm.HelpTopic.Update:
				mfunctionName = "更新";
				break;
			case NoteTrayForm.HelpTopic.Close:
				mfunctionName = "閉じる";
				break;
		}
		// The name is appended with no separator or extension added here. An operation outside the
		// switch leaves the name empty, so the directory path itself is tested and File.Exists
		// returns false.
		mfileName = AppHelpers.GetAppDirectory();
		mfileName += mfunctionName;
		if (File.Exists(mfileName))
		{
			Audio.SoundHolder.Play(mfileName);
		}
	}

	/// <summary>
	/// Disposing components also disposes the tray icon, the context menu and the timer, because
	/// each was created with it.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the tray icon, its context menu and the panel. The constructor then hides the icon
	/// again and wires the admin item, which gets no Click handler here.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(NoteTrayForm));
		this.notifyIcon = new NotifyIcon(this.components);
		this.contextMenuStrip = new ContextMenuStrip(this.components);
		this.newToolStripMenuItem = new ToolStripMenuItem();
		this.toolStripSeparator1 = new ToolStripSeparator();
		this.deleteAllToolStripMenuItem = new ToolStripMenuItem();
		this.exportToolStripMenuItem = new ToolStripMenuItem();
		this.bringToFrontToolStripMenuItem = new ToolStripMenuItem();
		this.toolStripSeparator2 = new ToolStripSeparator();
		this.settingsToolStripMenuItem = new ToolStripMenuItem();
		this.toolStripSeparator3 = new ToolStripSeparator();
		this.helpToolStripMenuItem = new ToolStripMenuItem();
		this.webToolStripMenuItem = new ToolStripMenuItem();
		this.aboutToolStripMenuItem = new ToolStripMenuItem();
		this.toolStripSeparator4 = new ToolStripSeparator();
		this.exitToolStripMenuItem = new ToolStripMenuItem();
		this.timer = new System.Windows.Forms.Timer(this.components);
		this.panel = new Panel();
		this.adminToolStripMenuItem = new ToolStripMenuItem();
		this.toolStripSeparator5 = new ToolStripSeparator();
		this.contextMenuStrip.SuspendLayout();
		this.SuspendLayout();
		// 
		// notifyIcon
		// 
		this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
		this.notifyIcon.Text = "Foosenshi";
		this.notifyIcon.Visible = true;
		// 
		// contextMenuStrip
		// 
		this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
			this.newToolStripMenuItem,
			this.toolStripSeparator1,
			this.deleteAllToolStripMenuItem,
			this.exportToolStripMenuItem,
			this.bringToFrontToolStripMenuItem,
			this.toolStripSeparator2,
			this.adminToolStripMenuItem,
			this.toolStripSeparator3,
			this.settingsToolStripMenuItem,
			this.toolStripSeparator4,
			this.helpToolStripMenuItem,
			this.webToolStripMenuItem,
			this.aboutToolStripMenuItem,
			this.toolStripSeparator5,
			this.exitToolStripMenuItem});
		this.contextMenuStrip.Name = "contextMenuStrip";
		this.contextMenuStrip.Size = new Size(252, 254);
		// 
		// newToolStripMenuItem
		// 
		this.newToolStripMenuItem.Name = "newToolStripMenuItem";
		this.newToolStripMenuItem.Size = new Size(251, 22);
		this.newToolStripMenuItem.Text = "新しいメモ";
		this.newToolStripMenuItem.Click += new EventHandler(this.newToolStripMenuItem_Click);
		// 
		// toolStripSeparator1
		// 
		this.toolStripSeparator1.Name = "toolStripSeparator1";
		this.toolStripSeparator1.Size = new Size(248, 6);
		// 
		// deleteAllToolStripMenuItem
		// 
		this.deleteAllToolStripMenuItem.Name = "deleteAllToolStripMenuItem";
		this.deleteAllToolStripMenuItem.Size = new Size(251, 22);
		this.deleteAllToolStripMenuItem.Text = "すべてのメモを削除";
		this.deleteAllToolStripMenuItem.Click += new EventHandler(this.deleteAllToolStripMenuItem_Click);
		// 
		// exportToolStripMenuItem
		// 
		this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
		this.exportToolStripMenuItem.Size = new Size(251, 22);
		this.exportToolStripMenuItem.Text = "テキストに書き出し";
		this.exportToolStripMenuItem.Click += new EventHandler(this.exportToolStripMenuItem_Click);
		// 
		// bringToFrontToolStripMenuItem
		// 
		this.bringToFrontToolStripMenuItem.Name = "bringToFrontToolStripMenuItem";
		this.bringToFrontToolStripMenuItem.Size = new Size(251, 22);
		this.bringToFrontToolStripMenuItem.Text = "すべてのメモを前面に";
		this.bringToFrontToolStripMenuItem.Click += new EventHandler(this.bringToFrontToolStripMenuItem_Click);
		// 
		// toolStripSeparator2
		// 
		this.toolStripSeparator2.Name = "toolStripSeparator2";
		this.toolStripSeparator2.Size = new Size(248, 6);
		// 
		// settingsToolStripMenuItem
		// 
		this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
		this.settingsToolStripMenuItem.Size = new Size(251, 22);
		this.settingsToolStripMenuItem.Text = "設定";
		this.settingsToolStripMenuItem.Click += new EventHandler(this.settingsToolStripMenuItem_Click);
		// 
		// toolStripSeparator3
		// 
		this.toolStripSeparator3.Name = "toolStripSeparator3";
		this.toolStripSeparator3.Size = new Size(248, 6);
		// 
		// helpToolStripMenuItem
		// 
		this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
		this.helpToolStripMenuItem.Size = new Size(251, 22);
		this.helpToolStripMenuItem.Text = "ヘルプ";
		this.helpToolStripMenuItem.Click += new EventHandler(this.helpToolStripMenuItem_Click);
		// 
		// webToolStripMenuItem
		// 
		this.webToolStripMenuItem.Name = "webToolStripMenuItem";
		this.webToolStripMenuItem.Size = new Size(251, 22);
		this.webToolStripMenuItem.Text = "Webサイト";
		this.webToolStripMenuItem.Click += new EventHandler(this.webToolStripMenuItem_Click);
		// 
		// aboutToolStripMenuItem
		// 
		this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
		this.aboutToolStripMenuItem.Size = new Size(251, 22);
		this.aboutToolStripMenuItem.Text = "バージョン情報";
		this.aboutToolStripMenuItem.Click += new EventHandler(this.aboutToolStripMenuItem_Click);
		// 
		// toolStripSeparator4
		// 
		this.toolStripSeparator4.Name = "toolStripSeparator4";
		this.toolStripSeparator4.Size = new Size(248, 6);
		// 
		// exitToolStripMenuItem
		// 
		this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
		this.exitToolStripMenuItem.Size = new Size(251, 22);
		this.exitToolStripMenuItem.Text = "終了";
		this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
		// 
		// panel
		// 
		this.panel.BackgroundImageLayout = ImageLayout.Stretch;
		this.panel.Dock = DockStyle.Fill;
		this.panel.Location = new Point(0, 0);
		this.panel.Name = "panel";
		this.panel.Size = new Size(125, 0);
		this.panel.TabIndex = 1;
		// 
		// adminToolStripMenuItem
		// 
		this.adminToolStripMenuItem.Name = "adminToolStripMenuItem";
		this.adminToolStripMenuItem.Size = new Size(251, 22);
		this.adminToolStripMenuItem.Text = "管理";
		// 
		// toolStripSeparator5
		// 
		this.toolStripSeparator5.Name = "toolStripSeparator5";
		this.toolStripSeparator5.Size = new Size(248, 6);
		// 
		// NoteTrayForm
		// 
		this.AutoScaleDimensions = new SizeF(6F, 12F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(125, 0);
		this.Controls.Add(this.panel);
		this.HelpProvider.SetHelpNavigator(this, HelpNavigator.TableOfContents);
		this.Icon = (Icon)resources.GetObject("$this.Icon");
		this.Name = "NoteTrayForm";
		this.HelpProvider.SetShowHelp(this, true);
		this.contextMenuStrip.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
