/*
 * Checks Pub's static helpers against the shared SQLite database and files in the program folder.
 * The areas covered are loading scales from MachineManger, saving grid column widths, exporting
 * grid rows and query results to text and Excel, picking language files, enabling controls by mode
 * and tag, and string conversions. Pub keeps the device list and language id in static members, so
 * a test that changes them puts them back, and TestEnv turns off parallel runs.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using LS2.Class;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace LS2.Tests
{
    public class PubTests
    {
        public PubTests()
        {
            TestEnv.Init();
        }

        private static DataGridView Grid()
        {
            // Three columns with lower-case data property names, Secret hidden and no new-row
            // placeholder, so exactly two rows reach the exports.
            DataGridView g = new DataGridView();
            g.AllowUserToAddRows = false;
            foreach (string name in new[] { "Code", "Name", "Secret" })
            {
                DataGridViewTextBoxColumn c = new DataGridViewTextBoxColumn();
                c.Name = name;
                c.DataPropertyName = name.ToLower();
                g.Columns.Add(c);
            }
            g.Columns["Secret"].Visible = false;
            g.Rows.Add("1", "Apple", "x");
            g.Rows.Add("2", "Pear", "y");
            return g;
        }

        [Fact]
        public void RefreshDeviceLoadsTheMachineTable()
        {
            DbClass db = new DbClass();
            // Clearing the table first makes the one inserted row the whole device list.
            db.PostRows("delete from MachineManger");
            db.PostRows("insert into MachineManger(machineid, host, port, mode, DeviceID, State) values(7, '127.0.0.31', 5003, 1, 'S7', 2)");
            Pub.RefreshDevice();
            Assert.Single(Pub.device1);
            devicesitem d = Pub.device1[0];
            Assert.Equal("7", d.MachineId);
            Assert.Equal("127.0.0.31", d.Host);
            Assert.Equal(5003, d.Port);
            // A mode of 1 in the table comes back as deviceoption.Serial, and the numeric machine
            // id comes back as the text "7".
            Assert.Equal(deviceoption.Serial, d.Mode);
            Assert.Equal("S7", d.DeviceID);
            Assert.Equal(2, d.State);
        }

        [Fact]
        public void GridConfigBringsColumnWidthsBack()
        {
            DataGridView g = Grid();
            g.Columns["Name"].Width = 123;
            // Widths saved under test.grid are applied to a fresh grid column by column, here 123
            // for Name.
            Pub.SaveGridConfig(g, "test.grid");
            DataGridView other = Grid();
            Pub.LoadGridConfig(other, "test.grid");
            Assert.Equal(123, other.Columns["Name"].Width);
        }

        [Fact]
        public void SaveTextWritesVisibleColumnsToTxtAndXls()
        {
            string txt = Path.Combine(TestEnv.Dir, "grid.txt");
            Pub.SaveText(txt, Grid());
            // The text export holds visible cells only, tab-separated, with no header line, so
            // Secret's x and y never appear.
            Assert.Equal(new[] { "1\tApple", "2\tPear" }, File.ReadAllLines(txt));

            string xls = Path.Combine(TestEnv.Dir, "grid.xls");
            Pub.SaveText(xls, Grid());
            using (FileStream fs = File.OpenRead(xls))
            {
                ISheet sheet = new HSSFWorkbook(fs).GetSheetAt(0);
                // The Excel header row uses each column's lower-case data property name and leaves
                // cell 2 empty for the hidden column. Data starts on row 1, so Pear sits on row 2.
                Assert.Equal("code", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("name", sheet.GetRow(0).GetCell(1).StringCellValue);
                Assert.Null(sheet.GetRow(0).GetCell(2));
                Assert.Equal("Pear", sheet.GetRow(2).GetCell(1).StringCellValue);
            }
        }

        [Fact]
        public void SaveTxtWritesBooleansAsDigitsAndNoFileForNoRows()
        {
            DbClass db = new DbClass();
            db.PostRows("drop table if exists Flags");
            db.PostRows("create table Flags(id integer, flag boolean)");
            db.PostRows("insert into Flags values(1, 1), (2, 0)");
            string file = Path.Combine(TestEnv.Dir, "flags.txt");
            Pub.SaveTxt(file, "select id, flag from Flags order by id");
            // Each line ends with a tab after its last field, and the boolean column is written as
            // 1 or 0.
            Assert.Equal(new[] { "1\t1\t", "2\t0\t" }, File.ReadAllLines(file));

            string none = Path.Combine(TestEnv.Dir, "none.txt");
            // Deleting first stops a file from an earlier run from hiding the rule that an empty
            // result writes no file.
            File.Delete(none);
            Pub.SaveTxt(none, "select id, flag from Flags where id = 9");
            Assert.False(File.Exists(none));
        }

        [Fact]
        public void LanguageFileFollowsTheStoredIdAndTheOption()
        {
            TestEnv.WriteLanguage(new[] { "[SystemString]", "Online=PLU online" }, new[] { "[SystemString]", "Online=Label online" });
            // Id 0 picks language 0 from Language.ini, and its label file is used until the option
            // changes.
            Pub.CurrentlyLanguageId = 0;
            Assert.Equal(0, Pub.CurrentlyLanguageId);
            Assert.EndsWith("lang_label.ini", Pub.CurrentlyLanguage);
            Pub.SetLanguageOption(LanguageOption.loPLU);
            Assert.EndsWith("lang_plu.ini", Pub.CurrentlyLanguage);
            // The lookup reads the file of the current option and returns the key itself, like
            // Offline, when no entry exists.
            Assert.Equal("PLU online", Pub.systemstringdefine1.IndexOf("Online"));
            Pub.SetLanguageOption(LanguageOption.loLabel);
            Assert.Equal("Label online", Pub.systemstringdefine1.IndexOf("Online"));
            Assert.Equal("Offline", Pub.systemstringdefine1.IndexOf("Offline"));
            Pub.CurrentlyLanguageId = 5;
            Assert.Equal(5, Pub.CurrentlyLanguageId);
            // Id 5 is not in the list, so the id is kept but the language path is empty.
            Assert.Equal("", Pub.CurrentlyLanguage);
            // The id is static, so it is reset here; otherwise the next test would inherit 5.
            Pub.CurrentlyLanguageId = 0;
        }

        [Fact]
        public void ControlsAreEnabledByModeAndTag()
        {
            Panel form = new Panel();
            TextBox plain = new TextBox();
            TextBox key = new TextBox { Tag = "1" };
            Button locked = new Button { Tag = "2" };
            CheckBox open = new CheckBox { Tag = "99" };
            Panel skipped = new Panel { Tag = "99" };
            TextBox inside = new TextBox();
            skipped.Controls.Add(inside);
            form.Controls.AddRange(new Control[] { plain, key, locked, open, skipped });

            // Browse disables untagged controls and greys them with InactiveCaption. Tag 99 keeps
            // a control enabled, and a tag 99 panel keeps the controls inside it enabled too.
            Pub.IsControlsEanbled(form, ControlOption.coBrowse);
            Assert.False(plain.Enabled);
            Assert.Equal(System.Drawing.SystemColors.InactiveCaption, plain.BackColor);
            Assert.True(open.Enabled);
            Assert.True(inside.Enabled);

            // Append enables plain and tag 1 controls but not tag 2.
            Pub.IsControlsEanbled(form, ControlOption.coAppend);
            Assert.True(plain.Enabled);
            Assert.True(key.Enabled);
            Assert.False(locked.Enabled);

            // Edit disables tag 1 controls again while plain ones stay enabled.
            Pub.IsControlsEanbled(form, ControlOption.coEdit);
            Assert.True(plain.Enabled);
            Assert.False(key.Enabled);

            Pub.IsControlsEanbled(form, ControlOption.coSave);
            Assert.False(plain.Enabled);
            Assert.True(open.Enabled);
        }

        [Fact]
        public void StringHelpers()
        {
            // A comma and space become a line break, "#13" becomes a line break, a line break with
            // its surrounding spaces becomes a comma, and a line break becomes "#13".
            Assert.Equal("a\r\nb", Pub.converttostringrn("a, b"));
            Assert.Equal("x\r\ny", Pub.converttostringrntt("x#13y"));
            Assert.Equal("a,b", Pub.converttostringdot("a \r\n b"));
            Assert.Equal("a#13b", Pub.converttostringenter("a\r\nb"));
            // QuotedStr doubles inner quotes and wraps the text, giving '' for null; the number
            // helpers return "0" for text that does not parse.
            Assert.Equal("'O''Hara'", Pub.QuotedStr("O'Hara"));
            Assert.Equal("''", Pub.QuotedStr(null));
            Assert.Equal("12", Pub.GetDefIntVal("12"));
            Assert.Equal("0", Pub.GetDefIntVal("1x"));
            Assert.Equal("2", Pub.GetDefFloatVal("2"));
            Assert.Equal("0", Pub.GetDefFloatVal("x"));
            Assert.True(Pub.IsNum("3"));
            Assert.False(Pub.IsNum("x"));
        }
    }
}
