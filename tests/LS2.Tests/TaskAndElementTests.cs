/*
 * Checks the task list, the element tool bar and the form translator against language files
 * written by TestEnv. Task captions and form texts come from the current label language file, and
 * element items build a tool bar from their visible entries.
 */
using System;
using System.Windows.Forms;
using LS2.Class;
using Xunit;

namespace LS2.Tests
{
    public class TaskAndElementTests
    {
        public TaskAndElementTests()
        {
            TestEnv.Init();
        }

        [Fact]
        public void TaskItemsHoldEveryTaskWithTranslatedCaptions()
        {
            TestEnv.WriteLanguage(new string[0], new[] { "[TaskItems]", "1=Artikel", "101= " });
            TaskItems items = new TaskItems();
            // The list holds 51 tasks, and key 1 of the TaskItems section sets the downPlu
            // caption. The upload task keeps the caption PLU and the doUploaddata option.
            Assert.Equal(51, items.Count);
            Assert.Equal("Artikel", items.IndexOf(QuanotraLs2Dll.tcmdname.downPlu).Caption);
            Assert.Equal("PLU", items.IndexOf(QuanotraLs2Dll.tcmdname.U_UploadPLUData).Caption);
            Assert.Equal(ControlTaskOption.doUploaddata, items.IndexOf(QuanotraLs2Dll.tcmdname.U_UploadPLUData).Option);
            Assert.Equal(205, items.IndexOf(QuanotraLs2Dll.tcmdname.D_downloadLabelOldBakMap).Id);
            // A command with no task in the list gives null.
            Assert.Null(items.IndexOf(QuanotraLs2Dll.tcmdname.DOWNLOAD));
        }

        [Fact]
        public void TranslateSetsTheTextsOfAForm()
        {
            TestEnv.WriteLanguage(new string[0], new[] { "[TestForm]", "TestForm=Titel", "ok=Gut" });
            Pub.SetLanguageOption(LanguageOption.loLabel);
            Form f = new Form { Name = "TestForm", Text = "Title" };
            Panel p = new Panel { Name = "panel" };
            Button ok = new Button { Name = "ok", Text = "OK" };
            Button cancel = new Button { Name = "cancel", Text = "Cancel" };
            p.Controls.Add(ok);
            f.Controls.AddRange(new Control[] { p, cancel });
            // Execute reads the section named by the form's Name and walks nested controls, so ok
            // inside the panel is renamed while cancel, which has no entry, keeps its text.
            Pub.translate1.Execute(f);
            Assert.Equal("Titel", f.Text);
            Assert.Equal("Gut", ok.Text);
            Assert.Equal("Cancel", cancel.Text);
        }

        [Fact]
        public void ToolBarHasAButtonPerVisibleElement()
        {
            ElementItems items = new ElementItems(ElementLabelType.eltNull, "Text", 0, 0);
            PropertyPeriods periods = new PropertyPeriods(ElementLabelType.eltNull, new[] { "Bold,1", "Italic,0" });
            // The last argument keeps an item off the tool bar without removing it from the item
            // list.
            items.Add(5, 0, 1, "Name", "Name", 0, periods, true, 10, 10, LabelDataOption.ldoNULL, true);
            items.Add(6, 0, 2, "Hidden", "Hidden", 0, periods, true, 10, 10, LabelDataOption.ldoNULL, false);
            items.Add(7, 0, 3, "Price", "Price", 0, periods, true, 10, 10, LabelDataOption.ldoNULL, true);
            int clicked = 0;
            // Each tool button's Tag holds its element id, which this handler reads back.
            items.onclick += (s, e) => clicked = (int)((ToolStripItem)s).Tag;

            ToolStrip bar = items.ToolBar;
            Assert.Equal(2, bar.Items.Count);
            Assert.False(bar.Items[0].DoubleClickEnabled);
            items.IndexOfToolItem(7).PerformClick();
            Assert.Equal(7, clicked);
            Assert.Null(items.IndexOfToolItem(6));
            Assert.Equal("Hidden", items.IndexOfItem(6).Caption);
            Assert.Null(items.IndexOfItem(8));

            items.ondbclick += (s, e) => { };
            // Double-click is enabled on the tool buttons once ondbclick has a handler.
            Assert.True(items.ToolBar.Items[1].DoubleClickEnabled);

            items.InitProperty(true, TimeFormatOption.NULL, DateFormatOption.NULL);
            // InitProperty with true sets PrintUnit on every item, including the hidden one.
            Assert.True(items.IndexOfItem(6).PrintUnit);
        }

        [Fact]
        public void PropertyPeriodsParseCaptionAndFlag()
        {
            // Each entry is "name,flag" and only the flag 1 reads true, so "yes" and unknown names
            // give false; an entry without a comma throws.
            PropertyPeriods periods = new PropertyPeriods(ElementLabelType.eltNull, new[] { "Bold,1", "Italic,0", "Under,yes" });
            Assert.True(periods.IndexOf("Bold"));
            Assert.False(periods.IndexOf("Italic"));
            Assert.False(periods.IndexOf("Under"));
            Assert.False(periods.IndexOf("None"));
            Assert.Throws<IndexOutOfRangeException>(() => new PropertyPeriods(ElementLabelType.eltNull, new[] { "Bold" }));
        }
    }
}
