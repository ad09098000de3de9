/*
 * Text box that shows the current page, a table separator and the total, but lets the user edit
 * only the current page. On entry it saves the full text in Tag and keeps only the part before the
 * first '/'. On validation it clamps the typed digits to the range 1..totalPages, or restores Tag
 * when the input is empty or contains a non-digit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// ページ番号入力用テキストボックス.
/// </summary>
internal sealed class PageNumberTextBox : TextBox {
	private System.ComponentModel.IContainer components;

	private int currentPage;

	private int totalPages;

	public PageNumberTextBox()
	:
	base()
	{
		InitializeComponent();

		TextAlign = HorizontalAlignment.Center;

		ImeMode = ImeMode.Disable;

		currentPage = 1;
		totalPages = 0;

		UpdatePageText();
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
		SuspendLayout();

		Validating		+= new CancelEventHandler( OnValidatingPage );
		Enter			+= new EventHandler( OnEnterPage );

		ResumeLayout( false );
	}

	public int GetCurrentPage()
	{
		return currentPage;
	}

	/// <summary>
	/// Negative values become 1, and values above totalPages become totalPages; for example, total
	/// 5 and value 9 give 5. A value of 0 passes both checks unchanged, and with totalPages at 0
	/// every positive value becomes 0.
	/// </summary>
	public void SetCurrentPage( int value )
	{
		int page = value;
		if( page < 0 )
		{
			page = 1;
		}

		if( totalPages < page )
		{
			page = totalPages;
		}
		currentPage = page;

		UpdatePageText();
	}

	public int GetTotalPages()
	{
		return totalPages;
	}

	/// <summary>
	/// currentPage is not re-clamped here, so it can exceed a lowered total until it is set again.
	/// </summary>
	public void SetTotalPages( int value )
	{
		totalPages = value;

		UpdatePageText();
	}

	protected override void OnPaint( PaintEventArgs e )
	{
		base.OnPaint( e );
	}

	private void OnEnterPage( object sender, EventArgs e )
	{
		Tag = Text;

		string	text = Text;
		string	page = text.Split(new char[] { '/' }
		)[0].Trim();

		Text = page;
		// Typing is limited to as many digits as the total has; for example, 120 pages allow 3
		// digits.
		MaxLength = totalPages.ToString().Length;
	}

	private void OnValidatingPage( object sender, CancelEventArgs e )
	{
		MaxLength = AppStrings.MaxShortValue;

		string	text;
		text = Text.Trim();

		bool allDigits;
		allDigits = true;
		foreach( char ch in text.ToCharArray() )
		{
			if( ( ch < '0' ) || ( '9' < ch ) )
			{
				allDigits = false;
				break;
			}
		}

		if(!allDigits )
		{
			Text = Tag.ToString();
			return;
		}

		if( text.Equals( string.Empty ) )
		{
			Text = Tag.ToString();
			return;
		}

		int page = System.Convert.ToInt32( text );

		if( page < 1 )
		{
			page = 1;
		}

		if( totalPages < page )
		{
			page = totalPages;
		}
		currentPage = page;

		UpdatePageText();
	}

	private void UpdatePageText()
	{
		Text = currentPage.ToString() + StringTable.amo(-1404617492) + totalPages.ToString();
	}
}
