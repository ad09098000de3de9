/*
 * Holds print and preview settings with defaults set in the constructor, and passes them to a
 * PrintDialogForm either to show it modally or to print directly. Each setting is a private field
 * with a Get/Set method pair, and only SetPagesPerSheet checks its input. ShowSettingsDialog and
 * PrintDocument each build a new dialog, copy the current field values into it, run it and dispose
 * it, so setter changes take effect on the next call and nothing is read back from the dialog. A
 * File source sends the file name, any other source sends the pages-per-sheet count and header
 * text, and both send the font.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

/// <summary>
/// 属性変数の提供
/// </summary>
internal sealed class PrintSettingsComponent : Component
{
    private string _headerText;
    private Size _previewSize;
    private Font _printFont;
    private string _fileName;
    /// <summary>
    /// Chooses which settings the dialog receives: PrintSource.File sends the file name, and every
    /// other value sends the pages-per-sheet count and header text.
    /// </summary>
    private PrintSource _source;
    private int _pagesPerSheet;
    private PrintFlag _alignment;
    private string _footerText;
    private float _headerMargin;
    private string _headerLeft;
    private float _headerRight;
    private float _footerMargin;
    private string _footerCenter;
    private float _leftMargin;
    private float _bottomSpacing;
    private System.Drawing.Printing.PaperKind _paperKind;
    private bool _isLandscape;
    private System.Drawing.Printing.Margins _pageMargins;
    /// <summary>
    /// Container created by InitializeComponent and released in Dispose(bool).
    /// </summary>
    private System.ComponentModel.IContainer _components;

    #region 実行プロパティ値の初期化

    /// <summary>
    /// 初期化
    /// </summary>
    /// <remarks></remarks>
    internal PrintSettingsComponent()
    {
        this._headerText = System.String.Empty;// "";
        this._previewSize = new System.Drawing.Size(800, 600);
        // The font family name comes from the string table, and the size is 9 in the Font
        // constructor's default unit of points.
        this._printFont = new System.Drawing.Font(StringTable.get(-1404632344), 9);
        this._fileName = System.String.Empty;// "";
        this._source = PrintSource.Video;
        // The default of 4 is inside the 2 to 16 range that SetPagesPerSheet enforces; the
        // constructor assigns the field directly, so it bypasses that check.
        this._pagesPerSheet = 4;
        this._alignment = PrintFlag.Full;
        this._footerText = System.String.Empty;// "";
        this._headerMargin = 30;
        this._headerLeft = System.String.Empty;// "";
        this._headerRight = 30;
        this._footerMargin = 30;
        this._footerCenter = System.String.Empty;// "";
        this._leftMargin = 30;
        this._bottomSpacing = 30f;
        this._paperKind = System.Drawing.Printing.PaperKind.A4;
        this._isLandscape = false;
        // Margins takes left, right, top and bottom in hundredths of an inch, so the default is
        // one inch on every side.
        this._pageMargins = new System.Drawing.Printing.Margins(100, 100, 100, 100);

        // Runs after every field has its default, so the container is the last thing set up.
        this.InitializeComponent();
    }

    #endregion

    #region 実行プロパティ値の取得

    /// <summary>
    /// ヘッダ情報のタイトル部
    /// </summary>
    /// <returns></returns>
    internal string GetHeaderText()
    {
        return this._headerText;
    }

    /// <summary>
    /// ヘッダ情報のタイトル部
    /// </summary>
    internal void SetHeaderText(string value)
    {
        this._headerText = value;
    }

    /// <summary>
    /// 印刷ページサイズ
    /// </summary>
    internal System.Drawing.Size GetPreviewSize()
    {
        return this._previewSize;
    }

    /// <summary>
    /// 印刷ページサイズ
    /// </summary>
    internal void SetPreviewSize(System.Drawing.Size value)
    {
        this._previewSize = value;
    }

    /// <summary>
    /// ヘッダフォント
    /// </summary>
    internal System.Drawing.Font GetPrintFont()
    {
        return this._printFont;
    }

    /// <summary>
    /// ヘッダフォント
    /// </summary>
    internal void SetPrintFont(System.Drawing.Font value)
    {
        this._printFont = value;
    }

    /// <summary>
    /// ファイル名
    /// </summary>
    internal string GetFileName()
    {
        return this._fileName;
    }

    /// <summary>
    /// ファイル名
    /// </summary>
    internal void SetFileName(string value)
    {
        this._fileName = value;
    }

    /// <summary>
    /// 印刷元
    /// </summary>
    internal PrintSource GetSource()
    {
        return this._source;
    }

    /// <summary>
    /// 印刷元
    /// </summary>
    internal void SetSource(PrintSource value)
    {
        this._source = value;
    }

    /// <summary>
    /// 1印刷ページを枠線で囲む行数
    /// </summary>
    internal int GetPagesPerSheet()
    {
        return this._pagesPerSheet;
    }

    /// <summary>
    /// 1印刷ページを枠線で囲む行数
    /// </summary>
    internal void SetPagesPerSheet(int value)
    {
        // Accepts 2 through 16 inclusive: 16 is stored, while 1 or 17 throws and leaves the
        // previous value in place.
        if (value < 2 || 16 < value)
        {
            // The message comes from a string table entry, with the rejected value as the format
            // argument.
            string message = String.Format(StringTable.get(-1404614702), value);
            throw new System.ArgumentException(message);
        }
        this._pagesPerSheet = value;
    }

    /// <summary>
    /// 枠線の表示形態
    /// </summary>
    internal PrintFlag GetAlignment()
    {
        return this._alignment;
    }

    /// <summary>
    /// 枠線の表示形態
    /// </summary>
    internal void SetAlignment(PrintFlag value)
    {
        this._alignment = value;
    }

    /// <summary>
    /// フッタ文字列
    /// </summary>
    internal string GetFooterText()
    {
        return this._footerText;
    }

    /// <summary>
    /// フッタ文字列
    /// </summary>
    internal void SetFooterText(string value)
    {
        this._footerText = value;
    }

    /// <summary>
    /// ヘッダ余白
    /// </summary>
    internal float GetHeaderMargin()
    {
        return this._headerMargin;
    }

    /// <summary>
    /// ヘッダ余白
    /// </summary>
    internal void SetHeaderMargin(float value)
    {
        this._headerMargin = value;
    }

    /// <summary>
    /// ヘッダ左側文字列
    /// </summary>
    internal string GetHeaderLeft()
    {
        return this._headerLeft;
    }

    /// <summary>
    /// ヘッダ左側文字列
    /// </summary>
    internal void SetHeaderLeft(string value)
    {
        this._headerLeft = value;
    }

    /// <summary>
    /// ヘッダ右側位置
    /// </summary>
    internal float GetHeaderRight()
    {
        return this._headerRight;
    }

    /// <summary>
    /// ヘッダ右側位置
    /// </summary>
    internal void SetHeaderRight(float value)
    {
        this._headerRight = value;
    }

    /// <summary>
    /// フッタ余白
    /// </summary>
    internal float GetFooterMargin()
    {
        return this._footerMargin;
    }

    /// <summary>
    /// フッタ余白
    /// </summary>
    internal void SetFooterMargin(float value)
    {
        this._footerMargin = value;
    }

    /// <summary>
    /// フッタ中央文字列
    /// </summary>
    internal string GetFooterCenter()
    {
        return this._footerCenter;
    }

    /// <summary>
    /// フッタ中央文字列
    /// </summary>
    internal void SetFooterCenter(string value)
    {
        this._footerCenter = value;
    }

    /// <summary>
    /// 余白 左余白
    /// </summary>
    internal float GetLeftMargin()
    {
        return this._leftMargin;
    }

    /// <summary>
    /// 余白 左余白
    /// </summary>
    internal void SetLeftMargin(float value)
    {
        this._leftMargin = value;
    }

    /// <summary>
    /// 下部間隔
    /// </summary>
    internal float GetBottomSpacing()
    {
        return this._bottomSpacing;
    }

    /// <summary>
    /// 下部間隔
    /// </summary>
    internal void SetBottomSpacing(float value)
    {
        this._bottomSpacing = value;
    }

    /// <summary>
    /// 用紙サイズ
    /// </summary>
    internal PaperKind GetPaperKind()
    {
        return this._paperKind;
    }

    /// <summary>
    /// 用紙サイズ
    /// </summary>
    internal void SetPaperKind(PaperKind value)
    {
        this._paperKind = value;
    }

    /// <summary>
    /// 横向き印刷
    /// </summary>
    internal bool GetLandscape()
    {
        return this._isLandscape;
    }

    /// <summary>
    /// 横向き印刷
    /// </summary>
    internal void SetLandscape(bool value)
    {
        this._isLandscape = value;
    }

    /// <summary>
    /// ページ余白
    /// </summary>
    internal Margins GetPageMargins()
    {
        // Returns the stored Margins object itself, not a copy, so changing its properties changes
        // these settings and later dialogs.
        return this._pageMargins;
    }

    /// <summary>
    /// ページ余白
    /// </summary>
    internal void SetPageMargins(Margins value)
    {
        this._pageMargins = value;
    }

    #endregion

    /// <summary>
    /// 印刷プレビュー表示
    /// </summary>
    /// <remarks></remarks>
    internal void Print()
    {
        // Opens the settings dialog with no owner window; direct printing goes through
        // PrintDocument.
        this.ShowSettingsDialog(null);
    }

    /// <summary>
    /// オーナーを指定して印刷プレビュー表示
    /// </summary>
    /// <param name="owner"></param>
    /// <remarks></remarks>
    internal void ShowSettingsDialog(System.Windows.Forms.IWin32Window owner)
    {
        PrintDialogForm dialog = new PrintDialogForm();
        // The font is sent in both branches, but pages per sheet and header text are sent only
        // when the source is not File, and the file name only when it is.
        if (this._source == PrintSource.File)
        {
            dialog.SetFileName(this._fileName);
            dialog.SetPrintFont(this._printFont);
        }
        else
        {
            dialog.SetPrintFont(this._printFont);
            dialog.SetPagesPerSheet(this._pagesPerSheet);
            dialog.SetHeaderText(this._headerText);
        }
        // Settings from here down are sent to the dialog whatever the source.
        dialog.SetPaperKind(this._paperKind);
        dialog.SetLandscape(this._isLandscape);
        dialog.SetPageMargins(this._pageMargins);
        // The preview size becomes the dialog window's size, 800 by 600 by default.
        dialog.Size = this._previewSize;
        dialog.SetAlignment(this._alignment);
        dialog.SetFooterText(this._footerText);
        dialog.SetHeaderMargin(this._headerMargin);
        dialog.SetHeaderLeft(this._headerLeft);
        dialog.SetHeaderRight(this._headerRight);
        dialog.SetFooterMargin(this._footerMargin);
        dialog.SetFooterCenter(this._footerCenter);
        dialog.SetLeftMargin(this._leftMargin);
        dialog.SetBottomSpacing(this._bottomSpacing);
        // Only this display path sets a start position; PrintDocument leaves the dialog's own
        // setting.
        dialog.StartPosition = FormStartPosition.CenterScreen;

        // A null owner uses the parameterless ShowDialog, which is the path Print takes.
        if (owner == null)
        {
            dialog.ShowDialog();
        }
        else
        {
            dialog.ShowDialog(owner);
        }
        // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
        // after the modal call returns.
        dialog.Dispose();
    }

    /// <summary>
    /// 印刷実行
    /// </summary>
    /// <remarks></remarks>
    internal void PrintDocument()
    {
        PrintDialogForm dialog = new PrintDialogForm();
        // Copies the settings in the same way ShowSettingsDialog does, except that it sets no
        // start position.
        if (this._source == PrintSource.File)
        {
            dialog.SetFileName(this._fileName);
            dialog.SetPrintFont(this._printFont);
        }
        else
        {
            dialog.SetPrintFont(this._printFont);
            dialog.SetPagesPerSheet(this._pagesPerSheet);
            dialog.SetHeaderText(this._headerText);
        }
        dialog.SetPaperKind(this._paperKind);
        dialog.SetLandscape(this._isLandscape);
        dialog.SetPageMargins(this._pageMargins);
        dialog.Size = this._previewSize;
        dialog.SetAlignment(this._alignment);
        dialog.SetFooterText(this._footerText);
        dialog.SetHeaderMargin(this._headerMargin);
        dialog.SetHeaderLeft(this._headerLeft);
        dialog.SetHeaderRight(this._headerRight);
        dialog.SetFooterMargin(this._footerMargin);
        dialog.SetFooterCenter(this._footerCenter);
        dialog.SetLeftMargin(this._leftMargin);
        dialog.SetBottomSpacing(this._bottomSpacing);

        // The dialog prints with the copied settings, and this method never calls ShowDialog.
        dialog.PrintDocument();
        // Releases the dialog as soon as printing returns; nothing is read from it first.
        dialog.Dispose();
    }

    protected override void Dispose(bool disposing)
    {
        // disposing is true when called through Dispose(), so managed objects such as the
        // container may be released; the null check covers the case where InitializeComponent
        // never ran.
        if (disposing && this._components != null)
        {
            this._components.Dispose();
        }
        // Always called so that Component can run its own cleanup, whichever way disposing is set.
        base.Dispose(disposing);
    }

    /// <summary>
    /// Called once from the constructor to create the container that Dispose(bool) later releases.
    /// </summary>
    private void InitializeComponent()
    {
        this._components = new System.ComponentModel.Container();
    }
}
