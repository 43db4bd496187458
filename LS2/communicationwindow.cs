/*
 * Dialog that lists device tasks and, as soon as it appears, works through them one at a time on
 * the UI thread. Each task is opened against the window's label and progress bar, connected, run
 * by the step its command calls for, and closed. Its row then gets the looked-up Success or
 * Failure text. execute must come first, since the Shown handler reads the tasks and rows it set
 * up.
 */
using System;
using System.Windows.Forms;
using LS2.Class;

namespace LS2
{
    /// <summary>
    /// Lists the queued tasks (host, caption, result) and runs them in order through their
    /// scales once the window is shown.
    /// </summary>
    public class communicationwindow : Form
    {
        public ProcessStatusListener listener = null;
        private devices tasks = new devices();
        private ListView listView1;
        private Label label1;
        private ProgressBar progressBar1;
        private Button button1;

        public communicationwindow()
        {
            InitializeComponent();
        }

        public void execute(devices tasks)
        {
            this.tasks = tasks;
            listView1.Items.Clear();
            foreach (devicesitem task in tasks)
                listView1.Items.Add(new ListViewItem(new string[] { task.Host, task.Caption, "" }));
            // The maximum is at least 1 so the bar keeps a valid range when the list is empty.
            progressBar1.Maximum = Math.Max(1, tasks.Count);
            ShowDialog();
        }

        private void communicationwindow_Shown(object sender, EventArgs e)
        {
            for (int i = 0; i < tasks.Count; i++)
            {
                devicesitem task = tasks[i];
                task.open(this, label1, progressBar1);
                bool ok = task.Connection() && Run(task);
                task.close();
                // Row i was added for task i in execute, so the indexes line up.
                listView1.Items[i].SubItems[2].Text = Pub.systemstringdefine1.IndexOf(ok ? "Success" : "Failure");
                progressBar1.Value = i + 1;
                // The loop holds the UI thread, so this lets the list and bar repaint between
                // tasks.
                Application.DoEvents();
            }
            label1.Text = Pub.systemstringdefine1.IndexOf("Finished");
        }

        private bool Run(devicesitem task)
        {
            switch (task.Command)
            {
                case QuanotraLs2Dll.tcmdname.CMD_PING:
                    return true;
                case QuanotraLs2Dll.tcmdname.DEL_CONDIMENT:
                    return task.Delete();
                // The && skips the delete when the backup fails, so a label that could not be
                // saved stays on the scale.
                case QuanotraLs2Dll.tcmdname.DEL_PICTURE:
                    // The slot's label is kept in Transactfile1 before the scale removes it.
                    return task.ReceiveFile(QuanotraLs2Dll.tcmdname.D_downloadLabelFormat) && task.Delete();
            }
            // Any other command starting with U_ is an upload from the scale; everything left is
            // sent to it.
            if (task.Command.ToString().StartsWith("U_"))
                return task.ReceiveFile(task.Command);
            return task.SendFile();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.listView1 = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.Add("Host", 140);
            this.listView1.Columns.Add("Caption", 260);
            this.listView1.Columns.Add("Result", 120);
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(12, 12);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(560, 300);
            this.listView1.TabIndex = 0;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 320);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(560, 16);
            this.label1.TabIndex = 1;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 340);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(440, 23);
            this.progressBar1.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(466, 338);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(106, 27);
            this.button1.TabIndex = 3;
            this.button1.Text = "Close";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // communicationwindow
            // 
            this.ClientSize = new System.Drawing.Size(584, 377);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.button1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "communicationwindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Communication";
            this.Shown += new System.EventHandler(this.communicationwindow_Shown);
            this.ResumeLayout(false);
        }
    }
}
