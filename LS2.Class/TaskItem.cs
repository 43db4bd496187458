/*
 * Describes one scale task: the id, file name and command are fixed by the constructor, while the
 * caption and option can change afterwards.
 */
namespace LS2.Class
{
    /// <summary>
    /// One scale task: its id, caption, the file it sends and the command that sends it.
    /// </summary>
    public class TaskItem
    {
        private int id = 0;
        private string caption = "";
        private string filename = "";
        private QuanotraLs2Dll.tcmdname command;
        /// <summary>
        /// Starts as doDownloadlabel, and TaskItems.AddItem sets it from its own argument right
        /// after construction.
        /// </summary>
        private ControlTaskOption option = ControlTaskOption.doDownloadlabel;

        public TaskItem(int id, string caption, string filename, QuanotraLs2Dll.tcmdname cmd)
        {
            this.id = id;
            this.caption = caption;
            this.filename = filename;
            command = cmd;
        }

        public int Id { get { return id; } }
        /// <summary>
        /// Settable so TaskItems.LoadLanguage can put in the translated text for this Id.
        /// </summary>
        public string Caption { get { return caption; } set { caption = value; } }
        public string FileName { get { return filename; } }
        public QuanotraLs2Dll.tcmdname Command { get { return command; } }
        public ControlTaskOption Option { get { return option; } set { option = value; } }
    }
}
