// Stand-in for the scale SDK (QuanotraLs2Dll, outside code that cannot be had here) and for the
// scale at the other end of its link. No scale can be had: a stand-in scale is a folder named after
// its address (host) under ScalesFolder (the LS2_SCALES environment variable, default Scales\ beside
// the exe). It answers while the folder exists and its ProtocolType is not 0; scale.ini inside it may
// set DeviceType, CountryType, ProtocolType (default 1), Addr and Port (default 5002) as key=value
// lines. A download is stored as a file named after the command; a label command (D_downloadLabel...)
// adds the slot as _NN (slot + 1). An upload hands back the stored file of that name, and fails when
// that file can't be written. DEL_PICTURE removes the slot's label files and DEL_CONDIMENT the PLU
// data (downPlu). Slot NN holds a label while D_downloadLabelFormat_NN exists.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace LS2.Class
{
    public static class QuanotraLs2Dll
    {
        public enum tcmdname
        {
            CMD_PING,
            DEL_CONDIMENT,
            DEL_PICTURE,
            DOWNLOAD,
            D_DOWNLOADWEIGHTUNIT,
            D_DownCheckScale,
            D_DownScale,
            D_downloadAdvertising,
            D_downloadLabelBakMap,
            D_downloadLabelBakMapData,
            D_downloadLabelFormat,
            D_downloadLabelOldBakMap,
            D_downloadLabelOldFormat,
            U_UploadAccount,
            U_UploadCountry,
            U_UploadCuttinghall,
            U_UploadDepartment,
            U_UploadDiscount,
            U_UploadFoot,
            U_UploadGroup,
            U_UploadHead,
            U_UploadIngredients,
            U_UploadLabAd,
            U_UploadNutrition,
            U_UploadNutritionInfo,
            U_UploadOrigin,
            U_UploadPLUData,
            U_UploadSalemessage,
            U_UploadScale,
            U_UploadSlaughterHouse,
            U_UploadSystem,
            U_UploadTaretbl,
            U_UploadTextmessage,
            U_UploadTraceability,
            bktoHotkey,
            ddpnt545,
            ddpnt550,
            ddu500,
            ddu540,
            downCountry,
            downCustomBarcode,
            downCuttinghall,
            downDepart,
            downDiscount,
            downFoot,
            downGroup,
            downHead,
            downHotkey,
            downIngredients,
            downLabAd,
            downNutrition,
            downNutritionInfo,
            downOrigin,
            downPlu,
            downSalemessage,
            downSlaughterHouse,
            downSystemflag,
            downTaretbl,
            downTextmessage,
            downTraceability,
        }

        /// <summary>
        /// Writes the tab-separated text file as an .xls workbook of the same base name, a row a
        /// line and a cell a field.
        /// </summary>
        public static void _ExportFileToXls(string txtFile)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet sheet = book.CreateSheet("Sheet1");
            string[] lines = File.ReadAllLines(txtFile, Encoding.Default);
            for (int i = 0; i < lines.Length; i++)
            {
                IRow row = sheet.CreateRow(i);
                string[] fields = lines[i].Split('\t');
                for (int j = 0; j < fields.Length; j++)
                    row.CreateCell(j).SetCellValue(fields[j]);
            }
            using (FileStream fs = new FileStream(Path.ChangeExtension(txtFile, ".xls"), FileMode.Create, FileAccess.Write))
            {
                book.Write(fs);
            }
        }

        private static string scalesfolder = null;

        public static string ScalesFolder
        {
            get
            {
                if (scalesfolder != null) return scalesfolder;
                string env = Environment.GetEnvironmentVariable("LS2_SCALES");
                return string.IsNullOrEmpty(env) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Scales") : env;
            }
            set { scalesfolder = value; }
        }

        private static string Folder(string host)
        {
            return Path.Combine(ScalesFolder, (host ?? "").Trim());
        }

        private static string StoredName(tcmdname cmd, int slot)
        {
            string name = cmd.ToString();
            if (name.StartsWith("D_downloadLabel")) name += "_" + (slot + 1).ToString("00");
            return name;
        }

        /// <summary>Connects to the scale at host and reads what it says of itself.</summary>
        public static ScaleInfo GetDeviceInfo(string host)
        {
            ScaleInfo info = new ScaleInfo();
            string dir = Folder(host);
            if (!Directory.Exists(dir)) return info;
            Dictionary<string, int> values = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            values["ProtocolType"] = 1;
            values["Port"] = 5002;
            string ini = Path.Combine(dir, "scale.ini");
            if (File.Exists(ini))
            {
                foreach (string line in File.ReadAllLines(ini))
                {
                    int eq = line.IndexOf('=');
                    int v;
                    if (eq > 0 && int.TryParse(line.Substring(eq + 1).Trim(), out v)) values[line.Substring(0, eq).Trim()] = v;
                }
            }
            int n;
            info.ProtocolType = values["ProtocolType"];
            info.Port = values["Port"];
            info.Addr = values.TryGetValue("Addr", out n) ? n : 0;
            info.DeviceType = values.TryGetValue("DeviceType", out n) ? n : 0;
            info.CountryType = values.TryGetValue("CountryType", out n) ? n : 0;
            return info;
        }

        /// <summary>The type of the scale whose IPv4 address is host (high byte first); 0 when none answers.</summary>
        public static int GetDeviceType(uint host)
        {
            string address = (host >> 24) + "." + ((host >> 16) & 255) + "." + ((host >> 8) & 255) + "." + (host & 255);
            ScaleInfo info = GetDeviceInfo(address);
            return info.ProtocolType == 0 ? 0 : info.DeviceType;
        }

        /// <summary>Writes the scale's 32 label slot flags, a byte a slot, into file; nothing when it does not answer.</summary>
        public static bool GetLabelIndex(string host, string file)
        {
            string dir = Folder(host);
            if (GetDeviceInfo(host).ProtocolType == 0) return false;
            byte[] flags = new byte[32];
            for (int i = 0; i < flags.Length; i++)
                flags[i] = (byte)(File.Exists(Path.Combine(dir, StoredName(tcmdname.D_downloadLabelFormat, i))) ? 1 : 0);
            File.WriteAllBytes(file, flags);
            return true;
        }

        public static bool Download(string host, tcmdname cmd, int slot, string file)
        {
            string dir = Folder(host);
            if (!Directory.Exists(dir) || !File.Exists(file)) return false;
            File.Copy(file, Path.Combine(dir, StoredName(cmd, slot)), true);
            return true;
        }

        public static bool Upload(string host, tcmdname cmd, int slot, string file)
        {
            string stored = Path.Combine(Folder(host), StoredName(cmd, slot));
            if (!File.Exists(stored)) return false;
            try
            {
                string target = Path.GetDirectoryName(file);
                if (target != "") Directory.CreateDirectory(target);
                File.Copy(stored, file, true);
                return true;
            }
            catch (Exception e) when (e is ArgumentException || e is IOException || e is UnauthorizedAccessException || e is NotSupportedException)
            {
                return false;
            }
        }

        public static bool Delete(string host, tcmdname cmd, int slot)
        {
            string dir = Folder(host);
            if (!Directory.Exists(dir)) return false;
            string pattern = cmd == tcmdname.DEL_PICTURE ? "D_downloadLabel*_" + (slot + 1).ToString("00") : tcmdname.downPlu.ToString();
            foreach (string f in Directory.GetFiles(dir, pattern))
                File.Delete(f);
            return true;
        }
    }
}
