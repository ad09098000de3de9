/*
 * Declares the user32 functions ReleaseCapture, SendMessage and InvalidateRect through P/Invoke
 * and exposes them through thin public wrappers that pass arguments and results through unchanged.
 * The Rect struct has the field order of the Win32 RECT structure.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

/// <summary>
/// NativeMethods クラス
/// </summary>
internal sealed class NativeMethods
{
    /// <summary>
    /// Left, Top, Right, Bottom in RECT order. A C# struct is laid out sequentially by default, so
    /// it can be marshalled as a RECT.
    /// </summary>
    public struct Rect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    #region コンストラクター

    #endregion

    #region プロパティー

    #endregion

    #region パブリック メソッド

    #region Win32 API

    [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
    private static extern bool ReleaseCapture();

	/// <summary>
	/// Declared void, so whatever the message returns is discarded.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "SendMessage")]
    private static extern void SendMessage(IntPtr hWnd,int msg,int wParam,int lParam);

	/// <summary>
	/// Public as well as wrapped. Passing IntPtr.Zero for rect invalidates the whole client area.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "InvalidateRect")]
    public static extern bool InvalidateRect(IntPtr hWnd,IntPtr rect,bool erase);

    #endregion

    /// <summary>
    /// ReleaseCapture
    /// </summary>
    public static bool TryReleaseCapture()
    {
        // False when the Win32 call reports failure.
        return(ReleaseCapture());
    }

    /// <summary>
    /// SendMessage
    /// </summary>
    public static void SendWindowMessage(IntPtr handle,int message,int wParam,int lParam)
    {
        SendMessage(handle,message,wParam,lParam);
        return;
    }

    /// <summary>
    /// InvalidateRect
    /// </summary>
    public static bool InvalidateWindow(IntPtr handle,IntPtr rect,bool erase)
    {
        return(InvalidateRect(handle,rect,erase));
    }

    #endregion
}
