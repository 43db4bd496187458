/*
 * Ten task kinds, numbered 0 to 9 in the order declared.
 */
namespace LS2.Class
{
    public enum ControlTaskOption
    {
        doDownloadlabel,
        doUploaddata,
        PrinterKey,
        Downloadprogramme,
        ClearLabel,
        ClearPLU,
        Connection,
        UpKeyFile,
        Font,
        Ping
    }
}
