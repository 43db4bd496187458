using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LS2.Class;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LS2.Tests
{
    /// <summary>
    /// The tests' program folder is their own bin folder (Application.StartupPath): a fresh SQLite
    /// database made from LS2.sql, system.ini, language files and stand-in scales live there.
    /// </summary>
    public static class TestEnv
    {
        public static readonly string Dir = Application.StartupPath;
        public static readonly string Db = Path.Combine(Dir, "test.db");
        private static bool ready = false;

        public static void Init()
        {
            if (ready) return;
            ready = true;
            if (File.Exists(Db)) File.Delete(Db);
            DbClass.connectionString = "Data Source=" + Db;
            new DbClass().PostRows(File.ReadAllText(Path.Combine(Dir, "LS2.sql")));
            File.WriteAllText(Path.Combine(Dir, "system.ini"), "[default]\r\nConnectionString=Data Source=" + Db + "\r\nLanguageid=0\r\n");
        }

        /// <summary>Writes an ini file under the program folder from "[section]" and "key=value" lines.</summary>
        public static string WriteFile(string name, params string[] lines)
        {
            string path = Path.Combine(Dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, string.Join("\r\n", lines));
            return path;
        }

        /// <summary>A language list with one language (id 0) whose PLU and label files hold the lines given.</summary>
        public static void WriteLanguage(string[] plu, string[] label)
        {
            WriteFile("Language.ini", "[Languages]", "0=Test,lang_plu.ini,lang_label.ini");
            WriteFile("lang_plu.ini", plu);
            WriteFile("lang_label.ini", label);
            Pub.CurrentlyLanguageId = 0;
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            Type t = o.GetType();
            while (t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly) == null)
                t = t.BaseType;
            return t.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly).Invoke(o, args);
        }

        public static T OpenForm<T>() where T : Form
        {
            foreach (Form f in Application.OpenForms)
                if (f is T) return (T)f;
            return null;
        }

        /// <summary>
        /// Runs show (which opens modal windows) while a timer plays the steps in turn: each step
        /// waits until its condition holds, then acts. Everything still open after 30 s is closed
        /// and the test fails.
        /// </summary>
        public static void Drive(Action show, params KeyValuePair<Func<bool>, Action>[] steps)
        {
            int next = 0;
            Stopwatch watch = Stopwatch.StartNew();
            // Each act runs from the message loop, so a modal window it opens does not hold up the timer.
            Control invoker = new Control();
            IntPtr handle = invoker.Handle;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                if (watch.Elapsed.TotalSeconds > 30)
                {
                    timer.Stop();
                    for (int i = Application.OpenForms.Count - 1; i >= 0; i--) Application.OpenForms[i].Close();
                    return;
                }
                if (next < steps.Length && steps[next].Key())
                    invoker.BeginInvoke(steps[next++].Value);
            };
            timer.Start();
            show();
            timer.Stop();
            timer.Dispose();
            invoker.Dispose();
            Assert.True(next == steps.Length, "timed out before step " + next);
        }

        public static KeyValuePair<Func<bool>, Action> When(Func<bool> ready, Action act)
        {
            return new KeyValuePair<Func<bool>, Action>(ready, act);
        }
    }
}
