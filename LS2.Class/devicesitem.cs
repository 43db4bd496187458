using System.IO;
using System.Windows.Forms;

namespace LS2.Class
{
    /// <summary>
    /// A scale and, once queued, one task for it; the device calls go through the scale SDK.
    /// </summary>
    public class devicesitem
    {
        private string machineid = "";
        private string host = "";
        private int port = 5002;
        private int baudrate = 115200;
        private string commname = "";
        private deviceoption mode = deviceoption.Ethernet;
        private string nickname = "";
        private string deviceid = "";
        private int state = 0;
        private uint id = 0;
        private QuanotraLs2Dll.tcmdname command;
        private string caption = "";
        private int addr = 0;
        private string transactfile1 = "";
        private int labelindex = 0;
        private ScaleInfo sdkdeviceinfo = new ScaleInfo();
        private ScaleInfo deviceinfo = new ScaleInfo();
        private bool connected = false;

        public devicesitem(string machineid)
        {
            this.machineid = machineid;
        }

        public string MachineId { get { return machineid; } }
        public string Host { get { return host; } set { host = value; } }
        public int Port { get { return port; } set { port = value; } }
        public int BaudRate { get { return baudrate; } set { baudrate = value; } }
        public string CommName { get { return commname; } set { commname = value; } }
        public deviceoption Mode { get { return mode; } set { mode = value; } }
        public string Nickname { get { return nickname; } set { nickname = value; } }
        public string DeviceID { get { return deviceid; } set { deviceid = value; } }
        public int State { get { return state; } set { state = value; } }
        public uint ID { get { return id; } set { id = value; } }
        public QuanotraLs2Dll.tcmdname Command { get { return command; } set { command = value; } }
        public string Caption { get { return caption; } set { caption = value; } }
        public int Addr { get { return addr; } set { addr = value; } }
        public string Transactfile1 { get { return transactfile1; } set { transactfile1 = value; } }
        public int LabelIndex { get { return labelindex; } set { labelindex = value; } }
        public ScaleInfo SdkDeviceInfo { get { return sdkdeviceinfo; } }
        public ScaleInfo DeviceInfo { get { return deviceinfo; } }

        public void Assign(devicesitem e)
        {
            host = e.host;
            port = e.port;
            baudrate = e.baudrate;
            commname = e.commname;
            mode = e.mode;
            nickname = e.nickname;
            deviceid = e.deviceid;
            state = e.state;
            id = e.id;
            command = e.command;
            caption = e.caption;
            addr = e.addr;
            transactfile1 = e.transactfile1;
            labelindex = e.labelindex;
            sdkdeviceinfo = e.sdkdeviceinfo;
        }

        /// <summary>Asks the scale for its port, protocol and address; ProtocolType 0 when it does not answer.</summary>
        public void GetDeviceInfoNonThread()
        {
            sdkdeviceinfo = QuanotraLs2Dll.GetDeviceInfo(host);
        }

        public int GetDeviceType(uint host, int port, int protocoltype)
        {
            return QuanotraLs2Dll.GetDeviceType(host);
        }

        /// <summary>Has the scale write its 32 label slot flags to file; no file when it does not answer.</summary>
        public void GetlabelIndex(string host, int port, int protocoltype, string file)
        {
            if (File.Exists(file)) File.Delete(file);
            QuanotraLs2Dll.GetLabelIndex(host, file);
        }

        /// <summary>Connects to the scale, showing the host in status, and reads its DeviceInfo.</summary>
        public void open(Form owner, Control status, ProgressBar progress)
        {
            if (status != null) status.Text = host;
            if (progress != null) progress.Value = progress.Minimum;
            deviceinfo = QuanotraLs2Dll.GetDeviceInfo(host);
            connected = deviceinfo.ProtocolType != 0;
        }

        public bool Connection()
        {
            return connected;
        }

        public void close()
        {
            connected = false;
        }

        /// <summary>Sends Transactfile1 under Command (and label slot LabelIndex).</summary>
        public bool SendFile()
        {
            return connected && QuanotraLs2Dll.Download(host, command, labelindex, transactfile1);
        }

        /// <summary>Receives what the scale holds under cmd (and label slot LabelIndex) into Transactfile1.</summary>
        public bool ReceiveFile(QuanotraLs2Dll.tcmdname cmd)
        {
            return connected && QuanotraLs2Dll.Upload(host, cmd, labelindex, transactfile1);
        }

        /// <summary>Removes what Command names on the scale.</summary>
        public bool Delete()
        {
            return connected && QuanotraLs2Dll.Delete(host, command, labelindex);
        }
    }
}
