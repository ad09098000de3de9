/*
 * Runs the notes tray end to end with HOME and XDG_CONFIG_HOME pointed at a fresh temporary folder
 * for each test, restored and deleted in Dispose. Start makes a new tray, runs the given steps and
 * always ends with the exit menu item, so a test that calls Start twice checks what the data file
 * carries over a restart. NewNote and Join build step lists, such as creating a note through the
 * editor, and Click waits for a menu item and its strip to be enabled before clicking it.
 * DataFile, ReadData, Notes and Settings read the saved XML data set back for the asserts.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The tray as Program starts it, driven through its menus, with its data folder in a temporary
/// place.
/// </summary>
public class TrayTests : IDisposable
{
	readonly string home;
	/// <summary>
	/// Field initializers run before the constructor body, so these keep the real values that
	/// Dispose restores.
	/// </summary>
	readonly string realHome = Environment.GetEnvironmentVariable("HOME");
	readonly string realConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
	NoteTrayForm tray;

	public TrayTests()
	{
		home = Path.Combine(Path.GetTempPath(), "tray" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(home);
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, "config"));
		Environment.SetEnvironmentVariable("HOME", home);
	}

	public void Dispose()
	{
		// Windows are closed before the folder they may write to is deleted.
		Ui.CloseAll();
		Environment.SetEnvironmentVariable("HOME", realHome);
		Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", realConfig);
		Directory.Delete(home, true);
	}

	string DataFile()
	{
		return (string)Ui.Call(tray, "GetDataFilePath");
	}

	DataSet ReadData()
	{
		DataSet data = new DataSet();
		data.ReadXml(DataFile());
		return data;
	}

	DataTable Notes()
	{
		return ReadData().Tables[AppStrings.NotesTableName];
	}

	static DataRow Settings(DataSet data)
	{
		// The settings live in the first row of the settings table.
		return data.Tables[AppStrings.SettingsTableName].Rows[0];
	}

	DesktopNoteForm Note()
	{
		System.Collections.ArrayList notes = Ui.Field<System.Collections.ArrayList>(tray, "notes");
		Ui.Wait(notes.Count > 0);
		return (DesktopNoteForm)notes[0];
	}

	// Clicks a menu item once it is enabled again (menus are off while a dialog is open).
	static void Click(object owner, string item)
	{
		ToolStripMenuItem menuItem = Ui.Field<ToolStripMenuItem>(owner, item);
		// A null Owner, an item not yet on any strip, counts as enabled.
		Ui.Wait(menuItem.Enabled && (menuItem.Owner == null || menuItem.Owner.Enabled));
		menuItem.PerformClick();
	}

	void Menu(string item)
	{
		Click(tray, item);
	}

	static void NoteMenu(DesktopNoteForm note, string item)
	{
		Click(note, item);
	}

	static T Open<T>() where T : Form
	{
		// Only a visible form of type T counts, so a hidden one left from an earlier step is
		// skipped.
		T form = (T)Ui.Forms().Find(f => f is T && f.Visible);
		Ui.Wait(form != null);
		return form;
	}

	// Starts the tray, runs the steps, then closes it with 終了.
	void Start(params Action[] steps)
	{
		tray = new NoteTrayForm();
		// Exit is appended as the last step, so each run ends through the tray's own exit command.
		Action[] all = new Action[steps.Length + 1];
		steps.CopyTo(all, 0);
		all[steps.Length] = () => Menu("exitToolStripMenuItem");
		Ui.Run(() => tray.Show(), all);
		Ui.CloseAll();
	}

	// 新しいメモ, answered in the editor.
	Action[] NewNote(string title, string body)
	{
		return new Action[]
		{
			() => Menu("newToolStripMenuItem"),
			() => { EditorForm editor = Open<EditorForm>(); editor.SetTitle(title); editor.SetBody(body); },
			() => Ui.Click(Open<EditorForm>(), "OkButton")
		};
	}

	static Action[] Join(params object[] parts)
	{
		System.Collections.Generic.List<Action> steps = new System.Collections.Generic.List<Action>();
		foreach (object part in parts)
		{
			// A part is either a step array, added in place, or a single Action; anything else
			// throws InvalidCastException.
			if (part is Action[]) { steps.AddRange((Action[])part); } else { steps.Add((Action)part); }
		}
		return steps.ToArray();
	}

	[Fact]
	public void FirstStartCreatesTheDataFileAndShowsTheFirstUseBalloon()
	{
		NotifyIcon icon = null;
		Start(() => icon = Ui.Field<NotifyIcon>(tray, "notifyIcon"),
			() => Assert.True(File.Exists(DataFile())));
		Assert.Equal("初めてのお使いの方はネコ本体を開いてね。", icon.BalloonTipText);
		// A first start must write -1000 into the admin table's first row.
		Assert.Equal(-1000, Convert.ToInt32(ReadData().Tables[AppStrings.AdminTableName].Rows[0]["K1404626486"]));
	}

	[Fact]
	public void ANewNoteTakesThePreviewsStyleAndIsSaved()
	{
		Start(Join(
			() => Menu("newToolStripMenuItem"),
			() => { EditorForm editor = Open<EditorForm>(); editor.SetTitle("title"); editor.SetBody("body"); Ui.Click(editor, "m_InfoBtn"); },
			() => NoteMenu(Open<EditorForm>().GetPreviewWindow(), "backPinkMenuItem"),
			() => Ui.Click(Open<EditorForm>(), "OkButton"),
			() => { Assert.True(Note().Visible); Assert.Equal(ColorTheme.Pink, Note().GetColorChoice()); }));
		DataRow row = Notes().Rows[0];
		Assert.Equal("title", row["K1404626551"]);
		Assert.Equal("body", row["K1404626507"]);
		Assert.Equal("5", row["K1404626724"].ToString());
	}

	[Fact]
	public void EditingANoteChangesItAndItsRow()
	{
		Start(Join(NewNote("title", "body"),
			() => NoteMenu(Note(), "editMenuItem"),
			() => { EditorForm editor = Open<EditorForm>(); Assert.Equal("body", editor.GetBody()); editor.SetBody("changed"); },
			() => Ui.Click(Open<EditorForm>(), "OkButton"),
			() => Assert.Equal("changed", Note().GetHeadingText())));
		Assert.Equal("changed", Notes().Rows[0]["K1404626507"]);
	}

	[Fact]
	public void DeletingANoteWritesTheLogAndRemovesItsRow()
	{
		string log = null;
		DesktopNoteForm note = null;
		// The log path is read from the saved settings first; deleting must then append the title
		// and body to it, read back as code page 932 with CRLF breaks.
		Start(Join(NewNote("title", "body"),
			() => { note = Note(); log = Settings(ReadData())["K1404626131"].ToString(); },
			() => NoteMenu(note, "deleteMenuItem"),
			() => { Ui.Answer(DialogResult.OK); },
			() => Assert.False(note.Visible)));
		Assert.Empty(Notes().Rows);
		string text = File.ReadAllText(log, Encoding.GetEncoding(932));
		Assert.Contains("<functionnm>\r\ntitle\r\n<parameter>\r\nbody\r\n", text);
	}

	[Fact]
	public void SettingsAreSavedAndReadBackAtTheNextStart()
	{
		string folder = Path.Combine(home, "backup");
		Start(() => Menu("settingsToolStripMenuItem"),
			() => { CacheOptionsForm form = Open<CacheOptionsForm>(); form.SetAutoFade(false); form.SetFolderPath(folder); },
			() => Ui.Click(Open<CacheOptionsForm>(), "OkButton"));
		// Saved as False, the setting must come back on the second Start together with the backup
		// folder.
		Assert.Equal("False", Settings(ReadData())["K1404625944"].ToString());
		bool autoFade = true;
		string folderRead = null;
		Start(() => Menu("settingsToolStripMenuItem"),
			() => { CacheOptionsForm form = Open<CacheOptionsForm>(); autoFade = form.IsAutoFade(); folderRead = form.GetFolderPath(); },
			() => Ui.Click(Open<CacheOptionsForm>(), "CancelButton"));
		Assert.False(autoFade);
		Assert.Equal(folder, folderRead);
	}

	[Fact]
	public void TheNextStartRestoresTheNotesAndWritesTheBackupText()
	{
		string folder = Path.Combine(home, "backup");
		Start(Join(NewNote("title", "body"),
			() => Menu("settingsToolStripMenuItem"),
			() => Open<CacheOptionsForm>().SetFolderPath(folder),
			() => Ui.Click(Open<CacheOptionsForm>(), "OkButton"),
			() => { Note().Left = 33; Note().Top = 44; }));
		DesktopNoteForm note = null;
		Start(() => note = Note());
		Assert.Equal("body", note.GetHeadingText());
		Assert.Equal(33, note.Left);
		Assert.Equal(44, note.Top);
		string backup = File.ReadAllText(folder + "\\_留日印刷用.txt", Encoding.GetEncoding(932));
		Assert.Contains("作成日:\ttitle\r\n", backup);
		Assert.Contains("期　限:\t\r\n-----", backup);
	}

	[Fact]
	public void TheAdminGameStoresTheLevelItReaches()
	{
		int level = 0;
		Start(() => Menu("adminToolStripMenuItem"),
			() => Ui.Answer(DialogResult.OK),
			() =>
			{
				MainForm game = Open<MainForm>();
				foreach (Control drop in Ui.Field<DoubleBufferedPanel>(game, "UxBoard").Controls)
				{
					Ui.Call(drop, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
				}
				level = game.GetLevel();
				// The admin game starts at -1000, so one round of pops brings it to -999, and the
				// level reached must be written to the admin table.
				Ui.Wait(level == -999);
			},
			() => Open<MainForm>().Close());
		Assert.Equal(level.ToString(), ReadData().Tables[AppStrings.AdminTableName].Rows[0]["K1404626486"].ToString());
	}

	[Fact]
	public void ANoteWhoseDeletionLogCannotBeWrittenStaysOpen()
	{
		string log = Path.Combine(home, "log.txt");
		DesktopNoteForm note = null;
		string[] errors = new string[2];
		Start(Join(NewNote("title", "body"),
			() => Menu("settingsToolStripMenuItem"),
			() => Open<CacheOptionsForm>().SetFilePath(log),
			() => Ui.Click(Open<CacheOptionsForm>(), "OkButton"),
			() => { note = Note(); File.Delete(log); Directory.CreateDirectory(log); },
			() => NoteMenu(note, "deleteMenuItem"),
			() => { Ui.Answer(DialogResult.OK); },
			() => { errors[0] = Ui.Answer(DialogResult.OK); },
			() => Menu("deleteAllToolStripMenuItem"),
			() => { Ui.Answer(DialogResult.OK); },
			() => { errors[1] = Ui.Answer(DialogResult.OK); },
			() => Assert.True(note.Visible && !note.IsDisposed)));
		Assert.Equal("他のプログラムで使用中のため、履歴が保存できませんでした。", errors[0]);
		Assert.Equal(errors[0], errors[1]);
		Assert.Single(Notes().Rows);
	}

	[Fact]
	public void ADataFileThatCannotBeReadStopsTheStartAndIsKept()
	{
		tray = new NoteTrayForm();
		// The damaged file is written before Show, so loading must fail, dispose the tray and
		// leave the file as it was.
		File.WriteAllText(DataFile(), "<damaged");
		// Under Mono, Application.Exit in Load disposes the form that Show is still showing.
		Ui.Run(() => { try { tray.Show(); } catch (ObjectDisposedException) { } }, () => Ui.Answer(DialogResult.OK));
		Ui.CloseAll();
		Assert.True(tray.IsDisposed);
		Assert.Equal("<damaged", File.ReadAllText(DataFile()));
	}

	[Fact]
	public void AnExitWhoseSaveFailsKeepsTheTrayIcon()
	{
		bool iconShown = false;
		// A folder at the data file's path makes the save at exit fail, and the tray and its icon
		// must stay visible; the folder is then removed so the final exit can save.
		Start(() => { File.Delete(DataFile()); Directory.CreateDirectory(DataFile()); },
			() => Menu("exitToolStripMenuItem"),
			() => Ui.Answer(DialogResult.OK),
			() => { iconShown = Ui.Field<NotifyIcon>(tray, "notifyIcon").Visible && tray.Visible; Directory.Delete(DataFile()); });
		Assert.True(iconShown);
		Assert.True(File.Exists(DataFile()));
	}
}
