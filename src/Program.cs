/*
 * Starts the Windows Forms message loop with frmMain as main window.
 */
using System;
using System.Windows.Forms;

namespace EzRememberings
{
	static class Program
	{
		[STAThread]
		static void Main() {
			Application.Run(new frmMain());
		}
	}
}
