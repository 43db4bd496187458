/*
 * Builds a fixed list of TaskItem entries, each pairing a numeric id and caption with a
 * QuanotraLs2Dll.tcmdname command and a ControlTaskOption. The constructor registers every entry
 * through AddItem and then calls LoadLanguage, which replaces captions with text from the current
 * language file, keyed by id. Callers look up an entry by its command through IndexOf.
 */
using System;
using System.Collections.Generic;
namespace LS2.Class
{
    /// <summary>
    /// The ids fall into groups: 1–25 and 201–205 use doDownloadlabel, and 101–122 use
    /// doUploaddata.
    /// </summary>
    public class TaskItems : List<TaskItem>
    {
        /// <summary>
        /// Creates the item, sets its option and appends it, without checking for a repeated id or
        /// command. TaskItem's constructor takes the file name before the command, the reverse of
        /// this method's parameter order. The new item is returned so the caller can change it
        /// further.
        /// </summary>
        public TaskItem AddItem(int id, string cap, QuanotraLs2Dll.tcmdname cmd, string fn = "",
            ControlTaskOption option = ControlTaskOption.doDownloadlabel)
        {

            TaskItem t = new TaskItem(id , cap , fn , cmd);
            t.Option = option;
            Add(t);
            return t;
        }
        /// <summary>
        /// Returns the first item whose Command equals cmd, or null when none matches. It returns
        /// the item itself, unlike List.IndexOf, which returns a position.
        /// </summary>
        public TaskItem IndexOf(QuanotraLs2Dll.tcmdname cmd)
        {

            for (int ix = 0; ix < Count; ix++)
                if (this[ix].Command == cmd) return this[ix];
            return null;
        }
        /// <summary>
        /// Opens the ini file whose path is Pub.CurrentlyLanguage and reads section TaskItems,
        /// using each item's id as the key; e.g. a value under key 101 replaces the caption "PLU"
        /// of the first upload item. A missing or blank value keeps the caption given to AddItem.
        /// </summary>
        private void LoadLanguage()
        {
            inifiles iniFile = new inifiles(Pub.CurrentlyLanguage);
            for (int ix = 0; ix < this.Count; ix++)
            {
                TaskItem cmdInfo = this[ix];
                string s = iniFile.IniReadValue("TaskItems", cmdInfo.Id.ToString(), "");
                if (s.Trim() != "")
                    cmdInfo.Caption = s;
            }

        }

