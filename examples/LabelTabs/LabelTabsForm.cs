/*
 * Host window for a label tab control. Its menu adds pages, opens .tbl, .tbz and .scr files
 * through the tab control's loaders, and saves, packages or zooms the selected page. Files given
 * to the constructor are opened the same way as files picked from the menu.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LS2.Class;

namespace LabelTabs
{
    /// <summary>The host's part for the label tabs: a MyTabControl, a menu and the files to open.</summary>
    public class LabelTabsForm : Form
    {
        private MyTabControl tabs = new MyTabControl();

        public LabelTabsForm(string[] files)
        {
            Text = "LabelTabs";
            Width = 900;
            Height = 700;
            tabs.Dock = DockStyle.Fill;
            MenuStrip menu = new MenuStrip();
            // A new page takes the current page count as its index and a 400 by 300 size.
            menu.Items.Add("New page", null, (s, e) => tabs.Add(LabelVersion.lvM3Label, tabs.Pages.Count, 400, 300));
            menu.Items.Add("Open", null, (s, e) => Ask(new OpenFileDialog { Filter = "Labels|*.tbl;*.tbz;*.scr" }, Open));
            menu.Items.Add("Save", null, (s, e) => Ask(new SaveFileDialog { Filter = "Label|*.tbl" }, f => tabs.SaveToFileTxt(Page(), f)));
            menu.Items.Add("Save package", null, (s, e) => Ask(new SaveFileDialog { Filter = "Package|*.tbz" }, f => tabs.SaveToFileTbz(Page(), f)));
            menu.Items.Add("Package", null, (s, e) => Ask(new SaveFileDialog { Filter = "Label format|*.lf" },
                f => tabs.Packagefile(Page(), f, Path.ChangeExtension(f, ".lm"))));
            menu.Items.Add("Zoom in", null, (s, e) => Page()?.Zoom());
            menu.Items.Add("Zoom out", null, (s, e) => Page()?.Reduce());
            // The tab control is added before the menu, so the menu docks to the top first and the
            // filled tabs take only the space below it.
            Controls.Add(tabs);
            Controls.Add(menu);
            MainMenuStrip = menu;
            foreach (string f in files) Open(f);
        }

        private MyTabPage Page()
        {
            return tabs.IndexOf(tabs.SelectedIndex);
        }

        private void Ask(FileDialog dialog, Action<string> action)
        {
            // Saving needs a selected page; opening doesn't.
            if (dialog.ShowDialog(this) == DialogResult.OK && (Page() != null || dialog is OpenFileDialog)) action(dialog.FileName);
        }

        private void Open(string file)
        {
            // Files with any other extension are ignored without a message.
            switch (Path.GetExtension(file).ToLower())
            {
                case ".tbl": tabs.LoadToFileTxt(file); break;
                case ".tbz": tabs.LoadToFileGz(file); break;
                case ".scr": tabs.LoadToFileSCR(file); break;
            }
        }
    }
}
