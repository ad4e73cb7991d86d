/*
 * P/Invoke declarations into user32; the tests send synthetic mouse messages through SendMessage.
 */
using System;
using System.Runtime.InteropServices;

namespace Win32
{
	public class Api
	{
		[DllImport("user32.dll")]
		public static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, uint wParam, int lParam);
	}
}