        /// <summary>
        /// Entries are appended in this order, which is also the order callers see when they
        /// iterate over the list.
        /// </summary>
        public TaskItems()
        {
            // Ids 1–25 are the download tasks, all registered with doDownloadlabel.
            AddItem(1, "PLU", QuanotraLs2Dll.tcmdname.downPlu, "",ControlTaskOption.doDownloadlabel);
            AddItem(2, "Discount", QuanotraLs2Dll.tcmdname.downDiscount, "", ControlTaskOption.doDownloadlabel);
            AddItem(3, "Department", QuanotraLs2Dll.tcmdname.downDepart, "", ControlTaskOption.doDownloadlabel);
            AddItem(4, "Group", QuanotraLs2Dll.tcmdname.downGroup, "", ControlTaskOption.doDownloadlabel);
            AddItem(5, "Country", QuanotraLs2Dll.tcmdname.downCountry, "", ControlTaskOption.doDownloadlabel);
            AddItem(6, "SlaughterHouse", QuanotraLs2Dll.tcmdname.downSlaughterHouse, "", ControlTaskOption.doDownloadlabel);
            AddItem(7, "Cuttinghall", QuanotraLs2Dll.tcmdname.downCuttinghall, "", ControlTaskOption.doDownloadlabel);
            AddItem(8, "Origin", QuanotraLs2Dll.tcmdname.downOrigin, "", ControlTaskOption.doDownloadlabel);
            AddItem(9, "Traceability", QuanotraLs2Dll.tcmdname.downTraceability, "", ControlTaskOption.doDownloadlabel);
            AddItem(10, "Taretbl", QuanotraLs2Dll.tcmdname.downTaretbl, "", ControlTaskOption.doDownloadlabel);
            AddItem(11, "Salemessage", QuanotraLs2Dll.tcmdname.downSalemessage, "", ControlTaskOption.doDownloadlabel);
            AddItem(12, "Textmessage", QuanotraLs2Dll.tcmdname.downTextmessage, "", ControlTaskOption.doDownloadlabel);
            AddItem(13, "Hotkey", QuanotraLs2Dll.tcmdname.downHotkey, "", ControlTaskOption.doDownloadlabel);
            AddItem(14, "Ingredients", QuanotraLs2Dll.tcmdname.downIngredients, "", ControlTaskOption.doDownloadlabel);
            AddItem(15, "CustomBarcode", QuanotraLs2Dll.tcmdname.downCustomBarcode, "", ControlTaskOption.doDownloadlabel);
            AddItem(16, "Systemflag", QuanotraLs2Dll.tcmdname.downSystemflag, "", ControlTaskOption.doDownloadlabel);
            AddItem(17, "Nutrition", QuanotraLs2Dll.tcmdname.downNutrition, "", ControlTaskOption.doDownloadlabel);
            AddItem(18, "NutritionInfo", QuanotraLs2Dll.tcmdname.downNutritionInfo, "", ControlTaskOption.doDownloadlabel);
            AddItem(19, "Weight Unit", QuanotraLs2Dll.tcmdname.D_DOWNLOADWEIGHTUNIT, "", ControlTaskOption.doDownloadlabel);
            AddItem(20, "Advertising", QuanotraLs2Dll.tcmdname.D_downloadAdvertising, "", ControlTaskOption.doDownloadlabel);
            AddItem(21, "Ad", QuanotraLs2Dll.tcmdname.downLabAd, "", ControlTaskOption.doDownloadlabel);
            AddItem(22, "Download head", QuanotraLs2Dll.tcmdname.downHead, "", ControlTaskOption.doDownloadlabel);
            AddItem(23, "Download Foot", QuanotraLs2Dll.tcmdname.downFoot, "", ControlTaskOption.doDownloadlabel);
            AddItem(24, "LP1 Scal Check", QuanotraLs2Dll.tcmdname.D_DownCheckScale, "", ControlTaskOption.doDownloadlabel);
            AddItem(25, "LP1 Scal Download", QuanotraLs2Dll.tcmdname.D_DownScale, "", ControlTaskOption.doDownloadlabel);
           
            // Ids 101–122 are the upload tasks, all registered with doUploaddata. No entry has id
            // 118, so a TaskItems key 118 in the language file matches nothing.
            AddItem(101, "PLU", QuanotraLs2Dll.tcmdname.U_UploadPLUData, "", ControlTaskOption.doUploaddata);
            AddItem(102, "Discount", QuanotraLs2Dll.tcmdname.U_UploadDiscount,"",ControlTaskOption.doUploaddata);
            AddItem(103, "Department", QuanotraLs2Dll.tcmdname.U_UploadDepartment, "", ControlTaskOption.doUploaddata);
            AddItem(104, "Group", QuanotraLs2Dll.tcmdname.U_UploadGroup, "", ControlTaskOption.doUploaddata);
            AddItem(105, "Country", QuanotraLs2Dll.tcmdname.U_UploadCountry, "", ControlTaskOption.doUploaddata);
            AddItem(106, "SlaughterHouse", QuanotraLs2Dll.tcmdname.U_UploadSlaughterHouse, "", ControlTaskOption.doUploaddata);
            AddItem(107, "Cuttinghall", QuanotraLs2Dll.tcmdname.U_UploadCuttinghall, "", ControlTaskOption.doUploaddata);
            AddItem(108, "Origin", QuanotraLs2Dll.tcmdname.U_UploadOrigin, "", ControlTaskOption.doUploaddata);
            AddItem(109, "Traceability", QuanotraLs2Dll.tcmdname.U_UploadTraceability, "", ControlTaskOption.doUploaddata);
            AddItem(110, "Taretbl", QuanotraLs2Dll.tcmdname.U_UploadTaretbl, "", ControlTaskOption.doUploaddata);
            AddItem(111, "Salemessage", QuanotraLs2Dll.tcmdname.U_UploadSalemessage, "", ControlTaskOption.doUploaddata);
            AddItem(112, "Textmessage", QuanotraLs2Dll.tcmdname.U_UploadTextmessage, "", ControlTaskOption.doUploaddata);
            AddItem(113, "Ingredients", QuanotraLs2Dll.tcmdname.U_UploadIngredients, "", ControlTaskOption.doUploaddata);
            AddItem(114, "Systemflag", QuanotraLs2Dll.tcmdname.U_UploadSystem, "", ControlTaskOption.doUploaddata);
            AddItem(115, "Nutrition", QuanotraLs2Dll.tcmdname.U_UploadNutrition, "", ControlTaskOption.doUploaddata);
            AddItem(116, "NutritionInfo", QuanotraLs2Dll.tcmdname.U_UploadNutritionInfo, "", ControlTaskOption.doUploaddata);
            AddItem(117, "Account", QuanotraLs2Dll.tcmdname.U_UploadAccount, "", ControlTaskOption.doUploaddata);
            AddItem(119, "Label Ad", QuanotraLs2Dll.tcmdname.U_UploadLabAd, "", ControlTaskOption.doUploaddata);
            AddItem(120, "Head", QuanotraLs2Dll.tcmdname.U_UploadHead, "", ControlTaskOption.doUploaddata);
            AddItem(121, "Foot", QuanotraLs2Dll.tcmdname.U_UploadFoot, "", ControlTaskOption.doUploaddata);
            AddItem(122, "LP1 Scal Type", QuanotraLs2Dll.tcmdname.U_UploadScale, "", ControlTaskOption.doUploaddata);
            // Ids 201–205 download label formats and maps and also use doDownloadlabel.
            AddItem(201, "Label fotmat", QuanotraLs2Dll.tcmdname.D_downloadLabelFormat, "",ControlTaskOption.doDownloadlabel);
            AddItem(202, "Label map", QuanotraLs2Dll.tcmdname.D_downloadLabelBakMap, "", ControlTaskOption.doDownloadlabel);
            AddItem(203, "Label data", QuanotraLs2Dll.tcmdname.D_downloadLabelBakMapData, "", ControlTaskOption.doDownloadlabel);
            AddItem(204, "Label OLDfotmat", QuanotraLs2Dll.tcmdname.D_downloadLabelOldFormat, "",ControlTaskOption.doDownloadlabel);
            AddItem(205, "Label OLDmap", QuanotraLs2Dll.tcmdname.D_downloadLabelOldBakMap, "",ControlTaskOption.doDownloadlabel);
            // Must come after every AddItem call here so that all captions can be translated.
            // Items that callers add later keep the caption they are given.
            LoadLanguage();
        }
    }

}
