/*
 * Enables visual styles and runs okno_glowne as the application's main window and message loop.
 */
using System;
using System.Windows.Forms;

namespace MapViewer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new okno_glowne());
        }
    }
}
