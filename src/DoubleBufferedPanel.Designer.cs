using System;
using System.Collections.Generic;
using System.Windows.Forms;

/// <summary>
/// The game board: each round rises a fixed number of drops from the bottom; popping them all
/// raises the level by one.
/// </summary>
public sealed partial class DoubleBufferedPanel
{
	private const int DropsPerRound = 10;
	private System.Windows.Forms.Timer spawnTimer;
	private EventHandler completed;
	private int level;
	private int spawned;
	private int missed;

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		spawnTimer = new System.Windows.Forms.Timer( components );
		SuspendLayout();
		spawnTimer.Interval = 500;
		spawnTimer.Tick += new EventHandler( SpawnTimer_Tick );
		ResumeLayout( false );
	}

	internal void AddCompletedHandler( EventHandler value )
	{
		completed = (EventHandler)Delegate.Combine( completed, value );
	}

	internal int GetLevel()
	{
		return level;
	}

	internal void SetLevel( int value )
	{
		level = value;
	}

	/// <summary>
	/// The difficulty of the drops that are added from now on.
	/// </summary>
	internal void SetDifficulty( Difficulty value )
	{
		difficulty = value;
	}

	/// <summary>
	/// Stops adding drops and removes every drop from the board.
	/// </summary>
	internal void ClearBoard()
	{
		spawnTimer.Stop();
		foreach( Drop drop in GetDrops() )
		{
			Controls.Remove( drop );
			drop.Dispose();
		}
	}

	/// <summary>
	/// Starts a round at the current level.
	/// </summary>
	internal void Restart()
	{
		spawned = 0;
		missed = 0;
		spawnTimer.Start();
	}

	// Z: every live drop grows.
	internal void CollectItemsAction()
	{
		foreach( Drop drop in GetDrops() )
		{
			drop.ResizeAndAlignRight();
		}
	}

	// X: every live drop slows down.
	internal void ReleaseItemsAction()
	{
		foreach( Drop drop in GetDrops() )
		{
			drop.SetSlowInterval();
		}
	}

	// C: every live drop pauses.
	internal void ShieldItemsAction()
	{
		foreach( Drop drop in GetDrops() )
		{
			drop.StartDelay();
		}
	}

	private List<Drop> GetDrops()
	{
		List<Drop> drops = new List<Drop>();
		foreach( Control control in Controls )
		{
			if( control is Drop )
			{
				drops.Add( (Drop)control );
			}
		}
		return drops;
	}

	private void SpawnTimer_Tick( object sender, EventArgs e )
	{
		if( spawned >= DropsPerRound )
		{
			spawnTimer.Stop();
			return;
		}
		Drop drop = new Drop();
		drop.SetStatus( (ItemKind)RandomHelper.NextRandom( Enum.GetValues( typeof( ItemKind ) ).Length ) );
		// The rise per move grows with the difficulty.
		drop.SetStep( drop.GetStep() * ( (int)difficulty + 1 ) );
		drop.Left = RandomHelper.NextRandom( Math.Max( 1, Width - drop.Width ) );
		drop.Top = Height;
		drop.AddPressed( new EventHandler( Drop_Pressed ) );
		drop.AddFinished( new EventHandler( Drop_Finished ) );
		Controls.Add( drop );
		spawned++;
		drop.StartAnimation();
	}

	private void Drop_Pressed( object sender, EventArgs e )
	{
		RemoveDrop( (Drop)sender );
	}

	private void Drop_Finished( object sender, EventArgs e )
	{
		missed++;
		RemoveDrop( (Drop)sender );
	}

	/// <summary>
	/// When the round's last drop is gone, a round with no miss raises the level and tells the
	/// completed handlers; either way the next round starts.
	/// </summary>
	private void RemoveDrop( Drop drop )
	{
		Controls.Remove( drop );
		drop.Dispose();
		if( spawned < DropsPerRound || GetDrops().Count > 0 )
		{
			return;
		}
		if( missed == 0 )
		{
			level++;
			if( completed != null )
			{
				completed( this, EventArgs.Empty );
			}
		}
		Restart();
	}
}
