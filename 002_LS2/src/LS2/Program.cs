using System;
using System.IO;
using System.Windows.Forms;
using LS2.Class;

namespace LS2
{
    static class Program
    {
        /// <summary>
        /// LS2.exe [option] [args]: option is a ControlTaskOption name; Downloadprogramme takes the
        /// file to send, Connection takes CMD=FILE pairs.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            inifiles ini = new inifiles(Application.StartupPath + "\\system.ini");
            DbClass.connectionString = ini.IniReadValue("default", "ConnectionString",
                "Data Source=" + Path.Combine(Application.StartupPath, "LS2.db"));
            Pub.SetLanguageOption(LanguageOption.loLabel);

            ControlTaskOption option = ControlTaskOption.PrinterKey;
            if (args.Length > 0 && !Enum.TryParse(args[0], out option))
            {
                Console.Error.WriteLine("usage: LS2.exe [" + string.Join("|", Enum.GetNames(typeof(ControlTaskOption))) + "] [args]");
                return 1;
            }
            Devicedbctl dialog = new Devicedbctl();
            if (args.Length > 0 && option == ControlTaskOption.Downloadprogramme)
            {
                dialog.Downloadprogramme(args.Length > 1 ? args[1] : "");
                return 0;
            }
            if (args.Length > 0 && option == ControlTaskOption.Connection)
            {
                TaskItems items = new TaskItems();
                for (int i = 1; i < args.Length; i++)
                {
                    string[] pair = args[i].Split(new char[] { '=' }, 2);
                    QuanotraLs2Dll.tcmdname cmd = (QuanotraLs2Dll.tcmdname)Enum.Parse(typeof(QuanotraLs2Dll.tcmdname), pair[0]);
                    TaskItem item = items.IndexOf(cmd);
                    int id = item == null ? 0 : item.Id;
                    dialog.AddFiles(id, id, pair.Length > 1 ? pair[1] : "", cmd);
                }
            }
            if (args.Length > 0) dialog.Option = option;
            dialog.execute(new ProcessStatusListener());
            return 0;
        }
    }
}
