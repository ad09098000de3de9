/*
 * A dialog that lists strings and lets the user pick one. SetItems fills the list box and selects
 * its first entry. GetSelectedItem reads back the current selection. A left-button double-click
 * runs UxMethodOk, which is the same step the OK button takes. Any error from it is shown to the
 * user instead of being thrown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


//===========================================================================================
// 項目選択ダイアログクラス
//===========================================================================================
public sealed class ItemPickerForm : DialogBaseForm
{
	/// <summary>
	/// Disposed in Dispose when it is not null.
	/// </summary>
	private System.ComponentModel.IContainer UcComponents = null;
	private ListBox UsList;
	/// <summary>
	/// Holds the array last passed to SetItems. GetItems returns this same reference, not a copy.
	/// </summary>
	private string[] UzuList;
	/// <summary>
	/// Caches the text that GetSelectedItem read most recently.
	/// </summary>
	private string UzuSel;

	//=================================================
	// コンストラクタ
	//=================================================
	public ItemPickerForm()
	{
		//--- コンポーネントの初期化 ---//

		InitializeComponent();

		//--- リストボックスの初期化 ---//

		UsList.ItemHeight = 16;
	}

	//=================================================
	// リソースの後始末
	//=================================================
	protected override void Dispose( bool disposing )
	{
		if( true == disposing )
		{
			if( null != UcComponents )
			{
				UcComponents.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region コンポーネント デザイナで生成されたコード
	private System.Windows.Forms.Label UxLbl;
	
	//=================================================
	// コンポーネントの初期化
	//=================================================
	private void InitializeComponent()
	{
		this.UsList = new System.Windows.Forms.ListBox();
		this.UxLbl = new System.Windows.Forms.Label();
		this.SuspendLayout ();
		// 
		// ok
		// 
		this.OkButton.Location = new System.Drawing.Point (406, 230);
		this.OkButton.TabIndex = 4;
		// 
		// cancel
		// 
		this.CancelButton.TabIndex = 3;
		// 
		// divline
		// 
		this.ContentView.Size = new System.Drawing.Size (486, 2);
		this.ContentView.TabIndex = 2;
		// 
		// m_List
		// 
		this.UsList.FormattingEnabled = true;
		this.UsList.HorizontalScrollbar = true;
		this.UsList.ItemHeight = 12;
		this.UsList.Location = new System.Drawing.Point (8, 28);
		this.UsList.Name = "m_List";
		this.UsList.Size = new System.Drawing.Size (476, 184);
		this.UsList.TabIndex = 1;
		this.UsList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.UxHandleListDoubleClick);
		// 
		// selectLabel
		// 
		this.UxLbl.Location = new System.Drawing.Point (8, 8);
		this.UxLbl.Name = "selectLabel";
		this.UxLbl.Size = new System.Drawing.Size (188, 20);
		this.UxLbl.TabIndex = 0;
		this.UxLbl.Text = "記録をロードします";
		this.UxLbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// RecordDlg
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size (494, 266);
		this.Controls.Add (this.UxLbl);
		this.Controls.Add (this.UsList);
		this.Name = "RecordDlg";
		this.Text = "記録";
		this.Controls.SetChildIndex (this.UsList, 0);
		this.Controls.SetChildIndex (this.CancelButton, 0);
		this.Controls.SetChildIndex (this.OkButton, 0);
		this.Controls.SetChildIndex (this.ContentView, 0);
		this.Controls.SetChildIndex (this.UxLbl, 0);
		this.ResumeLayout (false);
	}
	#endregion
	
	//=================================================
	// リストを取得する
	//=================================================
	internal string[] GetItems()
	{
		return UzuList;
	}
	
	//=================================================
	// リストを設定する
	//=================================================
	internal void SetItems( string[] UzuList )
	{
		// Passing null throws at Length in the loop. An empty array clears the list and selects
		// nothing.
		this.UzuList = UzuList;
		this.UsList.Items.Clear();
		for( int UiIndex = 0; UiIndex < this.UzuList.Length; ++UiIndex )
		{
			this.UsList.Items.Add( this.UzuList[ UiIndex ] );
		}
		// The guard is needed because setting SelectedIndex to 0 on an empty ListBox throws
		// ArgumentOutOfRangeException.
		if( 0 < this.UsList.Items.Count )
		{
			this.UsList.SelectedIndex = 0;
		}
	}
	
	//=================================================
	// 選択文字列を取得する
	//=================================================
	internal string GetSelectedItem()
	{
		// ListBox.Text gives the selected item's text, or an empty string when nothing is
		// selected.
		UzuSel = UsList.Text;
		return UzuSel;
	}

	//=================================================
	// リストボックスのダブルクリックイベントハンドリング
	//=================================================
	private void UxHandleListDoubleClick(object sender, MouseEventArgs e)
	{
		// Double-clicks with the right or middle button are ignored.
		if( MouseButtons.Left != e.Button ){ return; }
		
		this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
		try{
			//--- OKボタンを押した時と同じ動きを実行する ---//
			UxMethodOk();
		}
		catch( Exception oe )
		{
			AppHelpers.ShowError( this, oe );
		}
		finally{
			// Runs even when UxMethodOk throws, so the wait cursor never stays on.
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}
	}
}
