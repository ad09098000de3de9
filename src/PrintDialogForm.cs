using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Print preview window that PrintSettingsComponent fills: it lays the text out in pages, shows
/// them with a print button, or prints them to the default printer without being shown.
/// </summary>
internal sealed class PrintDialogForm : PrintPreviewDialog
{
	private readonly System.Drawing.Printing.PrintDocument document;
	private string fileName;
	private Font printFont;
	private string headerText;
	private PrintFlag alignment;
	private string footerText;
	private float headerMargin;
	private string headerLeft;
	private float headerRight;
	private float footerMargin;
	private string footerCenter;
	private float leftMargin;
	private float bottomSpacing;
	private string remainingText;
	private int pageNumber;

	public PrintDialogForm()
	{
		document = new System.Drawing.Printing.PrintDocument();
		document.BeginPrint += new PrintEventHandler( Document_BeginPrint );
		document.PrintPage += new PrintPageEventHandler( Document_PrintPage );
		fileName = string.Empty;
		printFont = Control.DefaultFont;
		headerText = string.Empty;
		footerText = string.Empty;
		headerLeft = string.Empty;
		footerCenter = string.Empty;
		Document = document;
	}

	/// <summary>
	/// A file whose text is printed in place of the header text; empty for none.
	/// </summary>
	internal void SetFileName( string value )
	{
		fileName = value;
	}

	internal void SetPrintFont( Font value )
	{
		printFont = value;
	}

	/// <summary>
	/// How many pages the preview shows side by side at once.
	/// </summary>
	internal void SetPagesPerSheet( int value )
	{
		PrintPreviewControl.Columns = (int)Math.Ceiling( Math.Sqrt( value ) );
		PrintPreviewControl.Rows = (int)Math.Ceiling( (double)value / PrintPreviewControl.Columns );
	}

	/// <summary>
	/// The document's text.
	/// </summary>
	internal void SetHeaderText( string value )
	{
		headerText = value;
	}

	internal void SetPaperKind( PaperKind value )
	{
		foreach( PaperSize size in document.PrinterSettings.PaperSizes )
		{
			if( size.Kind == value )
			{
				document.DefaultPageSettings.PaperSize = size;
				return;
			}
		}
	}

	internal void SetLandscape( bool value )
	{
		document.DefaultPageSettings.Landscape = value;
	}

	internal void SetPageMargins( Margins value )
	{
		document.DefaultPageSettings.Margins = value;
	}

	/// <summary>
	/// Default: the text is left aligned; Center: centred; Full: left aligned in a frame.
	/// </summary>
	internal void SetAlignment( PrintFlag value )
	{
		alignment = value;
	}

	/// <summary>
	/// Stands before the page number at the foot of each page.
	/// </summary>
	internal void SetFooterText( string value )
	{
		footerText = value;
	}

	/// <summary>
	/// The distance from the top margin to the text, below the page heading.
	/// </summary>
	internal void SetHeaderMargin( float value )
	{
		headerMargin = value;
	}

	/// <summary>
	/// The heading of each page.
	/// </summary>
	internal void SetHeaderLeft( string value )
	{
		headerLeft = value;
	}

	/// <summary>
	/// The distance from the right margin to the end of the heading.
	/// </summary>
	internal void SetHeaderRight( float value )
	{
		headerRight = value;
	}

	/// <summary>
	/// The height of the foot, above the bottom margin.
	/// </summary>
	internal void SetFooterMargin( float value )
	{
		footerMargin = value;
	}

	/// <summary>
	/// The text in the middle of the foot.
	/// </summary>
	internal void SetFooterCenter( string value )
	{
		footerCenter = value;
	}

	/// <summary>
	/// The indent of the heading and the text from the left margin.
	/// </summary>
	internal void SetLeftMargin( float value )
	{
		leftMargin = value;
	}

	/// <summary>
	/// The gap between the text and the foot.
	/// </summary>
	internal void SetBottomSpacing( float value )
	{
		bottomSpacing = value;
	}

	/// <summary>
	/// Prints every page to the default printer.
	/// </summary>
	internal void PrintDocument()
	{
		document.Print();
	}

	private void Document_BeginPrint( object sender, PrintEventArgs e )
	{
		remainingText = headerText;
		if( !string.IsNullOrEmpty( fileName ) )
		{
			remainingText = File.ReadAllText( fileName, System.Text.Encoding.GetEncoding( 932 ) );
		}
		pageNumber = 0;
	}

	private void Document_PrintPage( object sender, PrintPageEventArgs e )
	{
		Graphics graphics = e.Graphics;
		RectangleF bounds = e.MarginBounds;
		float lineHeight = printFont.GetHeight( 100 );
		pageNumber++;

		StringFormat format = new StringFormat();
		format.Trimming = StringTrimming.EllipsisCharacter;
		format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
		graphics.DrawString( headerLeft, printFont, Brushes.Black, new RectangleF( bounds.Left + leftMargin, bounds.Top, bounds.Width - leftMargin - headerRight, lineHeight ), format );

		RectangleF body = RectangleF.FromLTRB( bounds.Left + leftMargin, bounds.Top + lineHeight + headerMargin, bounds.Right, bounds.Bottom - lineHeight - footerMargin - bottomSpacing );
		StringFormat bodyFormat = new StringFormat();
		bodyFormat.Trimming = StringTrimming.Word;
		bodyFormat.Alignment = alignment == PrintFlag.Center ? StringAlignment.Center : StringAlignment.Near;
		SizeF bodyLines = new SizeF( body.Width, (float)Math.Floor( body.Height / lineHeight ) * lineHeight );
		int charactersFitted;
		int linesFilled;
		graphics.MeasureString( remainingText, printFont, bodyLines, bodyFormat, out charactersFitted, out linesFilled );
		graphics.DrawString( remainingText.Substring( 0, charactersFitted ), printFont, Brushes.Black, new RectangleF( body.Location, bodyLines ), bodyFormat );
		if( alignment == PrintFlag.Full )
		{
			graphics.DrawRectangle( Pens.Black, body.Left, body.Top, body.Width, body.Height );
		}
		remainingText = remainingText.Substring( charactersFitted );

		RectangleF foot = new RectangleF( bounds.Left, bounds.Bottom - lineHeight - footerMargin, bounds.Width, lineHeight );
		format.Alignment = StringAlignment.Center;
		graphics.DrawString( footerCenter, printFont, Brushes.Black, foot, format );
		format.Alignment = StringAlignment.Far;
		graphics.DrawString( footerText + " " + pageNumber, printFont, Brushes.Black, foot, format );

		e.HasMorePages = remainingText.Length > 0 && charactersFitted > 0;
	}
}
