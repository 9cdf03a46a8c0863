using System;
using System.Windows.Forms;

namespace WindowsFormsApplication_AirSet
{
    static class Program
    {
        /// <summary>
        /// Function : Start of the program, runs the main window
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmMain());
        }
    }
}
