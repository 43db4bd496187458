/*
 * Runs the label tab window, opening each file named on the command line.
 */
using System;
using System.Windows.Forms;

namespace LabelTabs
{
    static class Program
    {
        /// <summary>LabelTabs.exe [file.tbl|file.tbz|file.scr ...]</summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new LabelTabsForm(args));
        }
    }
}
