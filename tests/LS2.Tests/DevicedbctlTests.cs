using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LS2;
using LS2.Class;
using Xunit;

namespace LS2.Tests
{
    /// <summary>
    /// Each job starts LS2.exe's Main with its command line; a timer then picks the devices in the
    /// device dialog, presses Execute and reads what the communication window shows.
    /// </summary>
    public class DevicedbctlTests
    {
        /// <summary>
        /// The constructor deletes this folder, so no scale left by an earlier test still answers.
        /// </summary>
        private static readonly string Scales = Path.Combine(TestEnv.Dir, "Scales");
        private DbClass db;

        public DevicedbctlTests()
        {
            TestEnv.Init();
            // With empty language files, the tests expect the plain texts, such as Success,
            // Finished and SelectDevice.
            TestEnv.WriteLanguage(new string[0], new string[0]);
            db = new DbClass();
            db.PostRows("delete from MachineManger");
            if (Directory.Exists(Scales)) Directory.Delete(Scales, true);
            // A blank IPAddress keeps an address typed in an earlier test out of the dialog.
            new inifiles(Path.Combine(TestEnv.Dir, "system.ini")).IniWriteValue("default", "IPAddress", "");
        }

        private void Machine(string host, int state = 0)
        {
            // State 2 shows as Online and state 1 as Offline in the grid, as the first test
            // expects.
            db.PostRows("insert into MachineManger(host, State) values(" + Pub.QuotedStr(host) + ", " + state + ")");
        }

