/*
 * Rich text box that renders a range of its own characters onto a printer page. PrintPage converts
 * the print event's margin and page bounds to twips. It packs them with the range and the page's
 * device context into a native structure and sends that structure to the control. It returns the
 * control's reply, which a caller feeds back as the next start to print page by page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

/// <summary>
/// 印刷可能なリッチテキストボックス.
/// </summary>
internal sealed class PrintableRichTextBox : RichTextBox {
	private System.ComponentModel.IContainer components;

	internal PrintableRichTextBox()
	:
	base()
	{
		InitializeComponent();

		DetectUrls = false;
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
		components = new Container();
	}

	/// <summary>指定範囲の文字をページに描画する.</summary>
	/// <param name="startChar">開始文字位置.</param>
	/// <param name="endChar">終了文字位置.</param>
	/// <param name="e">印刷イベント情報.</param>
	/// <returns>次に描画する文字位置.</returns>
	internal int PrintPage( int startChar , int endChar , PrintPageEventArgs e )
	{
		CharRange charRange;
		charRange.StartChar = startChar;
		charRange.EndChar = endChar;

		PageRect printRect;
		// MarginBounds and PageBounds are in hundredths of an inch, and the native call expects
		// twips (1440 per inch), hence the factor 14.4; a top margin of 100 becomes 1440.
		printRect.Top = System.Convert.ToInt32( e.MarginBounds.Top * 14.4 );
		printRect.Bottom = System.Convert.ToInt32( e.MarginBounds.Bottom * 14.4 );
		printRect.Left = System.Convert.ToInt32( e.MarginBounds.Left * 14.4 );
		printRect.Right = System.Convert.ToInt32( e.MarginBounds.Right * 14.4 );

		PageRect pageRect;
		pageRect.Top = System.Convert.ToInt32( e.PageBounds.Top * 14.4 );
		pageRect.Bottom = System.Convert.ToInt32( e.PageBounds.Bottom * 14.4 );
		pageRect.Left = System.Convert.ToInt32( e.PageBounds.Left * 14.4 );
		pageRect.Right = System.Convert.ToInt32( e.PageBounds.Right * 14.4 );

		// The same printer handle serves as both render and measuring device. It is released only
		// after the message returns, because the Graphics object cannot be used while the handle
		// is held.
		System.IntPtr hdc = e.Graphics.GetHdc();

		FormatRange formatRange;
		formatRange.CharRange = charRange;
		formatRange.Hdc = hdc;
		formatRange.HdcTarget = hdc;
		formatRange.PrintRect = printRect;
		formatRange.PageRect = pageRect;

		// A nonzero wParam tells the control to draw the text, not only measure it.
		System.IntPtr wParam = new System.IntPtr( 1 );
		// The message takes a pointer, so the structure is copied into unmanaged memory sized by
		// Marshal.SizeOf. That memory is freed right after the synchronous send.
		System.IntPtr lParam = System.Runtime.InteropServices.Marshal.AllocCoTaskMem( System.Runtime.InteropServices.Marshal.SizeOf( formatRange ) );
		System.Runtime.InteropServices.Marshal.StructureToPtr( formatRange, lParam, false );

		// EM_FORMATRANGE
		System.IntPtr result = SendMessage( Handle, 1081, wParam, lParam );

		System.Runtime.InteropServices.Marshal.FreeCoTaskMem( lParam );
		e.Graphics.ReleaseHdc( hdc );

		return result.ToInt32();
	}

	[System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint="SendMessage", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
	internal static extern System.IntPtr SendMessage(
		System.IntPtr hWnd,
		int msg,
		System.IntPtr wParam,
		System.IntPtr lParam
	);

	private struct CharRange {
		internal int StartChar;

		internal int EndChar;
	}

	/// <summary>
	/// Field order must match the native layout the message reads: device contexts, print
	/// rectangle, page rectangle, then range. The default sequential layout of these structs keeps
	/// that order.
	/// </summary>
	private struct FormatRange {
		internal System.IntPtr Hdc;

		internal System.IntPtr HdcTarget;

		internal PageRect PrintRect;

		internal PageRect PageRect;

		internal CharRange CharRange;
	}

	private struct PageRect {
		internal int Left;

		internal int Top;

		internal int Right;

		internal int Bottom;
	}
}
