/*
 * Plays sound files. Only SoundHolder.Play does any work: it plays a file to the end on a
 * background thread it starts, and it ignores any error. MciPlayer only holds command templates
 * for mciSendString, where each open, play and stop names the same alias SOUND1. EmptyHolder holds
 * nothing.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Media;			// for SoundPlayer

//=============================================================================================
// サウンド再生区分
//=============================================================================================
internal sealed class Audio
{
	//=============================================================================================
	// コンストラクタ
	//=============================================================================================
	public Audio()
	{
	}

	//=============================================================================================
	// MCIによるサウンド再生
	//=============================================================================================
	internal sealed class MciPlayer
	{
		/// <summary>
		/// Starts as an empty string and is not changed by any shown code.
		/// </summary>
		private string UcFile;
		
		/// <summary>
		/// mciSendString returns an MCI error code, which is zero on success. CharSet.Auto binds to
		/// the Unicode entry point on current Windows.
		/// </summary>
		[DllImport("winmm.dll", EntryPoint = "mciSendString", CharSet = CharSet.Auto)]
		private static extern int mciSendString(
		    String command,
		    System.Text.StringBuilder buffer, int bufferSize, IntPtr hwndCallback);

		/// <summary>
		/// The path is quoted so that a path with spaces stays one token. For example, C:\a b.wav
		/// with alias SOUND1 gives: open "C:\a b.wav" alias SOUND1.
		/// </summary>
		private readonly string SS_OPEN_FMT = "open \"{0}\" alias {1}";
		private readonly string SS_OPEN_ALIAS = "SOUND1";

		/// <summary>
		/// The play, stop and close commands address the device by alias, so they need the same
		/// alias that open used.
		/// </summary>
		private readonly string SS_PLAY_CMD = "play {0}";
		private readonly string SS_PLAY_ALIAS = "SOUND1";

		private readonly string SS_STOP_CMD = "stop {0}";
		private readonly string SS_STOP_ALIAS = "SOUND1";
		
		private readonly string SS_CLOSE_CMD = "close {0}";
		
		//=============================================================================================
		// 初期化処理
		//=============================================================================================
		internal MciPlayer()
		{
			UcFile = string.Empty;
		}
	}

	//=============================================================================================
	// コンストラクタ
	//=============================================================================================
	internal sealed class EmptyHolder
	{
		public EmptyHolder()
		{
		}
	}

	//=============================================================================================
	// SoundPlayerによるサウンド再生
	//=============================================================================================
	internal sealed class SoundHolder
	{
		private string UcFile;
		private SoundPlayer UzuPlayer;

		internal SoundHolder()
		{
			UcFile		= string.Empty;
			UzuPlayer	= null;
		}

		//=============================================================================================
		// サウンドファイルを別スレッドで再生する（失敗しても無視する）
		//=============================================================================================
		internal static void Play( string path )
		{
			// PlaySync blocks until the sound ends, so it runs on its own thread. The using block
			// disposes the player afterwards. Each call starts a new thread, so overlapping calls
			// play at the same time.
			System.Threading.Thread thread = new System.Threading.Thread( delegate()
			{
				// Errors such as a missing or invalid file are swallowed, because an unhandled
				// exception on a worker thread would end the process.
				try
				{
					using( SoundPlayer player = new SoundPlayer( path ) )
					{
						player.PlaySync();
					}
				}
				catch( Exception )
				{
				}
			} );
			// A background thread does not keep the process alive after the foreground threads
			// exit.
			thread.IsBackground = true;
			thread.Start();
		}
	}
}
