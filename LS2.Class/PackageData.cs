using System.Data;
using System.IO;
using System.Text;

namespace LS2.Class
{
    /// <summary>
    /// The files of the key tasks, in the Debug folder: a table is written as in Pub.SaveTxt, a
    /// line a row and a tab after each value.
    /// </summary>
    public class PackageData
    {
        public string HotKeyPackage(DataTable dt)
        {
            return ExecuteDownFile(QuanotraLs2Dll.tcmdname.downHotkey, dt);
        }

        /// <summary>The file to send for cmd, holding the rows of dt when there is one.</summary>
        public string ExecuteDownFile(QuanotraLs2Dll.tcmdname cmd, DataTable dt)
        {
            string filename = Pub.engendertmpfile(cmd.ToString() + ".txt");
            using (StreamWriter sw = new StreamWriter(filename, false, Encoding.Default))
            {
                for (int i = 0; dt != null && i < dt.Rows.Count; i++)
                {
                    StringBuilder line = new StringBuilder();
                    foreach (object value in dt.Rows[i].ItemArray)
                        line.Append(value is bool ? ((bool)value ? "1" : "0") : value.ToString()).Append('\t');
                    sw.WriteLine(line.ToString());
                }
            }
            return filename;
        }

        /// <summary>The file to receive the data of cmd into.</summary>
        public string ExecuteUpFile(QuanotraLs2Dll.tcmdname cmd, string name)
        {
            return Pub.engendertmpfile(cmd.ToString() + name + ".txt");
        }
    }
}
