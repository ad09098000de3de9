/*
 * The main game window. It hosts the board panel UxBoard and menus for a new game, exit,
 * difficulty and volume, and it passes the Z, X and C keys to board actions. Completion notices
 * from the board go through UxNotifyCntChange to the handlers added with AddCompleted, with the
 * form as sender. When the form is first shown, and on New Game, an OK/Cancel box asks for
 * confirmation, and OK clears and restarts the board. UxSetChangeLevel keeps the board difficulty
 * and the menu checkmarks in step, starting at Easy.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

//=============================================================================================
// メイン画面
//=============================================================================================
public sealed class MainForm
	:Form
{
	/// <summary>
	/// Disposed in Dispose when it is not null.
	/// </summary>
	private System.ComponentModel.IContainer UmContainer = null;
	private System.Windows.Forms.MenuStrip UxMenuMain;
	private System.Windows.Forms.ToolStripMenuItem UxMenuGame;
	private System.Windows.Forms.ToolStripMenuItem UxMenuNew;
	private System.Windows.Forms.ToolStripMenuItem UxMenuEnd;
	private System.Windows.Forms.ToolStripMenuItem UxMenuLevel;
	private DoubleBufferedPanel UxBoard;
	private System.Windows.Forms.ToolStripSeparator UxHline;

	private System.Windows.Forms.ToolStripMenuItem UxMenuLvEasy;
	private System.Windows.Forms.ToolStripMenuItem UxMenuLvNormal;
	private System.Windows.Forms.ToolStripMenuItem UxMenuLvDifficult;
	private System.Windows.Forms.ToolStripMenuItem UxMenuLvSuper;
	
	private System.Windows.Forms.ToolStripMenuItem UxMenuVolume;
	private System.Windows.Forms.ToolStripMenuItem UxMenuVolSet;
	
	/// <summary>
	/// Multicast delegate kept by AddCompleted and RemoveCompleted and raised whenever the board
	/// reports completion.
	/// </summary>
	private System.EventHandler UcEvent;			// 終了時イベントハンドラ
	
	/// <summary>
	/// Used both as the window caption and as the confirmation box title. SetTitle updates both.
	/// </summary>
	private string UcTitle;
	/// <summary>
	/// A copy of the level last read from or written to the board.
	/// </summary>
	private int UiLevel;
	/// <summary>
	/// Created on the first volume menu click and then reused, so only one instance ever exists.
	/// </summary>
	private AboutForm3 UsVolume = null;

	//=================================================
	// コンストラクタ
	//=================================================
	public MainForm()
	{
		// Must run first, because the handlers below attach to controls it creates.
		InitializeComponent();

		StartPosition = FormStartPosition.CenterScreen;
		MinimizeBox = false;
		MaximizeBox = false;
		// KeyPreview sends keys to the form before the focused child control, so Z, X and C work
		// even while the board has focus.
		KeyPreview = true;
		
		KeyDown += new KeyEventHandler(UxHandleKeyDown);
		UxMenuNew.Click += new System.EventHandler(UxMenuClickNew);
		UxMenuEnd.Click += new System.EventHandler(UxMenuClickEnd);
		UxMenuLvEasy.Click += new System.EventHandler(UxMenuClickLevelEasy);
		UxMenuLvNormal.Click += new System.EventHandler(UxMenuClickLevelNormal);
		UxMenuLvDifficult.Click += new System.EventHandler(UxMenuClickLevelDifficult);
		UxMenuLvSuper.Click += new System.EventHandler(UxMenuClickLevelSuper);
		UxMenuVolSet.Click += new EventHandler(UxMenuClickVolumeSet);
		
		//--- メニューのレベル難度レベルを初期化 ---//
		
		UxSetChangeLevel( Difficulty.Easy );
		
		//--- ダイアログのタイトル ---//
		
		UcTitle = "録音ボーイ";
		// Replaces the caption that the designer set.
		Text = UcTitle;
		
		//--- イベントハンドラを登録する ---//
		
		UxBoard.AddCompletedHandler( new EventHandler( UxNotifyCntChange ) );
	}

	//=================================================
	// リソースの後始末
	//=================================================
	protected override void Dispose( bool disposing )
	{
		if( disposing == true )
		{
			if( UmContainer != null )
			{
				UmContainer.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region コンポーネント デザイナで生成されたコード
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
		this.UxMenuMain = new System.Windows.Forms.MenuStrip ();
		this.UxMenuGame = new System.Windows.Forms.ToolStripMenuItem ();
		this.UxMenuNew = new System.Windows.Forms.ToolStripMenuItem ();
		this.UxHline = new System.Windows.Forms.ToolStripSeparator ();
		this.UxMenuEnd = new System.Windows.Forms.ToolStripMenuItem ();
		this.UxMenuLevel = new System.Windows.Forms.ToolStripMenuItem ();
		this.UxMenuLvEasy = new System.Windows.Forms.ToolStripMenuItem ();
		this.UxMenuLvNormal = new System.Windows.Forms.ToolStripMenuItem ();
		this.UxMenuLvDifficult = new System.Windows.Forms.ToolStripMenuItem ();
		this.UxMenuLvSuper = new System.Windows.Forms.ToolStripMenuItem ();
		this.UxMenuVolume = new System.Windows.Forms.ToolStripMenuItem ();
		this.UxMenuVolSet = new System.Windows.Forms.ToolStripMenuItem ();
		this.UxBoard = new DoubleBufferedPanel ();
		this.UxMenuMain.SuspendLayout ();
		this.SuspendLayout ();
		// 
		// UxMenuMain
		// 
		this.UxMenuMain.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.UxMenuGame,
			this.UxMenuLevel,
			this.UxMenuVolume});
		this.UxMenuMain.Location = new System.Drawing.Point (0, 0);
		this.UxMenuMain.Name = "UxMenuMain";
		this.UxMenuMain.Size = new System.Drawing.Size (594, 26);
		this.UxMenuMain.TabIndex = 0;
		this.UxMenuMain.Text = "menuStrip1";
		// 
		// UxMenuGame
		// 
		this.UxMenuGame.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.UxMenuNew,
			this.UxHline,
			this.UxMenuEnd});
		this.UxMenuGame.Name = "UxMenuGame";
		this.UxMenuGame.Size = new System.Drawing.Size (75, 22);
		this.UxMenuGame.Text = "ゲーム(&G)";
		// 
		// UxMenuNew
		// 
		this.UxMenuNew.Name = "UxMenuNew";
		this.UxMenuNew.Size = new System.Drawing.Size (167, 22);
		this.UxMenuNew.Text = "新規ゲーム(&N)";
		// 
		// UxHline
		// 
		this.UxHline.Name = "UxHline";
		this.UxHline.Size = new System.Drawing.Size (164, 6);
		// 
		// UxMenuEnd
		// 
		this.UxMenuEnd.Name = "UxMenuEnd";
		this.UxMenuEnd.Size = new System.Drawing.Size (167, 22);
		this.UxMenuEnd.Text = "終了(&X)";
		// 
		// UxMenuLevel
		// 
		this.UxMenuLevel.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
			this.UxMenuLvEasy,
			this.UxMenuLvNormal,
			this.UxMenuLvDifficult,
			this.UxMenuLvSuper});
		this.UxMenuLevel.Name = "UxMenuLevel";
		this.UxMenuLevel.Size = new System.Drawing.Size (62, 22);
		this.UxMenuLevel.Text = "レベル";
		// 
		// UxMenuLvEasy
		// 
		this.UxMenuLvEasy.Name = "UxMenuLvEasy";
		this.UxMenuLvEasy.Size = new System.Drawing.Size (119, 22);
		this.UxMenuLvEasy.Text = "かんたん";
		// 
		// UxMenuLvNormal
		// 
		this.UxMenuLvNormal.Name = "UxMenuLvNormal";
		this.UxMenuLvNormal.Size = new System.Drawing.Size (119, 22);
		this.UxMenuLvNormal.Text = "ふつう";
		// 
		// UxMenuLvDifficult
		// 
		this.UxMenuLvDifficult.Name = "UxMenuLvDifficult";
		this.UxMenuLvDifficult.Size = new System.Drawing.Size (119, 22);
		this.UxMenuLvDifficult.Text = "むずかしい";
		// 
		// UxMenuLvSuper
		// 
		this.UxMenuLvSuper.Name = "UxMenuLvSuper";
		this.UxMenuLvSuper.Size = new System.Drawing.Size (119, 22);
		this.UxMenuLvSuper.Text = "スーパーエキスパート";
		// 
		// UxMenuVolume
		// 
		this.UxMenuVolume.DropDownItems.AddRange (new System.Windows.Forms.ToolStripItem[] {
        this.UxMenuVolSet});
		this.UxMenuVolume.Name = "UxMenuVolume";
		this.UxMenuVolume.Size = new System.Drawing.Size (75, 22);
		this.UxMenuVolume.Text = "ソーンド";
		// 
		// UxMenuVolSet
		// 
		this.UxMenuVolSet.Name = "UxMenuVolSet";
		this.UxMenuVolSet.Size = new System.Drawing.Size (143, 22);
		this.UxMenuVolSet.Text = "音量設定(&V)";
		// 
		// Foosenshi
		// 
		this.UxBoard.BackColor = System.Drawing.Color.FromArgb (((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(255)))));
		this.UxBoard.Location = new System.Drawing.Point (0, 28);
		this.UxBoard.Name = "Foosenshi";
		this.UxBoard.Size = new System.Drawing.Size (594, 438);
		this.UxBoard.TabIndex = 1;
		// 
		// MainForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size (594, 466);
		this.Controls.Add (this.UxBoard);
		this.Controls.Add (this.UxMenuMain);
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
		this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		this.MainMenuStrip = this.UxMenuMain;
		this.Name = "UxMainDlg";
		this.Text = "UxMainDlg";
		this.UxMenuMain.ResumeLayout (false);
		this.UxMenuMain.PerformLayout ();
		this.ResumeLayout (false);
		this.PerformLayout ();
	}
	#endregion

	//=================================================
	// イベントハンドラの制御
	//=================================================
	internal void AddCompleted( EventHandler Vh_UcEvent )
	{
		// Delegate.Combine with a null side returns the other side. Adding the same handler twice
		// makes it run twice.
		UcEvent = (EventHandler)Delegate.Combine( UcEvent, Vh_UcEvent );
	}
	internal void RemoveCompleted( EventHandler Vh_UcEvent )
	{
		// Removes the last occurrence of the handler. Removing a handler that is not there changes
		// nothing. Removing the last one leaves the field null.
		UcEvent = (EventHandler)Delegate.Remove( UcEvent, Vh_UcEvent );
	}

	//=================================================
	// 盤面からの通知を登録先へ伝える
	//=================================================
	private void UxNotifyCntChange( object sender, EventArgs e )
	{
		// The field is null while no handler is registered.
		if( UcEvent != null )
		{
			// The board's sender is replaced by this form, and the EventArgs are passed on
			// unchanged.
			UcEvent( this, e );
		}
	}

	//=================================================
	// テキストのsetter/getter
	//=================================================
	internal string GetTitle()
	{
		return UcTitle;
	}
	internal void SetTitle( string Vu_UcText )
	{
		UcTitle = Vu_UcText;

		Text = UcTitle;
	}
	
	//=================================================
	// レベル取得/設定
	//=================================================
	internal int GetLevel()
	{
		// Reads the board on each call, so UiLevel is refreshed every time.
		UiLevel = UxBoard.GetLevel();
		return UiLevel;
	}
	internal void SetLevel( int Vu_UiLevel )
	{
		UiLevel = Vu_UiLevel;
		UxBoard.SetLevel( UiLevel );
	}

	//=================================================
	// レベルメニューでかんたんを選んだ処理
	//=================================================
	private void UxMenuClickLevelEasy(Object sender, EventArgs e)
	{
		UxSetChangeLevel( Difficulty.Easy );
	}

	//=================================================
	// レベルメニューでふつうを選んだ処理
	//=================================================
	private void UxMenuClickLevelNormal(Object sender, EventArgs e)
	{
		UxSetChangeLevel( Difficulty.Normal);
	}

	//=================================================
	// レベルメニューでむずかしいを選んだ処理
	//=================================================
	private void UxMenuClickLevelDifficult(Object sender, EventArgs e)
	{
		UxSetChangeLevel( Difficulty.Difficult );
	}

	//=================================================
	// レベルメニューでスーパーエキスパートを選んだ処理
	//=================================================
	private void UxMenuClickLevelSuper(Object sender, EventArgs e)
	{
		UxSetChangeLevel( Difficulty.Super );
	}

	//=================================================
	// 音量設定メニューを選んだ場合の処理
	//=================================================
	private void UxMenuClickVolumeSet(Object sender, EventArgs e)
	{
		if( UsVolume == null )
		{
			UsVolume = new AboutForm3();
		}
		// If the window is already open, it is not shown again.
		if( UsVolume.Visible == true ){ return; }
		
		UsVolume.Show( this );
	}

	//=================================================
	// キーボード状態で Ｚキー  Ｘキー   Ｃキー
	//=================================================
	private void UxHandleKeyDown(object sender, KeyEventArgs e)
	{
		// Keys other than Z, X and C are ignored.
		switch( e.KeyCode )
		{
		case Keys.Z:
			UxBoard.CollectItemsAction();
			break;
		case Keys.X:
			UxBoard.ReleaseItemsAction();
			break;
		case Keys.C:
			UxBoard.ShieldItemsAction();
			break;
		}
	}

	//=================================================
	// 表示された時の処理
	//=================================================
	protected override void OnShown(EventArgs e)
	{
		// Base OnShown raises Shown first, so the form is already visible behind the confirmation
		// box.
		base.OnShown( e );
		
		//--- 新規ゲーム確認 ---//
		
		UxConfirmNewGame();
	}
	
	//=================================================
	// 新規ゲームメニューを選んだ処理
	//=================================================
	private void UxMenuClickNew(Object sender, EventArgs e)
	{
		UxConfirmNewGame();
	}

	//=================================================
	// メインメニュでプログラムを終了する場合の処理
	//=================================================
	private void UxMenuClickEnd(Object sender, EventArgs e)
	{
		// The board is cleared before the form closes.
		UxBoard.ClearBoard();
		Close();
	}

	//=================================================
	// 確認のうえ盤面をクリアしてゲームを開始する
	//=================================================
	private void UxConfirmNewGame()
	{
		//--- 確認 ---//
		
		DialogResult UiResult = System.Windows.Forms.MessageBox.Show(
			this,
			"終了しますか",
			UcTitle,
			MessageBoxButtons.OKCancel,
			System.Windows.Forms.MessageBoxIcon.Question );
		
		//--- キャンセルの場合 ---//
		
		if( UiResult == DialogResult.Cancel ){ return; }
		
		//--- 開始 ---//

		UxBoard.ClearBoard();			// 盤面クリア
		// Clearing must come before restarting, so the new game starts from an empty board. Cancel
		// returns earlier and leaves the current game untouched.
		UxBoard.Restart();			// 再開始
		
	}

	//=================================================
	// 難度メニューを変更する場合の処理
	//=================================================
	private void UxSetChangeLevel( Difficulty VC_UcDifficulty )
	{
		// The board is updated first. Then all four checkmarks are cleared and only the matching
		// one is set, so a value outside the four cases leaves none checked.
		UxBoard.SetDifficulty( VC_UcDifficulty );
		
		UxMenuLvEasy.Checked		= false;
		UxMenuLvNormal.Checked		= false;
		UxMenuLvDifficult.Checked	= false;
		UxMenuLvSuper.Checked		= false;
		
		switch( VC_UcDifficulty )
		{
		case Difficulty.Easy:
			UxMenuLvEasy.Checked = true;
			break;
		case Difficulty.Normal:
			UxMenuLvNormal.Checked = true;
			break;
		case Difficulty.Difficult:
			UxMenuLvDifficult.Checked = true;
			break;
		case Difficulty.Super:
			UxMenuLvSuper.Checked = true;
			break;
		}
	}
}
