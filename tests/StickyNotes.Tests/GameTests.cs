/*
 * Drives the drop game window: OpenGame sets up a MainForm at a given level and counts its
 * completion callbacks in the completed field, Board and Drops read the drops off the board panel,
 * and Pop clicks one drop through OnMouseDown. Each test shows the window and acts once drops are
 * on the board. xUnit builds a new GameTests object for every test, so completed starts at zero
 * each time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

public class GameTests
{
	int completed;

	MainForm OpenGame(int level)
	{
		MainForm form = new MainForm();
		form.SetTitle(AppStrings.AppName);
		form.SetLevel(level);
		form.AddCompleted(delegate { completed++; });
		return form;
	}

	static DoubleBufferedPanel Board(MainForm form)
	{
		return Ui.Field<DoubleBufferedPanel>(form, "UxBoard");
	}

	static List<Drop> Drops(MainForm form)
	{
		List<Drop> drops = new List<Drop>();
		foreach (Control control in Board(form).Controls)
		{
			// Each control on the board is cast to Drop, so the board must hold nothing else.
			drops.Add((Drop)control);
		}
		return drops;
	}

	static void Pop(Drop drop)
	{
		// A single left click at (5, 5) counts as popping the drop.
		Ui.Call(drop, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
	}

	[Fact]
	public void ANewGamePutsDropsOnTheBoard()
	{
		MainForm form = OpenGame(0);
		Ui.Run(() => form.Show(),
			() => Ui.Answer(DialogResult.OK),
			() => Ui.Wait(Drops(form).Count > 0),
			() => form.Close());
	}

	[Fact]
	public void PoppingEveryDropOfARoundRaisesTheLevelAndTellsTheTray()
	{
		MainForm form = OpenGame(0);
		Ui.Run(() => form.Show(),
			() => Ui.Answer(DialogResult.OK),
			() => { Drops(form).ForEach(Pop); Ui.Wait(completed == 1); },
			() => form.Close());
		Assert.Equal(1, form.GetLevel());
	}

	[Fact]
	public void AMissedDropLeavesTheLevel()
	{
		MainForm form = OpenGame(-1000);
		int removed = 0;
		Board(form).ControlRemoved += delegate { removed++; };
		Ui.Run(() => form.Show(),
			() => Ui.Answer(DialogResult.OK),
			() => { Drop first = Drops(form).Find(d => true); Ui.Wait(first != null); first.Top = -first.Height + 1; },
			() => { Drops(form).FindAll(d => d.Top > 0).ForEach(Pop); Ui.Wait(removed == 10); },
			() => Ui.Wait(Drops(form).Count > 0),
			() => form.Close());
		Assert.Equal(0, completed);
		// The missed drop must leave the starting level of -1000 unchanged.
		Assert.Equal(-1000, form.GetLevel());
	}

	[Fact]
	public void EachLevelItemChecksItselfAndSetsTheDropsStep()
	{
		MainForm form = OpenGame(0);
		ToolStripMenuItem super = Ui.Field<ToolStripMenuItem>(form, "UxMenuLvSuper");
		ToolStripMenuItem easy = Ui.Field<ToolStripMenuItem>(form, "UxMenuLvEasy");
		Assert.True(easy.Checked);
		super.PerformClick();
		Assert.True(super.Checked);
		Assert.False(easy.Checked);
		int step = 0;
		Ui.Run(() => form.Show(),
			() => Ui.Answer(DialogResult.OK),
			() => { Ui.Wait(Drops(form).Count > 0); step = Drops(form)[0].GetStep(); },
			() => form.Close());
		// The super level must give new drops a step of 12.
		Assert.Equal(12, step);
	}

	[Fact]
	public void ZXAndCChangeTheLiveDrops()
	{
		MainForm form = OpenGame(0);
		Drop drop = null;
		// Z, X and C go to the window's OnKeyDown and must change a drop already on the board: Z
		// sets its width to 69, X its move interval to 1000 ms, and C stops the move timer while
		// starting the delay timer.
		Ui.Run(() => form.Show(),
			() => Ui.Answer(DialogResult.OK),
			() => { Ui.Wait(Drops(form).Count > 0); drop = Drops(form)[0]; },
			() => Ui.Call(form, "OnKeyDown", new KeyEventArgs(Keys.Z)),
			() => Assert.Equal(69, drop.Width),
			() => Ui.Call(form, "OnKeyDown", new KeyEventArgs(Keys.X)),
			() => Assert.Equal(1000, Ui.Field<Timer>(drop, "moveTimer").Interval),
			() => Ui.Call(form, "OnKeyDown", new KeyEventArgs(Keys.C)),
			() => Assert.True(Ui.Field<Timer>(drop, "delayTimer").Enabled && !Ui.Field<Timer>(drop, "moveTimer").Enabled),
			() => form.Close());
	}

	[Fact]
	public void GameEndEmptiesTheBoardAndCloses()
	{
		MainForm form = OpenGame(0);
		Ui.Run(() => form.Show(),
			() => Ui.Answer(DialogResult.OK),
			() => Ui.Wait(Drops(form).Count > 0),
			() => Ui.Field<ToolStripMenuItem>(form, "UxMenuEnd").PerformClick());
		Assert.Empty(Drops(form));
		// Ending the game must remove every drop and hide the window.
		Assert.False(form.Visible);
	}

	[Fact]
	public void VolumeSettingOpensItsWindowOnce()
	{
		MainForm form = OpenGame(0);
		ToolStripMenuItem volume = Ui.Field<ToolStripMenuItem>(form, "UxMenuVolSet");
		int windows = 0;
		Ui.Run(() => form.Show(),
			() => Ui.Answer(DialogResult.Cancel),
			() => volume.PerformClick(),
			() => volume.PerformClick(),
			() => windows = Ui.Forms().FindAll(f => f is AboutForm3).Count,
			() => Ui.CloseAll());
		// Two clicks on the volume item must leave only one AboutForm3 open.
		Assert.Equal(1, windows);
	}
}
