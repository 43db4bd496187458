/*
 * Presents a modal dialog for choosing target devices and turns that choice into a numbered task
 * list in Pub.selectdevice for the communication window. Callers set Option, and may register
 * download entries with AddFiles or call Downloadprogramme, before execute shows the dialog. On
 * load, the form posts the monitor file's lines to a DbClass, fills the grid from Pub.device1 and
 * restores the connection settings saved in system.ini. The Execute button takes either the
 * typed-address path or the checked-grid-rows path. Each chosen device goes through CheckItem,
 * whose Option branch queues tasks through AddDevice before the list is handed to cmmwid. On
 * closing, the monitor thread is stopped and the connection choices are written back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;

using LS2.Class;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Sockets;

namespace LS2 {
    /// <summary>
    /// Instances are created, configured through Option, AddFiles or Downloadprogramme, and shown
    /// through execute, so the same object keeps Files and the task counter between showings.
    /// </summary>
    public class Devicedbctl : Form {
        /// <summary>
        /// Holds the Host of the grid row most recently checked in CellContentClick. In clear-label
        /// mode button3 copies it into the address box.
        /// </summary>
        private String IPaddress;
        
        private System.ComponentModel.IContainer components = null;

        private TabControl tabControl1;
        private TabPage tabPage21;
        private TabPage tabPage22;
        private Button button3;
        private Button button4;
        private DataGridView dataGridView1;
        private Panel panel1;
        private CheckedListBox checkedListBox1;
        private CheckBox checkall1;
        private GroupBox groupBox1;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private Panel panel2;
        private Label label2;
        private Label label1;
        private Panel panel3;
        private TextBox ipaddressedt;
        private Label label4;
        private ComboBox baudratelist;
        private ComboBox comportlist;
        private Panel panel4;
        private CheckBox devicecheckall;
        /// <summary>
        /// Filled from Font\Config.ini in the constructor when that file exists, and looked up by
        /// country type in the Font branch of CheckItem.
        /// </summary>
        private FontManagers fontmanager1 = new FontManagers();
        /// <summary>
        /// Used by CheckItem to read the Hotkey table. The load handler posts the monitor lines
        /// through a local DbClass, not this field.
        /// </summary>
        private DbClass db1 = new DbClass();
		/// <summary>
		/// Backs the device grid. RefreshDb adds its rows in the same order as Pub.device1, and
		/// MultiExecuteTask relies on that order.
		/// </summary>
		private System.Data.DataTable table1 = new System.Data.DataTable();
        /// <summary>
        /// Builds the transfer files whose paths become Transactfile1 in the key download and
        /// upload branches.
        /// </summary>
        private PackageData package1 = new PackageData();

        /// <summary>
        /// Selects which branch CheckItem takes. RefreshDb also uses it to pick which Files entries
        /// are listed. The default is PrinterKey.
        /// </summary>
        private ControlTaskOption option = ControlTaskOption.PrinterKey;

		public ControlTaskOption Option
		{
			get { return option; }
			set { option = value; }
		}

		/// <summary>
		/// Task ID counter shared by all AddDevice calls for the life of this form.
		/// </summary>
		uint index = 1;
        /// <summary>
        /// Set only by Downloadprogramme and read by the Downloadprogramme branch of CheckItem.
        /// </summary>
        string programmefile = "";
        /// <summary>
        /// Built from the current directory, which need not be the application startup folder that
        /// the other paths use.
        /// </summary>
        string systemfile = Directory.GetCurrentDirectory() + @"\system.ini";
        inifiles inifile = null;
        /// <summary>
        /// Download entries registered by AddFiles. The Connection branch of CheckItem queues one
        /// task per entry, subject only to the device-type filter.
        /// </summary>
        TaskItems Files = new TaskItems();
        /// <summary>
        /// Receives the finished task list once the dialog closes, and gets the status listener
        /// passed to execute.
        /// </summary>
        communicationwindow cmmwid = new communicationwindow();
        TLog Downlog = new TLog();
        private GroupBox groupBox2;
        private Label label3;
        private Panel panel5;
        private Label label5;

        /// <summary>
        /// The caption is looked up in the current language file under "TaskItems" using index as
        /// the key. An absent key gives an empty caption.
        /// </summary>
        public void AddFiles(int index,int id, String filename, QuanotraLs2Dll.tcmdname cmd )
        {
            inifiles inifiles = new inifiles(Pub.CurrentlyLanguage);
            String Caption = inifiles.IniReadValue("TaskItems", index.ToString(), "");
            // Each entry is tagged with the Connection option, so RefreshDb lists it only when
            // Option is Connection.
            Files.AddItem(id, Caption, cmd, filename, ControlTaskOption.Connection);
        }

        public Devicedbctl()
        {
           
            InitializeComponent();
            // The font configuration is optional. Without it no font sets are loaded.
            String fontconfigFile = Application.StartupPath + @"\Font\Config.ini";
            if ( File.Exists(fontconfigFile ) )
            {
                fontmanager1.LoadToFile(fontconfigFile );
            }
            inifile = new inifiles(systemfile);

            // Clearing here means the list holds only what callers add through AddFiles after
            // construction.
            Files.Clear();
        }
        /// <summary>
        /// Sets the option before showing the dialog so that CheckItem queues a DOWNLOAD task with
        /// this file.
        /// </summary>
        public void Downloadprogramme(String file)
        {
            // Option has to be set before execute, because CheckItem reads it only when Execute is
            // clicked inside the dialog.
            Option = ControlTaskOption.Downloadprogramme;
            programmefile = file;
            // No listener is passed on this path.
            execute(null);
        }
        public void execute(ProcessStatusListener listener)
        {
            // The listener must be in place before ShowDialog, because building clear-label tasks
            // writes file paths into it.
            cmmwid.listener = listener;
            // Tasks are queued from the Execute button handler while the dialog is open, so
            // nothing further is needed after ShowDialog returns.
            if (this.ShowDialog() == DialogResult.OK)
            {
                
            }
        }
        /// <summary>
        /// Columns are added on every call after only clearing rows. Check, Host, DeviceID and
        /// State must stay in this order, because later code reads Cells[0] as the check flag and
        /// sets the width of column 3.
        /// </summary>
        private void RefreshDb()
        {
            table1.Clear();
        
            System.Data.DataRow row1 = null;

            System.Data.DataColumn column1;

		    // 创建网格列
            Pub.RefreshDevice();
            column1 = new System.Data.DataColumn();
            column1.DataType = System.Type.GetType("System.Boolean");
            column1.ColumnName = "Check";
            table1.Columns.Add(column1);
            column1 = new System.Data.DataColumn();
            column1.DataType = System.Type.GetType("System.String");
            column1.ColumnName = "Host";
            table1.Columns.Add(column1);
            column1 = new System.Data.DataColumn();
            column1.DataType = System.Type.GetType("System.String");
            column1.ColumnName = "DeviceID";
            table1.Columns.Add(column1);
            column1 = new System.Data.DataColumn();
            column1.DataType = System.Type.GetType("System.String");
            column1.ColumnName = "State";
            table1.Columns.Add(column1);
            for (int i = 0; i < Pub.device1.Count; ++i)
            {
                row1 = table1.NewRow();
                row1["Host"] = Pub.device1[i].Host;
                row1["DeviceID"] = Pub.device1[i].DeviceID;
                // Only state 2 is shown as online, and every other state value shows as offline.
                if (Pub.device1[i].State == 2)
                {
                    // The State column holds the localized text that systemstringdefine1.IndexOf
                    // returns, not a number.
                    row1["State"] = Pub.systemstringdefine1.IndexOf("Online");
                }
                else
                {
                    row1["State"] = Pub.systemstringdefine1.IndexOf("Offline");
                }
                table1.Rows.Add(row1);
            }
            // Binding the table creates the grid columns in table order, so column 0 is Check and
            // column 3 is State.
            dataGridView1.DataSource = table1;

            checkedListBox1.Items.Clear();
            // Only file entries whose Option matches the current one are listed, and all of them
            // start checked.
            for (int i = 0; i < Files.Count; ++i)
            {
                if (Files[i].Option != Option )
                    continue;
                checkedListBox1.Items.Add(Files[i], true);
            }
            // TaskItem objects are shown by their Caption property.
            checkedListBox1.DisplayMember = "Caption";
            // Setting this raises checkall1_CheckedChanged when the value changes, and that
            // handler sets the check on every list item.
            checkall1.Checked = true;
        }
        private void button4_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which saves the connection settings even though no task
            // was run.
            this.Close();
        }
        private void Devicedbctl_Load(object sender, EventArgs e)
        {
           ///获取当前启动的路径
            var fullpath = Application.StartupPath + @"\data\DeviceMonitor";
            // The monitor file is copied and read from the copy, so the original is not held open.
            // The copy is opened with FileShare.None while its lines are posted.
            if (File.Exists(fullpath))//前提是 转移文件已经存在
            {
                // The copy overwrites any earlier copy.
                File.Copy(fullpath, Application.StartupPath + @"\copy\DeviceMonitor", true);

                using (System.IO.FileStream fs = new System.IO.FileStream(Application.StartupPath + @"\copy\DeviceMonitor", System.IO.FileMode.Open,
                     FileAccess.Read, FileShare.None))
                {
                    using (StreamReader sr = new StreamReader(fs, Encoding.Default))
                    {

                        string str = "";

                        // The loop runs until ReadLine returns null at the end of the file, and
                        // every line is passed to PostRow unchanged, including empty ones.
                        DbClass db1 = new DbClass();
                        while ((str = sr.ReadLine()) != null)
                        {
                            db1.PostRow(str);
                        }

                    }
                }
            }
           
             // RefreshDb has to run before the column width is set below, because the grid columns
             // exist only once the table is bound.
             RefreshDb();

             //获取ip地址
            getIp();
            // Column 3 is the State column created by RefreshDb.
            dataGridView1.Columns[3].Width = 150;
            // Select-all is hidden in clear-label mode, because that mode handles one device.
            if (Option == ControlTaskOption.ClearLabel)
            {
                devicecheckall.Visible = false;
            }
            comportlist.Items.Clear();
            // Only ports present now are offered. When none exist, no port is selected.
            String[] ports = SerialPort.GetPortNames();
            for (int i = 0; i < ports.Count(); ++i)
            {
                comportlist.Items.Add(ports[i]);
            }
            if (ports.Count() > 0)
            {
                comportlist.SelectedIndex  = 0;
            }
            // Index 4 is 115200 in the baud list. It is the default until the saved value below
            // replaces it.
            baudratelist.SelectedIndex = 4;
            // Translation runs before the saved values are restored, so the restored texts are not
            // replaced by translated defaults.
            Pub.translate1.Execute(this);
            // A missing key gives an empty string for each of these three settings.
            comportlist.Text = inifile.IniReadValue("default", "COMPort", "");
            baudratelist.Text = inifile.IniReadValue("default", "BaudRate", "");
            ipaddressedt.Text = inifile.IniReadValue("default", "IPAddress", "");
            
            // Serial is the starting mode, and the check below switches to Ethernet.
            radioButton2.Checked = false;
            radioButton1.Checked = true;
            // A saved mode of "1" selects Ethernet, and anything else, including a missing key,
            // selects serial.
            if (inifile.IniReadValue("default", "Mode", "") == "1")
            {
                radioButton2.Checked = true;
                radioButton1.Checked = false;
            }

            radioButton1_CheckedChanged(sender, e);
            radioButton2_CheckedChanged(sender, e);
        }
        private devicesitem Newdevice(devicesitem e)
        {
            // A new devicesitem with the same MachineId takes e's values through Assign. Each task
            // therefore gets its own object, and setting its ID, Command or Caption does not
            // change e.
            devicesitem Item = new devicesitem(e.MachineId);
            Item.Assign(e);
            return Item;
        }
        /// <summary>
        /// IDs come from one counter that starts at 1 and is never reset, so tasks stay numbered
        /// uniquely across repeated executes of this dialog.
        /// </summary>
        private void AddDevice(devicesitem item ,QuanotraLs2Dll.tcmdname cmd)
        {
            // The ID is stamped before the counter moves on. With index at 5, this item gets 5 and
            // the next one gets 6.
            item.ID = index;
            item.Command = cmd;
            index++;
            // Tasks pile up in Pub.selectdevice until the next Multi or Single execute clears it.
            Pub.selectdevice.Add(item);
        }

		private UInt32 MakeHostToDWord(string sHost)
		{
			int myIndex = 0;
			string[] myHosts ;
			UInt32 dwIPaddr = 0;
			myHosts = sHost.Split('.');
			if (myHosts.Length != 4)
				return dwIPaddr;
			for (myIndex = 0; myIndex < myHosts.Length; myIndex++) {
				if ((Convert.ToUInt32(myHosts[myIndex]) >= 0) && (Convert.ToUInt32(myHosts[myIndex]) <= 255))
					dwIPaddr += Convert.ToUInt32(myHosts[myIndex]) << (3 - myIndex) * 8;
				else
					return dwIPaddr;
			}
			return dwIPaddr;
		}

        /// <summary>
        /// Takes the seventh entry of the local host's address list, shows it in label3 and returns
        /// it as text.
        /// </summary>
        protected String GetAddressIP()
        {
            String SysName =System.Net.Dns.GetHostName();
            IPHostEntry IpEntry = Dns.GetHostEntry(SysName);
            IPAddress ip = IpEntry.AddressList[6];
            
                label3.Text = ip.ToString();
           
            return ip.ToString();
        }

        /// <summary>
        /// Returns the local host's last IPv4 address as text and shows it in label3 beside the
        /// "For example:" label. Without any IPv4 address the result and the label text are null.
        /// </summary>
        public String getIp()
        {
            String result = null;  

            try
            { 
                //用来获取本地计算机的相关信息。 
                String hostname = Dns.GetHostName();
                IPHostEntry localhost = Dns.GetHostEntry(hostname); 
                // With several IPv4 addresses, the last one in the list is the one kept and shown.
                for (int i = 0; i < localhost.AddressList.Length; i++)
                { 
                    //判断是否是局域网的IP地址,AddressFamily.InterNetwork返回的是局域网ip 
                    if (localhost.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                    { 
                        result = localhost.AddressList[i].ToString(); 
                    } 
                }
                label3.Text = result;
            } 
            catch (Exception ex) 
            {
                // On a DNS failure the localized error text plus the exception message is returned
                // instead of an address.
                return Pub.systemstringdefine1.IndexOf("Error getting IP:") + ex.Message; 
            } 
            return result; 
        }
        /// <summary>
        /// Queues the tasks for one device according to Option. Options with no case here queue
        /// nothing. Host is the packed form of e.Host and is used only for the device-type query.
        /// </summary>
        private void CheckItem(devicesitem e)
        {
			UInt32 Host = MakeHostToDWord(e.Host);
            devicesitem item;
			switch (Option)
			{
				case ControlTaskOption.ClearPLU:
					item = Newdevice(e);
                    item.Caption = Pub.systemstringdefine1.IndexOf("Delete plu data...");
                    AddDevice(item,QuanotraLs2Dll.tcmdname.DEL_CONDIMENT);
					break;

				case ControlTaskOption.ClearLabel:
                    item = Newdevice(e);
                    // Every device uses the same fixed file, so a file left by an earlier device
                    // is still present if the current device writes none.
                    string filename = Application.StartupPath + @"\LabelIndex\LabelIndex.bin";
                    // The device writes its label index into this file first, and the existence
                    // check below depends on that. If no file appears, this device adds no task.
                    e.GetlabelIndex(e.Host, e.SdkDeviceInfo.Port, e.SdkDeviceInfo.ProtocolType, filename);
                    if (!File.Exists(filename))
                        return;
                    // The label index file is read as 32 flags, one byte per label slot. A zero
                    // byte means the slot is empty, and any other byte means slot i+1 holds a
                    // label.
                    Byte[] bytes = new Byte[32];
                    FileStream fsSource = new FileStream(filename,
                           FileMode.Open, FileAccess.ReadWrite);

                    // If the file is shorter than 32 bytes, the remaining array bytes stay zero,
                    // and those slots count as empty.
                    fsSource.Read(bytes, 0, bytes.Length);
                    fsSource.Close();
                    char[] ch1 = new char[32];
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        ch1[i] = bytes[i] == 0 ? '0' : '1';
                    }
                      if (ch1.Length < 4)
                      {
                          item = Newdevice(e);
                          item.Addr = e.SdkDeviceInfo.Addr;
                          item.Caption = "Ppload Label";
                          if (Pub.CurrentlyLanguageId == 0 || Pub.CurrentlyLanguageId == 2)
                          {
                              item.Transactfile1 = Application.StartupPath + @"\Label\";
                          }
                          if (Pub.CurrentlyLanguageId == 1 || Pub.CurrentlyLanguageId == 3 || Pub.CurrentlyLanguageId == 4)
                          {
                              item.Transactfile1 = Application.StartupPath + @"\English\";
                          }
                          AddDevice(item, QuanotraLs2Dll.tcmdname.DEL_PICTURE);
                      }
                      else
                      {
                          if (ch1!=null )
                          {
                              // The machine id comes from the copy made at the start of this case,
                              // before item is replaced inside the loop.
                              string machineid = item.MachineId;
                              for (int i = 0; i < ch1.Count(); i++)
                              {
                                  if (ch1[i] == '1')
                                  {
                                      // One delete task is created per occupied slot. The slot
                                      // number is padded to two digits in the file name, so slot
                                      // index 0 gives "01".
                                      item = Newdevice(e);
                                      item.Addr = e.SdkDeviceInfo.Addr;
                                      item.Caption = (i + 1).ToString();
                                      item.LabelIndex = i;
                                      if (Pub.CurrentlyLanguageId == 0 || Pub.CurrentlyLanguageId == 2)
                                      {
                                          // Language ids 0 and 2 write under the Label temp
                                          // folder, and ids 1, 3 and 4 write under the English
                                          // folder with the machine id in front. For slot index 2
                                          // the name holds "03_a", then a 14-digit local
                                          // timestamp, then ".tbl".
                                          item.Transactfile1 = Pub.engendertmpdir("Label") + (i + 1).ToString().PadLeft(2, '0') + "_a" +
                                                     System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".tbl";
                                      }
                                      if (Pub.CurrentlyLanguageId == 1 || Pub.CurrentlyLanguageId == 3 || Pub.CurrentlyLanguageId == 4)
                                      {
                                          item.Transactfile1 = Pub.engendertmpdir("English") + machineid + "_" + (i + 1).ToString().PadLeft(2, '0') + "_a" +
                                           System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".tbl";
                                      }
                                      // The two-digit slot tag in the generated path decides which
                                      // listener message field gets the path, for example "03_a"
                                      // goes to Message03. This needs cmmwid.listener to be set,
                                      // which execute does before the dialog opens.
                                      if (item.Transactfile1.Contains("01_a"))

                                          cmmwid.listener.Message = item.Transactfile1;
                                      else if (item.Transactfile1.Contains("02_a"))

                                          cmmwid.listener.Message01 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("03_a"))

                                          cmmwid.listener.Message03 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("04_a"))

                                          cmmwid.listener.Message04 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("05_a"))

                                          cmmwid.listener.Message05 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("06_a"))

                                          cmmwid.listener.Message06 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("07_a"))

                                          cmmwid.listener.Message07 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("08_a"))

                                          cmmwid.listener.Message08 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("09_a"))

                                          cmmwid.listener.Message09 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("10_a"))

                                          cmmwid.listener.Message10 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("11_a"))

                                          cmmwid.listener.Message11 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("12_a"))

                                          cmmwid.listener.Message12 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("13_a"))

                                          cmmwid.listener.Message13 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("14_a"))

                                          cmmwid.listener.Message14 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("15_a"))

                                          cmmwid.listener.Message15 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("16_a"))

                                          cmmwid.listener.Message16 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("17_a"))

                                          cmmwid.listener.Message17 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("18_a"))

                                          cmmwid.listener.Message18 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("19_a"))

                                          cmmwid.listener.Message19 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("20_a"))

                                          cmmwid.listener.Message20 = item.Transactfile1;

                                      else if (item.Transactfile1.Contains("21_a"))

                                          cmmwid.listener.Message21 = item.Transactfile1;
                                      else if (item.Transactfile1.Contains("22_a"))

                                          cmmwid.listener.Message22 = item.Transactfile1;
                                      else if (item.Transactfile1.Contains("23_a"))

                                          cmmwid.listener.Message23 = item.Transactfile1;
                                      else if (item.Transactfile1.Contains("24_a"))

                                          cmmwid.listener.Message24 = item.Transactfile1;
                                      else if (item.Transactfile1.Contains("25_a"))

                                          cmmwid.listener.Message25 = item.Transactfile1;
                                      else if (item.Transactfile1.Contains("26_a"))

                                          cmmwid.listener.Message26 = item.Transactfile1;
                                      else if (item.Transactfile1.Contains("27_a"))

                                          cmmwid.listener.Message27 = item.Transactfile1;
                                      else if (item.Transactfile1.Contains("28_a"))

                                          cmmwid.listener.Message28 = item.Transactfile1;
                                      else if (item.Transactfile1.Contains("29_a"))

                                          cmmwid.listener.Message29 = item.Transactfile1;
                                      else if (item.Transactfile1.Contains("30_a"))

                                          cmmwid.listener.Message30 = item.Transactfile1;
                                      else if (item.Transactfile1.Contains("31_a"))

                                          cmmwid.listener.Message31 = item.Transactfile1;
                                      else if (item.Transactfile1.Contains("32_a"))

                                          cmmwid.listener.Message32 = item.Transactfile1;
                                      else if (item.Transactfile1.Contains(".tbl"))

                                          cmmwid.listener.Message32 = item.Transactfile1;



                                      // Each occupied slot's delete task keeps the slot index in
                                      // LabelIndex and the generated path in Transactfile1.
                                      AddDevice(item, QuanotraLs2Dll.tcmdname.DEL_PICTURE);
                                  }
                              }
                          }
                      }

					break;
				case ControlTaskOption.Connection:
					// Protocol type 0 gets a single placeholder task with the "communication
					// exceptions" caption instead of the file list.
					if (e.SdkDeviceInfo.ProtocolType == 0)
					{
						item = Newdevice(e);
                        item.Caption = Pub.systemstringdefine1.IndexOf("communication exceptions");
                        // No new command is chosen here, so the task keeps whatever Command it
                        // copied from the device.
                        AddDevice(item,item.Command);
					}
					else
					{
						// The device type decides which download commands are skipped. Type 1
						// skips the ddu500 and ddu540 entries, and types 2 and 3 skip the ddpnt550
						// and ddpnt545 entries. Any other type gets every entry in Files.
						int devicetype = e.GetDeviceType(Host, 0, 0);
						for (int j = 0; j < Files.Count; ++j)
						{
							if (devicetype == 1)
							{
								if (Files[j].Command == QuanotraLs2Dll.tcmdname.ddu500)
									continue;
								if (Files[j].Command == QuanotraLs2Dll.tcmdname.ddu540)
									continue;
							}
							else if (devicetype == 2)
							{
								if (Files[j].Command == QuanotraLs2Dll.tcmdname.ddpnt550)
									continue;
								if (Files[j].Command == QuanotraLs2Dll.tcmdname.ddpnt545)
									continue;
							}
							else if (devicetype == 3)
							{
								if (Files[j].Command == QuanotraLs2Dll.tcmdname.ddpnt550)
									continue;
								if (Files[j].Command == QuanotraLs2Dll.tcmdname.ddpnt545)
									continue;
							}
							// Each surviving entry becomes one task that carries the entry's
							// caption, its Id as LabelIndex and its file name as the file to send.
							item = Newdevice(e);
							item.Addr = e.SdkDeviceInfo.Addr;
							item.Caption = Files[j].Caption;
							item.LabelIndex = Files[j].Id;
							item.Transactfile1 = Files[j].FileName;
							AddDevice(item, Files[j].Command);
						}
				
					}
					break;
				case ControlTaskOption.UpKeyFile:
				case ControlTaskOption.PrinterKey:
					// Only the items checked in checkedListBox1 become tasks. RefreshDb fills that
					// list with entries whose Option matches and checks them all.
					foreach (TaskItem processname in checkedListBox1.CheckedItems)
					{
						item = Newdevice(e);
						item.Caption = processname.Caption;
						// Hotkey download is packaged from the local Hotkey table. All other
						// checked items are packaged by command, down or up depending on Option.
						if (processname.Command == QuanotraLs2Dll.tcmdname.bktoHotkey && Option == ControlTaskOption.PrinterKey)
						{
							DataTable dt = new DataTable();
							// ReadRows fills the table from the query, and HotKeyPackage turns
							// those rows into the file whose path is sent.
							dt = db1.ReadRows(dt, "select * from Hotkey");
							item.Transactfile1 = package1.HotKeyPackage(dt);
						}
						else
						{
							if (Option == ControlTaskOption.PrinterKey)
							{
								// PrinterKey packages a download file for the command, and
								// UpKeyFile prepares the upload file. Each task sends the
								// resulting path.
								item.Transactfile1 = package1.ExecuteDownFile(processname.Command, null);
							}
							if (Option == ControlTaskOption.UpKeyFile)
							{
								item.Transactfile1 = package1.ExecuteUpFile(processname.Command, "");
							}

						}
						AddDevice(item, processname.Command);

					}
					break;
                case ControlTaskOption.Font:
                    item = Newdevice(e);
                    // The device connection is opened here with null arguments before Connection
                    // tests it.
                    item.open(null,null,null);
                
                    // Font files are only queued when the device answers the connection test,
                    // because the font set is chosen by the device's country type.
                    if (item.Connection())
                    {
                        // A null result means no font set matches the country type, and then
                        // nothing is queued for this device.
                        Fonts font1 = fontmanager1.IndexOf(item.DeviceInfo.CountryType);
                        if (font1 != null)
                        {
                            for (int i = 0; i < font1.Count; ++i)
                            {
                                // Font entries with command 0 are skipped. Every other entry's
                                // number is cast straight to a command.
                                if (font1[i].Command == 0)
                                    continue;
                                devicesitem item1 = Newdevice(e);
                                item1.Caption = font1[i].FileName;
                                // The path is Font, then the font set's Caption folder, then the
                                // entry's file name, all under the startup folder.
                                item1.Transactfile1 = Application.StartupPath + @"\Font\" + font1.Caption + @"\" + font1[i].FileName;
                                AddDevice(item1, (QuanotraLs2Dll.tcmdname)font1[i].Command);
                            }

                        }
                    }
                
                    break;
				case ControlTaskOption.Downloadprogramme:
                    item = Newdevice(e);
                    item.Caption =   Pub.systemstringdefine1.IndexOf("Download programme...");
					// Holds the path given to Downloadprogramme. It is empty if that method was
					// not used.
					item.Transactfile1 = programmefile;
					AddDevice(item, QuanotraLs2Dll.tcmdname.DOWNLOAD);
					break;
				case ControlTaskOption.Ping:
                    item = Newdevice(e);
                    item.Caption = Pub.systemstringdefine1.IndexOf("Ping...");
                    // One ping task is queued per chosen device.
                    AddDevice(item, QuanotraLs2Dll.tcmdname.CMD_PING);
                    break;
			}
        }
        private void MultiExecuteTask()
        {
            // Each run starts from an empty list, so tasks from an earlier execute are not sent
            // again.
            Pub.selectdevice.Clear();
            for (int i = 0; i < dataGridView1.Rows.Count; ++i)
            {
                // First finds the grid row bound to table row i.
                DataGridViewRow myrow = dataGridView1.Rows.Cast<DataGridViewRow>().First(r => ((DataRowView)r.DataBoundItem).Row == table1.Rows[i]);
                // A Check value that was never set holds DBNull, whose text is empty, so such a
                // row counts as unchecked.
                if (myrow.Cells[0].Value.ToString().ToUpper() == "TRUE")
                {
                    // Table row i was filled from Pub.device1[i] by RefreshDb, and myrow is the grid
                    // row that shows it, so a sorted grid still pairs each checked row with its device.
                    String[] ipaddr = Pub.device1[i].Host.Split('.');
                    Pub.device1[i].Host = "";
                    for (int j = 0; j < ipaddr.Length; ++j)
                    {
                        if (j == ipaddr.Length - 1)
                            Pub.device1[i].Host += Convert.ToInt16(ipaddr[j], 10).ToString() ;
                        else
                            Pub.device1[i].Host +=  Convert.ToInt16(ipaddr[j], 10).ToString() + ".";

                    }

                
                    // Device information is fetched first because CheckItem reads SdkDeviceInfo,
                    // the device type and DeviceInfo from this object.
                    Pub.device1[i].GetDeviceInfoNonThread();
                    CheckItem(Pub.device1[i]);
                }
            }
            // With no queued tasks the dialog stays open so the user can pick again.
            if (Pub.selectdevice.Count == 0)
            {
                MessageBox.Show(Pub.systemstringdefine1.IndexOf("SelectDevice"));
                return;
            }
            if (Pub.selectdevice.Count > 0)
            {
                this.Close();
            }
            // The list built above is handed to the communication window, which has held the
            // listener since execute.
            cmmwid.execute(Pub.selectdevice);
        }
        /// <summary>
        /// Builds a single target from the address box and connection controls, queues its tasks
        /// through CheckItem and hands the list to the communication window.
        /// </summary>
        private void SingleExecuteTask()
        {
            Pub.selectdevice.Clear();
            // The typed target uses machine id "0" because it is not one of the listed devices.
            devicesitem item = new devicesitem("0");
            item.CommName = comportlist.Text;
            String baudrate = baudratelist.Text;
            // An empty baud rate falls back to 115200. Text that is not a number throws.
            baudrate = baudrate.Trim() == "" ? "115200" : baudrate;
            item.BaudRate = Convert.ToInt32(baudrate, 10);
            // The network port is fixed at 5002 for a typed address.
            item.Port = 5002;
            item.Host = ipaddressedt.Text;
            // Ethernet is the mode unless the serial radio button is checked.
            item.Mode = deviceoption.Ethernet;
            if (radioButton1.Checked)
            {
                item.Mode = deviceoption.Serial;
            }
          
                String[] ipaddr = item.Host.Split('.');
                byte part;
                // Each part of a typed address must be a number from 0 to 255; otherwise the dialog
                // says so and stays open.
                if (ipaddr.Any(s => !byte.TryParse(s, NumberStyles.None, CultureInfo.InvariantCulture, out part)))
                {
                    MessageBox.Show(Pub.systemstringdefine1.IndexOf("Invalid address"));
                    return;
                }
                // Leading zeros are dropped as in MultiExecuteTask, so "010" becomes "10".
                item.Host = "";
                for (int j = 0; j < ipaddr.Length; ++j)
                {
                    if (j == ipaddr.Length - 1)
                        item.Host += Convert.ToInt16(ipaddr[j], 10).ToString();
                    else
                        item.Host = item.Host + Convert.ToInt16(ipaddr[j], 10).ToString() + ".";

                }

            // Unlike the grid path, the dialog closes and the list is handed on even when
            // CheckItem queued nothing.
            item.GetDeviceInfoNonThread();
            CheckItem(item);
            Close();
            
                cmmwid.execute(Pub.selectdevice);
            
        }
        private void button3_Click(object sender, EventArgs e)
        {
            // The button is disabled while tasks are built so that a second click cannot queue the
            // same devices twice.
            button3.Enabled = false;
            // In clear-label mode the address picked in the grid is routed through the
            // single-device path, because a grid click clears all row checks in that mode.
            if (Option == ControlTaskOption.ClearLabel)
            {
                // IPaddress is set only after a grid row has been checked. Otherwise the address
                // box keeps its current text.
                if (IPaddress != null)
                {
                    ipaddressedt.Text = IPaddress;
                }
            }
            // A typed address takes priority over any grid selection.
            if (ipaddressedt.Text != "")
            {
                // The typed path runs whenever the box holds any text, and that text is checked
                // for validity inside SingleExecuteTask.
                SingleExecuteTask();
            }
            else
            {
                MultiExecuteTask();
            }
            // The button is enabled again even when the dialog stays open after a warning.
            button3.Enabled = true;
        }

        private void checkall1_CheckedChanged(object sender, EventArgs e)
        {
            // Every list item follows checkall1, including items the user changed individually.
            for (int i = 0; i < checkedListBox1.Items.Count; ++i)
            {
                checkedListBox1.SetItemChecked(i,checkall1.Checked);
            }        
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The monitor thread is stopped and the connection choices are saved, so they are restored
        /// the next time the dialog loads.
        /// </summary>
        private void Devicedbctl_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The device list's thread is stopped before the settings are saved.
            Pub.device1.StopThread();
            inifile.IniWriteValue("default", "COMPort", comportlist.Text);
            inifile.IniWriteValue("default", "BaudRate", baudratelist.Text);
			inifile.IniWriteValue("default", "IPAddress", ipaddressedt.Text);
            // "0" stands for serial and "1" for Ethernet, matching the value the load handler
            // reads back.
            if (radioButton1.Checked)
                inifile.IniWriteValue("default", "Mode", "0");
            if (radioButton2.Checked)
                inifile.IniWriteValue("default", "Mode", "1");
        }

        private void devicecheckall_CheckedChanged(object sender, EventArgs e)
        {
        }
        private void dbGridCheck()
        {
            // Every grid row takes the current state of the select-all box.
            bool issel = devicecheckall.Checked;
                for (int i = 0; i < dataGridView1.Rows.Count; ++i)
                {
                    DataGridViewRow myrow = dataGridView1.Rows[i];
                    // The value is written as the text "True" or "False". The execute path
                    // compares it without regard to case, so both forms are read the same way.
                    myrow.Cells[0].Value = issel.ToString();
                }
            
        }

        private void button3_MouseCaptureChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
           
        }

        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {//因为DataGridView的编辑模式的原因,我们在单击“绑定列”时进行判断,如果是处于编辑状态，就提交当前单元格 
            // The edit is committed at once, so a clicked check box's new value reaches the bound
            // row without waiting for the cell to lose focus. The content-click handler then reads
            // that committed value.
            if (dataGridView1.IsCurrentCellDirty)
            {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dataGridView1_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {
            // A column header's content has no row.
            if (e.RowIndex < 0)
                return;
            // The row's address is remembered only when its check is now on. Clicking it off keeps
            // the previous address.
            String ischecked = dataGridView1.Rows[e.RowIndex].Cells["check"].Value.ToString();
            // The value is compared as upper-case text, so both "True" and a boolean true count as
            // checked.
            if(ischecked.ToUpper() == "TRUE")
            {
                IPaddress = dataGridView1.Rows[e.RowIndex].Cells["host"].Value.ToString();
            }


            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {

                // Clear-label works on one device at a time, so every row check is cleared here.
                if (Option == ControlTaskOption.ClearLabel)
                {
                    DataGridViewRow myrow = dataGridView1.Rows[i];
                    // This also unchecks the row just clicked. Its address has already been stored
                    // in IPaddress, and button3 uses that value.
                    myrow.Cells[0].Value = false;
                }
            }

            // Picking a grid row clears the typed address, so the grid path is used on execute.
            ipaddressedt.Text = "";
            devicecheckall.Checked = false;
        }

        private void ipaddressedt_TextChanged(object sender, EventArgs e)
        {
            // Typing an address unchecks every grid row, so only one way of choosing a device is
            // active at a time.
            if (string.IsNullOrEmpty(ipaddressedt.Text))
                return;
            // With select-all off, dbGridCheck writes "False" into every row.
            devicecheckall.Checked = false;
            dbGridCheck();
        }

        /// <summary>
        /// Select-all clears the typed address first and then sets every row to the box state.
        /// </summary>
        private void devicecheckall_Click(object sender, EventArgs e)
        {
            // Clearing the box raises TextChanged, which returns at once on empty text and leaves
            // the select-all box alone. dbGridCheck then reads the state the click has just given
            // the box.
            ipaddressedt.Text = "";
            dbGridCheck();
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the form. tabControl1, panel1 with the file check list, both radio buttons and
        /// the serial panel are hidden, so only the address box, the device grid, select-all and
        /// the two buttons are shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage21 = new System.Windows.Forms.TabPage();
            this.tabPage22 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ipaddressedt = new System.Windows.Forms.TextBox();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.baudratelist = new System.Windows.Forms.ComboBox();
            this.comportlist = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.devicecheckall = new System.Windows.Forms.CheckBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkall1 = new System.Windows.Forms.CheckBox();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tabControl1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage21);
            this.tabControl1.Controls.Add(this.tabPage22);
            this.tabControl1.Location = new System.Drawing.Point(4, 6);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(24, 38);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.Visible = false;
            // 
            // tabPage21
            // 
            this.tabPage21.Location = new System.Drawing.Point(4, 22);
            this.tabPage21.Name = "tabPage21";
            this.tabPage21.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage21.Size = new System.Drawing.Size(16, 12);
            this.tabPage21.TabIndex = 0;
            this.tabPage21.Text = "Multiple Device";
            this.tabPage21.UseVisualStyleBackColor = true;
            // 
            // tabPage22
            // 
            this.tabPage22.Location = new System.Drawing.Point(4, 22);
            this.tabPage22.Name = "tabPage22";
            this.tabPage22.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage22.Size = new System.Drawing.Size(16, 12);
            this.tabPage22.TabIndex = 1;
            this.tabPage22.Text = "Single Device";
            this.tabPage22.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel3);
            this.groupBox1.Controls.Add(this.panel2);
            this.groupBox1.Controls.Add(this.radioButton1);
            this.groupBox1.Location = new System.Drawing.Point(16, 13);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size =   new System.Drawing.Size(701, 75);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Appoint  Device";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.ipaddressedt);
            this.panel3.Controls.Add(this.radioButton2);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Location = new System.Drawing.Point(8, 18);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(564, 47);
            this.panel3.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font =   new System.Drawing.Font("宋体",   12F,   System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,   ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(283, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 16);
            this.label5.TabIndex = 3;
            this.label5.Text =   "For example:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font =   new System.Drawing.Font("宋体",   12F,   System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,   ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(420, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "IPaddress";
            this.label3.Click +=   new System.EventHandler(this.label3_Click);
            // 
            // ipaddressedt
            // 
            this.ipaddressedt.Location = new System.Drawing.Point(91, 17);
            this.ipaddressedt.Name = "ipaddressedt";
            this.ipaddressedt.Size = new System.Drawing.Size(162, 21);
            this.ipaddressedt.TabIndex = 1;
            this.ipaddressedt.TextChanged += new System.EventHandler(this.ipaddressedt_TextChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(10, 1);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(71, 16);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "Ethernet";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Visible = false;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font =   new System.Drawing.Font("宋体",   12F,   System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,   ((byte)(134)));
            this.label4.Location = new System.Drawing.Point( -2, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "IP Address:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.baudratelist);
            this.panel2.Controls.Add(this.comportlist);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(467, 15);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(252, 55);
            this.panel2.TabIndex = 2;
            this.panel2.Visible = false;
            // 
            // baudratelist
            // 
            this.baudratelist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.baudratelist.FormattingEnabled = true;
            this.baudratelist.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.baudratelist.Location = new System.Drawing.Point(90, 34);
            this.baudratelist.Name = "baudratelist";
            this.baudratelist.Size = new System.Drawing.Size(121, 20);
            this.baudratelist.TabIndex = 3;
            // 
            // comportlist
            // 
            this.comportlist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comportlist.FormattingEnabled = true;
            this.comportlist.Location = new System.Drawing.Point(90, 8);
            this.comportlist.Name = "comportlist";
            this.comportlist.Size = new System.Drawing.Size(121, 20);
            this.comportlist.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "Baud Rate:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "COM Port:";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(453, 16);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(95, 16);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.Text = "Serial Cable";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Visible = false;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.devicecheckall);
            this.panel4.Location = new System.Drawing.Point(18, 449);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(134, 26);
            this.panel4.TabIndex = 3;
            // 
            // devicecheckall
            // 
            this.devicecheckall.AutoSize = true;
            this.devicecheckall.Location = new System.Drawing.Point(8, 8);
            this.devicecheckall.Name = "devicecheckall";
            this.devicecheckall.Size = new System.Drawing.Size(48, 16);
            this.devicecheckall.TabIndex = 0;
            this.devicecheckall.Text = "全选";
            this.devicecheckall.UseVisualStyleBackColor = true;
            this.devicecheckall.CheckedChanged += new System.EventHandler(this.devicecheckall_CheckedChanged);
            this.devicecheckall.Click += new System.EventHandler(this.devicecheckall_Click);
            
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(20, 20);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.dataGridView1.RowHeadersWidth = 21;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(616, 404);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick_1);
            this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(24, 600);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(106, 32);
            this.button3.TabIndex = 4;
            this.button3.Text = "Execute";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            this.button3.MouseCaptureChanged += new System.EventHandler(this.button3_MouseCaptureChanged);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(241, 600);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(106, 32);
            this.button4.TabIndex = 5;
            this.button4.Text = "Close";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.checkall1);
            this.panel1.Controls.Add(this.checkedListBox1);
            this.panel1.Location = new System.Drawing.Point(4, 72);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(38, 410);
            this.panel1.TabIndex = 6;
            this.panel1.Visible = false;
            // 
            // checkall1
            // 
            this.checkall1.AutoSize = true;
            this.checkall1.Location = new System.Drawing.Point(3, 41);
            this.checkall1.Name = "checkall1";
            this.checkall1.Size = new System.Drawing.Size(78, 16);
            this.checkall1.TabIndex = 2;
            this.checkall1.Text = "Check All";
            this.checkall1.UseVisualStyleBackColor = true;
            this.checkall1.CheckedChanged += new System.EventHandler(this.checkall1_CheckedChanged);
            // 
            // checkedListBox1
            // 
            this.checkedListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new System.Drawing.Point( -2, 60);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new System.Drawing.Size(31, 372);
            this.checkedListBox1.TabIndex = 1;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dataGridView1);
            this.groupBox2.Controls.Add(this.panel4);
            this.groupBox2.Location = new System.Drawing.Point(16, 93);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(687, 502);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Select  Device";
            // 
            // panel5
            // 
            this.panel5.AutoScroll = true;
            this.panel5.AutoSize = true;
            this.panel5.Controls.Add(this.groupBox1);
            this.panel5.Controls.Add(this.groupBox2);
            this.panel5.Controls.Add(this.button4);
            this.panel5.Controls.Add(this.button3);
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(720, 648);
            this.panel5.TabIndex = 8;
            // 
            // Devicedbctl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(723, 648);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Devicedbctl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Devicedbctl";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Devicedbctl_FormClosing);
            this.Load += new System.EventHandler(this.Devicedbctl_Load);
            this.tabControl1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
