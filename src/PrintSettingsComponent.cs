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
    /// <summary>
    /// Each call to ShowSettingsDialog or PrintDocument copies these values into a new
    /// PrintDialogForm. Changes made inside the dialog are not read back into this component.
    /// </summary>
    private string _title;
    private Size _pageSize;
    private Font _pageHeaderFont;
    private string _pageHeaderSuffix;
    private PrintSource _printTarget;
    private int _maxRowsPerPage;
    private PrintFlag _borderSet;
    private string _printerName;
    private float _topMargin;
    private string _topMarginDefaultString;
    private float _leftMargin;
    private float _bottomMargin;
    private string _bottomMarginDefaultString;
    private float _rightMargin;
    private float _middleMargin;
    private System.Drawing.Printing.PaperKind _paperKind;
    private bool _isLandscape;
    private System.Drawing.Printing.Margins _margins;
    private System.ComponentModel.IContainer _components;

    #region 実行プロパティ値の初期化

    /// <summary>
    /// 初期化
    /// </summary>
    /// <remarks></remarks>
    internal PrintSettingsComponent()
    {
        this._title = System.String.Empty;// "";
        this._pageSize = new System.Drawing.Size(800, 600);
        this._pageHeaderFont = new System.Drawing.Font(StringTable.get(-1404632344), 9);
        this._pageHeaderSuffix = System.String.Empty;// "";
        // The default source is Video, so a new instance takes the non-File branch and forwards
        // pages per sheet and header text.
        this._printTarget = PrintSource.Video;
        this._maxRowsPerPage = 4;
        this._borderSet = PrintFlag.Full;
        this._printerName = System.String.Empty;// "";
        this._topMargin = 30;
        this._topMarginDefaultString = System.String.Empty;// "";
        this._leftMargin = 30;
        this._bottomMargin = 30;
        this._bottomMarginDefaultString = System.String.Empty;// "";
        this._rightMargin = 30;
        this._middleMargin = 30f;
        this._paperKind = System.Drawing.Printing.PaperKind.A4;
        this._isLandscape = false;
        // Margins are in hundredths of an inch, so 100 on every side is one inch.
        this._margins = new System.Drawing.Printing.Margins(100, 100, 100, 100);

        // Creates the container that Dispose releases.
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
        return this._title;
    }

    /// <summary>
    /// ヘッダ情報のタイトル部
    /// </summary>
    internal void SetHeaderText(string __Value)
    {
        this._title = __Value;
    }

    /// <summary>
    /// 印刷ページサイズ
    /// </summary>
    internal System.Drawing.Size GetPreviewSize()
    {
        return this._pageSize;
    }

    /// <summary>
    /// 印刷ページサイズ
    /// </summary>
    internal void SetPreviewSize(System.Drawing.Size __Value)
    {
        this._pageSize = __Value;
    }

    /// <summary>
    /// ヘッダフォント
    /// </summary>
    internal System.Drawing.Font GetPrintFont()
    {
        return this._pageHeaderFont;
    }

    /// <summary>
    /// ヘッダフォント
    /// </summary>
    internal void SetPrintFont(System.Drawing.Font __Value)
    {
        // The Font instance is stored as is and later handed to each dialog. Disposing it
        // elsewhere affects later prints.
        this._pageHeaderFont = __Value;
    }

    /// <summary>
    /// ファイル名
    /// </summary>
    internal string GetFileName()
    {
        return this._pageHeaderSuffix;
    }

    /// <summary>
    /// ファイル名
    /// </summary>
    internal void SetFileName(string __Value)
    {
        this._pageHeaderSuffix = __Value;
    }

    /// <summary>
    /// 印刷元
    /// </summary>
    internal PrintSource GetSource()
    {
        return this._printTarget;
    }

    /// <summary>
    /// 印刷元
    /// </summary>
    internal void SetSource(PrintSource __Value)
    {
        this._printTarget = __Value;
    }

    /// <summary>
    /// 1印刷ページを枠線で囲む行数
    /// </summary>
    internal int GetPagesPerSheet()
    {
        return this._maxRowsPerPage;
    }

    /// <summary>
    /// 1印刷ページを枠線で囲む行数
    /// </summary>
    internal void SetPagesPerSheet(int __Value)
    {
        // Accepts 2 to 16 inclusive, so 1 or 17 throws and the stored value stays as it was. The
        // constructor default of 4 is assigned directly and does not pass through this check.
        if (__Value < 2 || 16 < __Value)
        {
            string __message = String.Format(StringTable.get(-1404614702), __Value);
            throw new System.ArgumentException(__message);
        }
        this._maxRowsPerPage = __Value;
    }

    /// <summary>
    /// 枠線の表示形態
    /// </summary>
    internal PrintFlag GetAlignment()
    {
        return this._borderSet;
    }

    /// <summary>
    /// 枠線の表示形態
    /// </summary>
    internal void SetAlignment(PrintFlag __Value)
    {
        this._borderSet = __Value;
    }

    /// <summary>
    /// フッタ文字列
    /// </summary>
    internal string GetFooterText()
    {
        return this._printerName;
    }

    /// <summary>
    /// フッタ文字列
    /// </summary>
    internal void SetFooterText(string __Value)
    {
        this._printerName = __Value;
    }

    /// <summary>
    /// ヘッダ余白
    /// </summary>
    internal float GetHeaderMargin()
    {
        return this._topMargin;
    }

    /// <summary>
    /// ヘッダ余白
    /// </summary>
    internal void SetHeaderMargin(float __Value)
    {
        this._topMargin = __Value;
    }

    /// <summary>
    /// ヘッダ左側文字列
    /// </summary>
    internal string GetHeaderLeft()
    {
        return this._topMarginDefaultString;
    }

    /// <summary>
    /// ヘッダ左側文字列
    /// </summary>
    internal void SetHeaderLeft(string __Value)
    {
        this._topMarginDefaultString = __Value;
    }

    /// <summary>
    /// ヘッダ右側位置
    /// </summary>
    internal float GetHeaderRight()
    {
        return this._leftMargin;
    }

    /// <summary>
    /// ヘッダ右側位置
    /// </summary>
    internal void SetHeaderRight(float __Value)
    {
        this._leftMargin = __Value;
    }

    /// <summary>
    /// フッタ余白
    /// </summary>
    internal float GetFooterMargin()
    {
        return this._bottomMargin;
    }

    /// <summary>
    /// フッタ余白
    /// </summary>
    internal void SetFooterMargin(float __Value)
    {
        this._bottomMargin = __Value;
    }

    /// <summary>
    /// フッタ中央文字列
    /// </summary>
    internal string GetFooterCenter()
    {
        return this._bottomMarginDefaultString;
    }

    /// <summary>
    /// フッタ中央文字列
    /// </summary>
    internal void SetFooterCenter(string __Value)
    {
        this._bottomMarginDefaultString = __Value;
    }

    /// <summary>
    /// 余白 左余白
    /// </summary>
    internal float GetLeftMargin()
    {
        return this._rightMargin;
    }

    /// <summary>
    /// 余白 左余白
    /// </summary>
    internal void SetLeftMargin(float __Value)
    {
        this._rightMargin = __Value;
    }

    /// <summary>
    /// 下部間隔
    /// </summary>
    internal float GetBottomSpacing()
    {
        return this._middleMargin;
    }

    /// <summary>
    /// 下部間隔
    /// </summary>
    internal void SetBottomSpacing(float __Value)
    {
        this._middleMargin = __Value;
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
    internal void SetPaperKind(PaperKind __Value)
    {
        this._paperKind = __Value;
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
    internal void SetLandscape(bool __Value)
    {
        this._isLandscape = __Value;
    }

    /// <summary>
    /// ページ余白
    /// </summary>
    internal Margins GetPageMargins()
    {
        return this._margins;
    }

    /// <summary>
    /// ページ余白
    /// </summary>
    internal void SetPageMargins(Margins __Value)
    {
        // Margins is a reference type, so later changes the caller makes to this object are seen
        // by the next dialog.
        this._margins = __Value;
    }

    #endregion

    /// <summary>
    /// 印刷プレビュー表示
    /// </summary>
    /// <remarks></remarks>
    internal void Print()
    {
        // This is the same as ShowSettingsDialog(null), a modal dialog with no owner.
        this.ShowSettingsDialog(null);
    }

    /// <summary>
    /// オーナーを指定して印刷プレビュー表示
    /// </summary>
    /// <param name="owner"></param>
    /// <remarks></remarks>
    internal void ShowSettingsDialog(System.Windows.Forms.IWin32Window owner)
    {
        PrintDialogForm __dialog = new PrintDialogForm();
        // For a File source only the file name and font are passed on. Pages per sheet and header
        // text are passed only for other sources, so they have no effect when printing a file.
        if (this._printTarget == PrintSource.File)
        {
            __dialog.SetFileName(this._pageHeaderSuffix);
            __dialog.SetPrintFont(this._pageHeaderFont);
        }
        else
        {
            __dialog.SetPrintFont(this._pageHeaderFont);
            __dialog.SetPagesPerSheet(this._maxRowsPerPage);
            __dialog.SetHeaderText(this._title);
        }
        __dialog.SetPaperKind(this._paperKind);
        __dialog.SetLandscape(this._isLandscape);
        __dialog.SetPageMargins(this._margins);
        // The stored preview size sets the dialog window size, with a default of 800 x 600 pixels.
        __dialog.Size = this._pageSize;
        __dialog.SetAlignment(this._borderSet);
        __dialog.SetFooterText(this._printerName);
        __dialog.SetHeaderMargin(this._topMargin);
        __dialog.SetHeaderLeft(this._topMarginDefaultString);
        __dialog.SetHeaderRight(this._leftMargin);
        __dialog.SetFooterMargin(this._bottomMargin);
        __dialog.SetFooterCenter(this._bottomMarginDefaultString);
        __dialog.SetLeftMargin(this._rightMargin);
        __dialog.SetBottomSpacing(this._middleMargin);
        // Centring applies only to the shown dialog. PrintDocument never displays it.
        __dialog.StartPosition = FormStartPosition.CenterScreen;

        // A null owner uses the parameterless ShowDialog, so the dialog is modal and has no
        // explicit parent window.
        if (owner == null)
        {
            __dialog.ShowDialog();
        }
        else
        {
            __dialog.ShowDialog(owner);
        }
        __dialog.Dispose();
    }

    /// <summary>
    /// 印刷実行
    /// </summary>
    /// <remarks></remarks>
    internal void PrintDocument()
    {
        // This copies settings in the same order as ShowSettingsDialog. Keep the two lists in
        // step, or direct printing will use different settings from the dialog.
        PrintDialogForm __dialog = new PrintDialogForm();
        if (this._printTarget == PrintSource.File)
        {
            __dialog.SetFileName(this._pageHeaderSuffix);
            __dialog.SetPrintFont(this._pageHeaderFont);
        }
        else
        {
            __dialog.SetPrintFont(this._pageHeaderFont);
            __dialog.SetPagesPerSheet(this._maxRowsPerPage);
            __dialog.SetHeaderText(this._title);
        }
        __dialog.SetPaperKind(this._paperKind);
        __dialog.SetLandscape(this._isLandscape);
        __dialog.SetPageMargins(this._margins);
        __dialog.Size = this._pageSize;
        __dialog.SetAlignment(this._borderSet);
        __dialog.SetFooterText(this._printerName);
        __dialog.SetHeaderMargin(this._topMargin);
        __dialog.SetHeaderLeft(this._topMarginDefaultString);
        __dialog.SetHeaderRight(this._leftMargin);
        __dialog.SetFooterMargin(this._bottomMargin);
        __dialog.SetFooterCenter(this._bottomMarginDefaultString);
        __dialog.SetLeftMargin(this._rightMargin);
        __dialog.SetBottomSpacing(this._middleMargin);

        // This prints straight from a fresh dialog form that is never shown, so no StartPosition
        // or owner is needed here.
        __dialog.PrintDocument();
        __dialog.Dispose();
    }

    protected override void Dispose(bool disposing)
    {
        // The container exists only after InitializeComponent has run, so it is null-checked
        // before disposal.
        if (disposing && this._components != null)
        {
            this._components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this._components = new System.ComponentModel.Container();
    }
}