        /// <summary>A stand-in scale at host, with scale.ini lines and stored files (name, content).</summary>
        private static string Scale(string host, string[] ini, params string[] files)
        {
            string dir = Path.Combine(Scales, host);
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "scale.ini"), ini);
            // Files come as name and content pairs, and a trailing name with no content is
            // skipped. scale.ini is always written, so an empty ini gives the default ProtocolType
            // 1 and the scale answers.
            for (int i = 0; i + 1 < files.Length; i += 2) File.WriteAllText(Path.Combine(dir, files[i]), files[i + 1]);
            return dir;
        }

        private static int Main(params string[] args)
        {
            // Program and its Main aren't public, so Main is found by name. The result is
            // LS2.exe's exit code, 0 or 1.
            return (int)typeof(Devicedbctl).Assembly.GetType("LS2.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { args });
        }

        private static Devicedbctl Dialog()
        {
            Devicedbctl d = TestEnv.OpenForm<Devicedbctl>();
            // Only a shown dialog counts, so a step waits until the dialog is on screen.
            return d != null && d.Visible ? d : null;
        }

        private static T Control<T>(Form f, string name)
        {
            return TestEnv.Field<T>(f, name);
        }

        /// <summary>
        /// listener is what the dialog's communication window held before Execute, and ranwith is
        /// what it held at the end of the run. The second test asserts they are the same object.
        /// </summary>
        private static ProcessStatusListener listener, ranwith;

        /// <summary>
        /// Starts LS2.exe with args; choose picks the devices before Execute is pressed. Returns the
        /// rows of the communication window as "host|caption|result".
        /// </summary>
        private static string[] Run(string[] args, Action<Devicedbctl> choose)
        {
            string[] rows = null;
            TestEnv.Drive(() => Main(args),
                TestEnv.When(() => Dialog() != null, () =>
                {
                    Devicedbctl d = Dialog();
                    listener = TestEnv.Field<communicationwindow>(d, "cmmwid").listener;
                    choose(d);
                    // button3 is Execute.
                    Control<Button>(d, "button3").PerformClick();
                }),
                TestEnv.When(() =>
                {
                    communicationwindow w = TestEnv.OpenForm<communicationwindow>();
                    // label1 reads Finished only after the last task, so the rows are complete
                    // when read.
                    return w != null && w.Visible && Control<Label>(w, "label1").Text == "Finished";
                }, () =>
                {
                    communicationwindow w = TestEnv.OpenForm<communicationwindow>();
                    ranwith = w.listener;
                    rows = Control<ListView>(w, "listView1").Items.Cast<ListViewItem>()
                        .Select(i => i.SubItems[0].Text + "|" + i.SubItems[1].Text + "|" + i.SubItems[2].Text).ToArray();
                    w.Close();
                }));
            return rows;
        }

        private static Action<Devicedbctl> Typed(string host)
        {
            return d => Control<TextBox>(d, "ipaddressedt").Text = host;
        }

        private static void SelectAll(Devicedbctl d)
        {
            // CheckBox has no PerformClick, so the check-all click is raised through its protected
            // OnClick.
            TestEnv.Call(Control<CheckBox>(d, "devicecheckall"), "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void DialogListsScalesPostsTheMonitorAndKeepsItsSettings()
        {
            Machine("127.0.0.41", 2);
            Machine("127.0.0.42", 1);
            string monitor = TestEnv.WriteFile("data/DeviceMonitor", "insert into MachineManger(host, State) values('127.0.0.43', 2)");
            string[] grid = null;
            Exception headerclick = null;
            TestEnv.Drive(() => Main("Ping"), TestEnv.When(() => Dialog() != null, () =>
            {
                Devicedbctl d = Dialog();
                grid = Control<DataGridView>(d, "dataGridView1").Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells[1].Value + " " + r.Cells[3].Value).ToArray();
                // .NET raises CellContentClick for a column header's content with row index -1
                // (Mono raises none).
                headerclick = Record.Exception(() => TestEnv.Call(d, "dataGridView1_CellContentClick_1", d, new DataGridViewCellEventArgs(1, -1)));
                // button4 saves the typed address, baud rate and mode. The second start of Main
                // shows them again, and radioButton2 is stored as Mode 1 in system.ini.
                Control<TextBox>(d, "ipaddressedt").Text = "127.0.0.44";
                Control<ComboBox>(d, "baudratelist").Text = "9600";
                Control<RadioButton>(d, "radioButton2").Checked = true;
                Control<Button>(d, "button4").PerformClick();
            }));
            // The monitor file is removed so later tests don't get its machine.
            File.Delete(monitor);
            Assert.Equal(new[] { "127.0.0.41 Online", "127.0.0.42 Offline", "127.0.0.43 Online" }, grid);
            Assert.Null(headerclick);

            string[] shown = null;
            TestEnv.Drive(() => Main("Ping"), TestEnv.When(() => Dialog() != null, () =>
            {
                Devicedbctl d = Dialog();
                shown = new[] { Control<TextBox>(d, "ipaddressedt").Text, Control<ComboBox>(d, "baudratelist").Text,
                    Control<RadioButton>(d, "radioButton2").Checked.ToString() };
                d.Close();
            }));
            Assert.Equal(new[] { "127.0.0.44", "9600", "True" }, shown);
            Assert.Equal("1", new inifiles(Path.Combine(TestEnv.Dir, "system.ini")).IniReadValue("default", "Mode", ""));
        }

        [Fact]
        public void ExecuteTakesTheTypedAddressTheCheckedRowsOrAll()
        {
            Machine("127.0.0.51");
            Machine("127.0.0.52");
            // The checked row of a grid sorted the other way round is still its own device.
            Assert.Equal(new[] { "127.0.0.52" }, Run(new[] { "Ping" }, d =>
            {
                Control<TextBox>(d, "ipaddressedt").Text = "";
                DataGridView grid = Control<DataGridView>(d, "dataGridView1");
                grid.Sort(grid.Columns[1], ListSortDirection.Descending);
                grid.Rows[0].Cells[0].Value = true;
            }).Select(r => r.Split('|')[0]));
            Assert.Same(listener, ranwith);
            Assert.Equal(new[] { "127.0.0.51", "127.0.0.52" }, Run(new[] { "Ping" }, SelectAll).Select(r => r.Split('|')[0]));
            // The typed address alone, with nothing left of the run before.
            Assert.Equal(new[] { "127.0.0.53" }, Run(new[] { "Ping" }, Typed("127.0.0.53")).Select(r => r.Split('|')[0]));

            // No device, or a typed address that is no number: a message, and the dialog stays.
            foreach (string typed in new[] { "", "scale.1" })
            {
                // A blank address with nothing checked gives SelectDevice, and an address that
                // isn't numeric gives Invalid address. Either way the message box closes back to
                // the dialog alone, with Execute still enabled.
                string message = null;
                bool stayed = false;
                TestEnv.Drive(() => Main("Ping"),
                    TestEnv.When(() => Dialog() != null, () =>
                    {
                        Typed(typed)(Dialog());
                        Control<Button>(Dialog(), "button3").PerformClick();
                    }),
                    TestEnv.When(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"), () =>
                    {
                        // Mono's message box keeps its text in msgbox_text.
                        Form box = Application.OpenForms.Cast<Form>().First(f => f.GetType().Name == "MessageBoxForm");
                        message = TestEnv.Field<string>(box, "msgbox_text");
                        box.Close();
                    }),
                    TestEnv.When(() => Application.OpenForms.Count == 1, () =>
                    {
                        stayed = Dialog() != null && Control<Button>(Dialog(), "button3").Enabled;
                        Dialog().Close();
                    }));
                Assert.Equal(typed == "" ? "SelectDevice" : "Invalid address", message);
                Assert.True(stayed);
            }
        }

        [Fact]
        public void PingSucceedsOnlyForAScaleThatAnswers()
        {
            Machine("127.0.0.61");
            Machine("127.0.0.62");
            Scale("127.0.0.61", new string[0]);
            Assert.Equal(new[] { "127.0.0.61|Ping...|Success", "127.0.0.62|Ping...|Failure" }, Run(new[] { "Ping" }, SelectAll));
        }

        [Fact]
        public void ClearPLURemovesThePLUData()
        {
            // The PLU delete removes downPlu and leaves other stored data such as downDepart.
            string dir = Scale("127.0.0.63", new string[0], "downPlu", "1\tApple", "downDepart", "1\tFruit");
            Assert.Equal(new[] { "127.0.0.63|Delete plu data...|Success" }, Run(new[] { "ClearPLU" }, Typed("127.0.0.63")));
            Assert.False(File.Exists(Path.Combine(dir, "downPlu")));
            Assert.True(File.Exists(Path.Combine(dir, "downDepart")));
        }

        [Fact]
        public void ClearLabelBacksUpAndRemovesEveryLabel()
        {
            // Slots 1 and 3 hold labels, and the rows are captioned with those slot numbers. Every
            // D_ file of those slots, including the map of slot 1, is removed after its label is
            // backed up.
            string dir = Scale("127.0.0.64", new string[0], "D_downloadLabelFormat_01", "label one",
                "D_downloadLabelBakMap_01", "map one", "D_downloadLabelFormat_03", "label three");
            Assert.Equal(new[] { "127.0.0.64|1|Success", "127.0.0.64|3|Success" }, Run(new[] { "ClearLabel" }, Typed("127.0.0.64")));
            Assert.Empty(Directory.GetFiles(dir, "D_*"));
            // The backup path holds the language folder (Label under id 0, English under id 1) and
            // the slot's number, and the file holds the label's text.
            Assert.Contains(@"\Label\01_a", listener.Message);
            Assert.Equal("label one", File.ReadAllText(listener.Message));
            Assert.Equal("label three", File.ReadAllText(listener.Message03));

            Scale("127.0.0.64", new string[0], "D_downloadLabelFormat_02", "label two", "D_downloadLabelFormat_03", "label three");
            // The language id is set back after each run so the other tests see 0.
            Pub.CurrentlyLanguageId = 1;
            Run(new[] { "ClearLabel" }, Typed("127.0.0.64"));
            Pub.CurrentlyLanguageId = 0;
            Assert.Contains(@"\English\0_02_a", listener.Message01);
            Assert.Equal("label two", File.ReadAllText(listener.Message01));
            Assert.Equal("label three", File.ReadAllText(listener.Message03));

            // Another language id leaves no backup path: the scale can't write it, the label stays.
            Scale("127.0.0.64", new string[0], "D_downloadLabelFormat_02", "label two");
            Pub.CurrentlyLanguageId = 7;
            string[] rows = Run(new[] { "ClearLabel" }, Typed("127.0.0.64"));
            Pub.CurrentlyLanguageId = 0;
            Assert.Equal(new[] { "127.0.0.64|2|Failure" }, rows);
            Assert.True(File.Exists(Path.Combine(dir, "D_downloadLabelFormat_02")));

            // A scale that does not answer gets no task.
            Scale("127.0.0.65", new[] { "ProtocolType=0" }, "D_downloadLabelFormat_01", "label one");
            Assert.Empty(Run(new[] { "ClearLabel" }, Typed("127.0.0.65")));
        }

        [Fact]
        public void ConnectionSendsEachFileTheDeviceTypeTakes()
        {
            string plu = TestEnv.WriteFile("send/plu.txt", "plu"), u500 = TestEnv.WriteFile("send/u500.bin", "u500"),
                p550 = TestEnv.WriteFile("send/p550.bin", "p550");
            Machine("127.0.0.71");
            Machine("127.0.0.72");
            Machine("127.0.0.73");
            string one = Scale("127.0.0.71", new[] { "DeviceType=1" }), two = Scale("127.0.0.72", new[] { "DeviceType=2" });
            // The caption comes from the task's id (downPlu is task 1); :2 is the label index, slot 3.
            TestEnv.WriteLanguage(new string[0], new[] { "[TaskItems]", "1=PLU" });
            // Each device takes only its kind of file: type 1 gets ddpnt550 but not ddu500, and
            // type 2 gets ddu500 but not ddpnt550. The stored names show that downPlu and the
            // label also reach type 1.
            string[] rows = Run(new[] { "Connection", "downPlu=" + plu, "ddu500=" + u500, "ddpnt550=" + p550, "D_downloadLabelFormat:2=" + plu }, SelectAll);
            // The names are sorted descending so they compare in a fixed order, with scale.ini
            // left out.
            Assert.Equal(new[] { "downPlu", "ddpnt550", "D_downloadLabelFormat_03" }, Directory.GetFiles(one).Select(Path.GetFileName).Where(f => f != "scale.ini").OrderByDescending(f => f));
            Assert.Equal("u500", File.ReadAllText(Path.Combine(two, "ddu500")));
            Assert.False(File.Exists(Path.Combine(two, "ddpnt550")));
            Assert.Equal(7, rows.Length);
            Assert.Equal("127.0.0.71|PLU|Success", rows[0]);
            Assert.Equal("127.0.0.73|communication exceptions|Failure", rows[6]);

            // A name that is no tcmdname, or a label index that is no number, gets the usage line.
            Assert.Equal(1, Main("Connection", "Bogus=" + plu));
            Assert.Equal(1, Main("Connection", "downPlu:x=" + plu));
        }

        [Fact]
        public void FontSendsTheFontSetOfTheCountryType()
        {
            // The font set whose CountryType matches the scale's is sent. a.fnt arrives stored as
            // 70, the number paired with it in Files. skip.fnt, paired with 0 and never written,
            // gives no row.
            TestEnv.WriteFile("Font/Config.ini", "[Fonts]", "Count=1", "[Font1]", "CountryType=3", "Caption=Latin", "Files=a.fnt:70,skip.fnt:0");
            TestEnv.WriteFile("Font/Latin/a.fnt", "font a");
            string dir = Scale("127.0.0.81", new[] { "CountryType=3" });
            Assert.Equal(new[] { "127.0.0.81|a.fnt|Success" }, Run(new[] { "Font" }, Typed("127.0.0.81")));
            Assert.Equal("font a", File.ReadAllText(Path.Combine(dir, "70")));
            Assert.Empty(Run(new[] { "Font" }, Typed("127.0.0.82")));
        }

        [Fact]
        public void DownloadprogrammeSendsTheFileAsDOWNLOAD()
        {
            string file = TestEnv.WriteFile("send/programme.bin", "programme");
            string dir = Scale("127.0.0.91", new string[0]);
            Assert.Equal(new[] { "127.0.0.91|Download programme...|Success" }, Run(new[] { "Downloadprogramme", file }, Typed("127.0.0.91")));
            Assert.Equal("programme", File.ReadAllText(Path.Combine(dir, "DOWNLOAD")));
        }
    }
}
