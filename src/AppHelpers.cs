/*
 * Message-box wrappers in which every box has AppStrings.AppName as its caption. Each kind of box
 * comes in two forms, one with an owner window and one without. Error, warning and information
 * boxes differ only in icon and show just an OK button. The question and custom forms return the
 * chosen DialogResult to the caller.
 */
using System;
using System.Windows.Forms;

internal sealed partial class AppHelpers
{
    #region コンストラクター

    /// <summary>
    /// Every member is static, so this empty constructor is never needed for the helpers to work.
    /// </summary>
    public AppHelpers()
    {
    }

    #endregion

    #region メソッド

    /// <summary>
    /// The exception itself is not shown. The box always displays one fixed string-table message
    /// with the Hand (stop) icon.
    /// </summary>
    internal static void ShowError(IWin32Window owner,Exception exception)
    {
        // Every dialog in this class uses AppStrings.AppName as its caption, so all boxes share
        // one title.
        MessageBox.Show(owner,StringTable.GetString(-1404613931),AppStrings.AppName,MessageBoxButtons.OK,MessageBoxIcon.Hand);
    }

    internal static void ShowError(IWin32Window owner,string message)
    {
        MessageBox.Show(owner,message,AppStrings.AppName,MessageBoxButtons.OK,MessageBoxIcon.Hand);
    }

    /// <summary>
    /// Exclamation is the warning triangle icon.
    /// </summary>
    internal static void ShowWarning(IWin32Window owner,string message)
    {
        MessageBox.Show(owner,message,AppStrings.AppName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
    }

    /// <summary>
    /// Asterisk is the information icon.
    /// </summary>
    internal static void ShowInfo(IWin32Window owner,string message)
    {
        MessageBox.Show(owner,message,AppStrings.AppName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
    }

    /// <summary>
    /// Goes through AskQuestion, so the box gets the Question icon. Callers compare the result to
    /// DialogResult.OK.
    /// </summary>
    internal static DialogResult ConfirmOkCancel(IWin32Window owner,string message)
    {
        return AskQuestion(owner,message,MessageBoxButtons.OKCancel);
    }

    internal static DialogResult AskQuestion(IWin32Window owner,string message,MessageBoxButtons buttons)
    {
        return MessageBox.Show(owner,message,AppStrings.AppName,buttons,MessageBoxIcon.Question);
    }

    /// <summary>
    /// The caller chooses both the buttons and the icon, and only the caption is fixed.
    /// </summary>
    internal static DialogResult ShowMessage(IWin32Window owner,string message,MessageBoxButtons buttons,MessageBoxIcon icon)
    {
        return MessageBox.Show(owner,message,AppStrings.AppName,buttons,icon);
    }

    /// <summary>
    /// Ownerless form of the fixed error message. The exception is not shown here either.
    /// </summary>
    internal static void ShowError(Exception exception)
    {
        MessageBox.Show(StringTable.GetString(-1404613931),AppStrings.AppName,MessageBoxButtons.OK,MessageBoxIcon.Hand);
    }

    internal static void ShowError(string message)
    {
        MessageBox.Show(message,AppStrings.AppName,MessageBoxButtons.OK,MessageBoxIcon.Hand);
    }

    internal static void ShowWarning(string message)
    {
        MessageBox.Show(message,AppStrings.AppName,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
    }

    internal static void ShowInfo(string message)
    {
        MessageBox.Show(message,AppStrings.AppName,MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
    }

    internal static DialogResult ConfirmOkCancel(string message)
    {
        // Same as the owner form, returning OK or Cancel.
        return AskQuestion(message,MessageBoxButtons.OKCancel);
    }

    internal static DialogResult AskQuestion(string message,MessageBoxButtons buttons)
    {
        return MessageBox.Show(message,AppStrings.AppName,buttons,MessageBoxIcon.Question);
    }

    internal static DialogResult ShowMessage(string message,MessageBoxButtons buttons,MessageBoxIcon icon)
    {
        return MessageBox.Show(message,AppStrings.AppName,buttons,icon);
    }

    #endregion
}
