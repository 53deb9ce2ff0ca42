/*
 * Enables visual styles, then runs the login form as the application's main window.
 */
using System;
using System.Windows.Forms;

namespace KarmandanManagerProject
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmLogin());
        }
    }
}
