/*
 * Holds application-wide static state and helpers for a Windows Forms client: shared device,
 * language and string-definition objects, the current user, and a private DbClass for queries. The
 * language id lives in system.ini beside the executable, and LngOption decides whether the
 * language's PLU name or label name is used. The other helpers save and restore DataGridView
 * column widths, export grid or query data as tab-separated text, and convert between comma, CRLF
 * and #13-separated text. They also enable or disable form controls according to an edit mode and
 * each control's Tag.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Data;
using Wisdor.DataAccessLayer;
namespace LS2.Class
{
    /// <summary>
    /// Plain data holder used as Pub.CurUserInfo; its fields start as 0 and empty strings.
    /// </summary>
    public class UserInfo
    {
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public string UserName
        {
            get { return username; }
            set { username = value; }
        }
        public string PassWord
        {
            get { return password; }
            set { password = value; }
        }
        private int id = 0;
        private string username = "";
        private string password = "";
    }
    public class Pub
    {
        public static string PostErrorMsg = "Post data fail";
        public const string DBDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Created when Pub is first used. The query helpers below open their own connection from
        /// DbClass.connectionString at call time, so they still work if the string was set after
        /// this instance was built.
        /// </summary>
        private static DbClass db1=new DbClass();
        private static LanguageOption LngOption=LanguageOption.loLabel;
        /// <summary>
        /// Returns the input unchanged when it parses as an int, otherwise "0": "42" gives "42",
        /// while "4.2" or "" gives "0". Whitespace around a number is accepted and kept in the
        /// result.
        /// </summary>
        public static string GetDefIntVal(string s)
        {
            int i;
            if (int.TryParse(s, out i)) return s;
            return "0";
        }
        /// <summary>
        /// Same as GetDefIntVal, but any float is accepted under the current culture's decimal
        /// separator.
        /// </summary>
        public static string GetDefFloatVal(string s)
        {
            float i;
            if (float.TryParse(s, out i)) return s;
            return "0";
        }
        public static Languages language1=new Languages();
        public static devices device1 = new devices();
        public static devices selectdevice = new devices();
        public static TranslateLanguage translate1=new TranslateLanguage();
        public static SystemStringDefines systemstringdefine1 = new SystemStringDefines();
        public static UserInfo CurUserInfo = new UserInfo();
        /// <summary>
        /// Writes one "Name,Width" line per column, in column order, to the Config folder under the
        /// startup directory, replacing any earlier file. LoadGridConfig reads the same file back.
        /// </summary>
        public static void SaveGridConfig(DataGridView g, string name)
        {
            string fname = engendertmpfile("Config", name);
            using (FileStream fs = new FileStream(fname, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                using (StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.Default))
                {
                    for (int i = 0; i < g.Columns.Count; i++)
                    {
                        string l = g.Columns[i].Name + "," + g.Columns[i].Width.ToString();
                        sw.WriteLine(l);
                    }
                }
            }
        }
        /// <summary>
        /// A missing file leaves the grid unchanged.
        /// </summary>
        public static void LoadGridConfig(DataGridView g, string name)
        {
            string fname = engendertmpfile("Config", name);
            if (!File.Exists(fname)) return;
            using (FileStream fs = new FileStream(fname, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default))
                {
                    string line = "";
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] w = line.Split(',');
                        // Each saved column name must still exist in the grid and each width must
                        // be an integer; e.g. the line "Price,80" sets column Price to 80 pixels.
                        g.Columns[w[0]].Width = Convert.ToInt32(w[1]);
                    }
                }
            }
        }
        /// <summary>
        /// Stores the option, then clears systemstringdefine1 and reloads it through LoadPLUorLab.
        /// </summary>
        public static void SetLanguageOption(LanguageOption option)
        {
            LngOption = option;
            systemstringdefine1.Clear();
            systemstringdefine1.LoadPLUorLab();
        }
        /// <summary>
        /// Reads and writes key Languageid in section default of system.ini in the startup folder.
        /// A missing key reads as 0, and a non-numeric value makes Convert.ToInt32 throw.
        /// </summary>
        public static int CurrentlyLanguageId
        {
            get
            {
                string iniFileName = Application.StartupPath + "\\system.ini";
                inifiles iniFile = new inifiles(iniFileName);
                return Convert.ToInt32(iniFile.IniReadValue("default","Languageid","0"));
            }
            set
            {
                 string iniFileName = Application.StartupPath + "\\system.ini";
                inifiles iniFile = new inifiles(iniFileName);
                iniFile.IniWriteValue("default", "Languageid", value.ToString());
            }
        }
        /// <summary>
        /// Looks up the stored id in language1 and returns the language's PLU or label name
        /// depending on LngOption, or an empty string when no language has that id. TaskItems uses
        /// this result as the path of its caption ini file.
        /// </summary>
        public static string CurrentlyLanguage
        {
            get
            {
                string iniFileName = Application.StartupPath + "\\system.ini";
                inifiles iniFile = new inifiles(iniFileName);
                int langid = Convert.ToInt32(iniFile.IniReadValue("default", "Languageid", "0"));
                LanguageItem l = language1.IndexOf(langid);
                if (l == null) return "";
                else
                    if (LngOption == LanguageOption.loPLU) return l.LanguagePlu;
                    else return l.LanguageLabel;
            }
        }
        /// <summary>
        /// Both folder builders return StartupPath\dir\ with a trailing backslash, creating the
        /// folder first if needed, so callers can append a file name directly.
        /// </summary>
        public static string engendertmpdir(string dir)
        {
            string fname = Application.StartupPath + "\\" + dir + "\\";
            if (!Directory.Exists(fname))
            {
                Directory.CreateDirectory(fname);
            }
            return fname;
        }
        public static string engendertmpfile(string dir, string name)
        {
            string fname = Application.StartupPath + "\\" + dir + "\\";
            if (!Directory.Exists(fname))
            {
                Directory.CreateDirectory(fname);
            }
            return fname + name;
        }
        /// <summary>
        /// Places the file in the Debug folder.
        /// </summary>
        public static string engendertmpfile(string name)
        {
            return engendertmpfile("Debug", name);
        }
        /// <summary>
        /// Loads the MachineManger rows into a DataSet over a fresh connection and passes them to
        /// device1.loadDevice.
        /// </summary>
        public static void RefreshDevice()
        {
            DataSet ds = new DataSet();
            ds = db1.ReadRows(ds, "select machineid,host,port,baudrate,comname,mode,Nickname,DeviceID,State from MachineManger");
            Pub.device1.loadDevice(ds);
        }
        /// <summary>
        /// Wraps text in single quotes for SQL and doubles each embedded quote, so it's becomes
        /// 'it''s'; null gives ''.
        /// </summary>
        public static string QuotedStr(string s)
        {
            return "'" + (s ?? "").Replace("'", "''") + "'";
        }
        /// <summary>
        /// Turns comma-separated text into trimmed lines joined by CRLF; e.g. "a, b,c" becomes a, b
        /// and c on three lines. converttostringdot reverses this.
        /// </summary>
        public static string converttostringrn(string txt)
        {
            string[] w = txt.Split(',');
            string newstr = "";
            for (int i = 0; i < w.Count(); i++)
            {
                newstr += w[i].Trim();
                if (i < w.Count() - 1)
                {
                    newstr += '\r'; newstr += '\n';
                }
            }
            return newstr;
        }
        /// <summary>
        /// Reverses converttostringenter. It splits on '#' and drops the first two characters of
        /// each piece after the first, which are the "13" left by a #13 marker; e.g. "a#13b"
        /// becomes "a", CRLF, "b". Each such piece must be at least two characters long, or
        /// Substring throws.
        /// </summary>
        public static string converttostringrntt(string txt)
        {
            string[] w = txt.Split('#');
            string newstr = "";
            for (int i = 0; i < w.Count(); i++)
            {
                if (i > 0)
                    newstr += w[i].Substring(2, w[i].Length-2).Trim();
                else
                    newstr += w[i].Trim();
                if (i < w.Count() - 1)
                {
                    newstr += '\r'; newstr += '\n';
                }
            }
            return newstr;
        }
        /// <summary>
        /// Splits on LF and trims each line, which also removes a trailing CR, then joins the lines
        /// with commas; e.g. "a\r\nb " gives "a,b".
        /// </summary>
        public static string converttostringdot(string txt)
        {
            string[] w = txt.Split('\n');
            string newstr = "";
            for (int i = 0; i < w.Count(); i++)
            {
                newstr += w[i].Trim();
                if (i < w.Count() - 1)
                {
                    newstr += ",";
                }
            }
            return newstr;
        }
        /// <summary>
        /// Splits the same way as converttostringdot but joins with the literal text #13, the form
        /// converttostringrntt reads back.
        /// </summary>
        public static string converttostringenter(string txt)
        {
            string[] w = txt.Split('\n');
            string newstr = "";
            for (int i = 0; i < w.Count(); i++)
            {
                newstr += w[i].Trim();
                if (i < w.Count() - 1)
                {
                    newstr += "#13";
                }
            }
            return newstr;
        }
        public static bool IsNum(string value)
        {
            try
            {
                Convert.ToDouble(value);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Only controls with no children reach IsEanbled; a container with children is walked but
        /// never changed itself. A child whose Tag is "99" is skipped together with its whole
        /// subtree, so it keeps its current state.
        /// </summary>
        public static void IsControlsEanbled(Control oCtr,ControlOption mode)
        {
            if (oCtr == null)
            {
                return;
            }
            if (!oCtr.HasChildren) //控件没有孩子节点
            {
                IsEanbled(oCtr,mode);
            }
            else  //有
            {
                for (int i = 0; i < oCtr.Controls.Count; i++)
                {
                    if ((oCtr.Controls[i].Tag != null) && (oCtr.Controls[i].Tag.ToString() == "99"))
                    {
                        continue;
                    }
                    //递归调用
                    IsControlsEanbled(oCtr.Controls[i],mode);
                }
            }
        }
        /// <summary>
        /// A .xls name, in any letter case, is written as the same name ending in txt (report.xls
        /// becomes report.txt), gets a header of the visible columns' DataPropertyName values, and
        /// is then passed to QuanotraLs2Dll._ExportFileToXls. Other names get data rows only. Cells
        /// are tab-separated with the trailing tab removed, and every visible cell must have a
        /// non-null Value. Nothing is written for an empty grid, and the method returns true
        /// whenever it does not throw.
        /// </summary>
        public static bool SaveText(string filename, DataGridView grid)
        {
            bool xls = false;
            String line = "";
            if (Path.GetExtension(filename).ToUpper() == ".XLS")
            {
                xls = true;
                filename = filename.Substring(0, filename.Length - 3);
                filename = filename + "txt";
            }
           if (grid.RowCount > 0)
            {
                using (StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.Default))
                {
                    if (xls)
                    {
                        for (int i = 0; i < grid.ColumnCount; i++)
                        {
                            if (grid.Columns[i].Visible)
                                line = line + grid.Columns[i].DataPropertyName + '\t';
                        }
                        if (line.Length > 0) line = line.Substring(0, line.Length - 1);
                        sw.WriteLine(line);
                    }
                    for (int i = 0; i < grid.RowCount; i++)
                    {
                        line = "";
                        for (int j = 0; j < grid.ColumnCount; j++)
                        {
                            if (grid.Columns[j].Visible) line = line + grid.Rows[i].Cells[j].Value.ToString() + '\t';
                        }
                        if (line.Length > 0) line = line.Substring(0, line.Length - 1);
                        sw.WriteLine(line);
                    }
                }
                if (xls) QuanotraLs2Dll._ExportFileToXls(filename);
            }
            return true;
        }
        /// <summary>
        /// Runs sql over a fresh connection and writes each row as tab-separated text with no
        /// header and a tab after every field, including the last. Boolean columns are written as 1
        /// for true and 0 for false or null. No file is written when the query returns no rows.
        /// </summary>
        public static bool SaveTxt(string filename, string sql)
        {
            DataTable dt = new DataTable();
            dt = db1.ReadRows(dt, sql);
            if (dt.Rows.Count > 0)
            {
                using (StreamWriter sw = new StreamWriter(filename, false, System.Text.Encoding.Default))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow rw = dt.Rows[i];
                        string line = "";
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            int itype=0;
                            if (dt.Columns[j].DataType == System.Type.GetType("System.Boolean")) itype = 2;
                            switch (itype)
                            {
                                case 2:
                                    if (rw[j].ToString().ToUpper() == "TRUE")
                                    {
                                        line = line + "1" + "\t";
                                    }
                                    else
                                    {
                                        line = line + "0" + "\t";
                                    }
                                    break;
                                default:
                                    line = line + rw[j].ToString() + "\t";
                                    break;
                            }
                        }
                        sw.WriteLine(line);
                    }
                    sw.Close();
                }
            }
            return true;
        }

        /// <summary>
        /// isRead is always true. The mode switch therefore enables the control for coAppend, and
        /// for coEdit unless its Tag is "1". It disables the control for coBrowse, coSave,
        /// coCancel, and coEdit with Tag "1". Only the listed control types are touched.
        /// </summary>
        private static void IsEanbled(Control oCtr, ControlOption mode)
        {
            bool isRead = true;
            if (oCtr is TextBox || oCtr is CheckBox || oCtr is ComboBox || oCtr is DateTimePicker || oCtr is Button || oCtr is GroupBox || oCtr is RadioButton)
            {
            switch (mode)
            {
                case ControlOption.coBrowse:
                    oCtr.Enabled=!isRead;
                    break;
                case ControlOption.coAppend:
                    oCtr.Enabled =isRead;
                    break;
                case ControlOption.coEdit:
                    if (oCtr.Tag != null)
                    {
                        if (oCtr.Tag.ToString() == "1")
                        {
                            oCtr.Enabled = !isRead;
                        }
                        else
                        {
                            oCtr.Enabled = isRead;
                        }
                    }
                    else
                    {
                        oCtr.Enabled=isRead;
                    }
                    break;
                case ControlOption.coSave:
                    oCtr.Enabled = !isRead;
                    break;
                case ControlOption.coCancel:
                    oCtr.Enabled = !isRead;
                    break;
            }
            // These Tag overrides run after the mode switch, so Tag "2" always disables the
            // control and Tag "99" always enables it, whatever the mode.
            if ((oCtr.Tag != null))
            {
                switch(oCtr.Tag.ToString())
                {
                    case "2":
                        oCtr.Enabled = !isRead;
                            break;
                    case "99":
                        oCtr.Enabled = true;
                        break;
                }
            }
            // The background follows the final Enabled state: Window when enabled, InactiveCaption
            // when disabled.
            if ((oCtr is TextBox) || (oCtr is ComboBox))
            {
                if (oCtr.Enabled)
                {
                    oCtr.BackColor = SystemColors.Window;
                }
                else
                {
                    oCtr.BackColor = SystemColors.InactiveCaption;
                }
            }
            }

        }
    }
}
