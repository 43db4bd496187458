using System;
using System.IO;

namespace LS2.Class
{
    /// <summary>Appends time-stamped lines to Log\LS2.log under the program's folder.</summary>
    public class TLog
    {
        public void addLog(string text)
        {
            File.AppendAllText(Pub.engendertmpfile("Log", "LS2.log"),
                DateTime.Now.ToString(Pub.DBDateTimeFormat) + " " + text + Environment.NewLine);
        }
    }
}
