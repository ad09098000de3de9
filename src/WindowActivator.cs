/*
 * Brings an existing process's window to the front. ActivateProcess stores the process in a static
 * field and clears the stored handle. It then calls EnumWindows with FindMainWindow, which records
 * the first top-level window owned by that process. If such a window was found, it is restored
 * when minimized and then made the foreground window. The two static fields are the only link
 * between ActivateProcess and the callback.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

#region

//=============================================================================================
// すでに起動しているアプリケーションを最前面に表示する
//=============================================================================================
public sealed class WindowActivator
{
	[DllImport("User32.dll")]
	private static extern bool SetForegroundWindow(IntPtr hWnd);
	[DllImport("User32.dll")]
	private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
	[DllImport("user32.dll")]
	private static extern bool IsIconic(IntPtr hWnd);
	[DllImport("user32.dll")]
	private static extern uint GetWindowThreadProcessId(IntPtr hWnd, ref uint processId);
	[DllImport("user32")]
	private static extern int EnumWindows(EnumWindowsProc callback, int lParam);
	private delegate int EnumWindowsProc(IntPtr hWnd, int lParam);

	public WindowActivator()
	{
	}

	/// <summary>
	/// Set by ActivateProcess and read by FindMainWindow, so it must be assigned before enumeration
	/// starts.
	/// </summary>
	private static System.Diagnostics.Process Pid_ucProcessInfo = null;
	/// <summary>
	/// Reset at the start of each call, so a search that finds no window leaves it zero.
	/// </summary>
	private static IntPtr uiWindowHandle = IntPtr.Zero;
	/// <summary>
	/// Returning 0 stops EnumWindows at the first matching window, and 1 keeps it going. The match
	/// is the first window in enumeration order, not necessarily the process's main form.
	/// </summary>
	public static int FindMainWindow(IntPtr hWnd, int lParam)
	{
		uint UiWindowPid = 0;

		GetWindowThreadProcessId(hWnd, ref UiWindowPid);

		if (UiWindowPid == Pid_ucProcessInfo.Id)
		{
			uiWindowHandle = hWnd;
			return 0;
		}
		return 1;
	}
	//=================================================
	// 指定プロセスのウィンドウを最前面に表示する
	//=================================================
	public static void ActivateProcess(System.Diagnostics.Process Pid_ucProcessInfo)
	{
		WindowActivator.Pid_ucProcessInfo = Pid_ucProcessInfo;
		uiWindowHandle = IntPtr.Zero;

		// EnumWindows is synchronous: every callback has run before it returns.
		EnumWindows(new EnumWindowsProc(FindMainWindow), 0);

		// No window of the process was found, so nothing is activated.
		if (uiWindowHandle == IntPtr.Zero) { return; }

		//ウィンドウが最小化されていたら元に戻す

		if (WindowActivator.IsIconic(uiWindowHandle))
		{
			// ShowWindowAsync posts the request and does not wait for the target window's thread
			// to handle it.
			WindowActivator.ShowWindowAsync(uiWindowHandle, 9);
		}

		//ウィンドウを最前面に持ってくる

		WindowActivator.SetForegroundWindow(uiWindowHandle);
	}
}
#endregion
