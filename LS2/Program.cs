/*
 * Entry point of LS2.exe. It points the database layer at the connection string in system.ini, or
 * at LS2.db beside the exe. It then picks the task option from the first argument and hands the
 * work to the device dialog, either as a single programme download or as a run with the listed
 * files queued first. The exit code is 0 after a run; an argument it can't parse writes a usage
 * line to standard error and gives 1.
 */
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
        /// file to send, Connection takes CMD[:N]=FILE pairs (N the label index, 0 when left out).
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            inifiles ini = new inifiles(Application.StartupPath + "\\system.ini");
            DbClass.connectionString = ini.IniReadValue("default", "ConnectionString",
                "Data Source=" + Path.Combine(Application.StartupPath, "LS2.db"));
            Pub.SetLanguageOption(LanguageOption.loLabel);

            ControlTaskOption option = ControlTaskOption.PrinterKey;
            // Enum.TryParse is case-sensitive here and also accepts a numeric string.
            if (args.Length > 0 && !Enum.TryParse(args[0], out option))
                return Usage();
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
                    // Splitting on the first '=' and the first ':' only turns
                    // "D_downloadLabelFormat:2=a.txt" into command D_downloadLabelFormat,
                    // labelindex 2 and file a.txt. A pair with no '=' queues an empty file name.
                    string[] pair = args[i].Split(new char[] { '=' }, 2);
                    string[] name = pair[0].Split(new char[] { ':' }, 2);
                    int labelindex = 0;
                    if (!Enum.IsDefined(typeof(QuanotraLs2Dll.tcmdname), name[0]) || (name.Length > 1 && !int.TryParse(name[1], out labelindex)))
                        return Usage();
                    QuanotraLs2Dll.tcmdname cmd = (QuanotraLs2Dll.tcmdname)Enum.Parse(typeof(QuanotraLs2Dll.tcmdname), name[0]);
                    // A command with no task item is queued under id 0.
                    TaskItem item = items.IndexOf(cmd);
                    dialog.AddFiles(item == null ? 0 : item.Id, labelindex, pair.Length > 1 ? pair[1] : "", cmd);
                }
            }
            if (args.Length > 0) dialog.Option = option;
            dialog.execute(new ProcessStatusListener());
            return 0;
        }

        private static int Usage()
        {
            Console.Error.WriteLine("usage: LS2.exe [" + string.Join("|", Enum.GetNames(typeof(ControlTaskOption))) +
                "] [args]; Downloadprogramme FILE; Connection CMD[:N]=FILE ... (CMD a tcmdname, N the label index)");
            return 1;
        }
    }
}
