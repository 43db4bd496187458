using System;
using System.Collections.Generic;
using System.Data;

namespace LS2.Class
{
    /// <summary>The scales of the MachineManger table.</summary>
    public class devices : List<devicesitem>
    {
        /// <summary>
        /// Replaces the list with the rows of the first table: machineid, host, port, baudrate,
        /// comname, mode (0 Ethernet, 1 serial), Nickname, DeviceID, State.
        /// </summary>
        public void loadDevice(DataSet ds)
        {
            Clear();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                devicesitem item = new devicesitem(row["machineid"].ToString());
                item.Host = row["host"].ToString();
                item.Port = Convert.ToInt32(Pub.GetDefIntVal(row["port"].ToString()));
                item.BaudRate = Convert.ToInt32(Pub.GetDefIntVal(row["baudrate"].ToString()));
                item.CommName = row["comname"].ToString();
                item.Mode = (deviceoption)Convert.ToInt32(Pub.GetDefIntVal(row["mode"].ToString()));
                item.Nickname = row["Nickname"].ToString();
                item.DeviceID = row["DeviceID"].ToString();
                item.State = Convert.ToInt32(Pub.GetDefIntVal(row["State"].ToString()));
                Add(item);
            }
        }

        /// <summary>Closes every link its items opened.</summary>
        public void StopThread()
        {
            for (int i = 0; i < Count; i++)
                this[i].close();
        }
    }
}
