/*
 * Sets up visual styles, builds frmMain, shows a TargetDevice window bound to it, then runs the
 * message loop until frmMain closes.
 */
using System;
using System.Windows.Forms;

namespace St07Ap
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            frmMain form = new frmMain();
            // 標的の代わり（stubs/TargetDevice.cs）をメイン画面の横に開く
            new TargetDevice(form).Show();
            Application.Run(form);
        }
    }
}
