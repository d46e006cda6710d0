/*
 * Holds the program entry point, which runs Form1 on an STA thread, and the Windows Sleep and
 * GetTickCount calls the logger uses for timing.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

internal class Module1
{
    [

		DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true),

		SuppressUnmanagedCodeSecurity
	]
    internal static extern void Sleep(uint dwMilliseconds);


    /// <summary>
    /// Milliseconds since the system started, as a 32-bit count that wraps to zero.
    /// </summary>
    [

		DllImport("KERNEL32.dll", CallingConvention = CallingConvention.StdCall, SetLastError = true),

		SuppressUnmanagedCodeSecurity
	]
    internal static extern uint GetTickCount();


	[

		STAThread
	]
	internal static int Main(string[]  args)
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Application.Run(new LogSerial.Form1());
		return 0;
	}
}
