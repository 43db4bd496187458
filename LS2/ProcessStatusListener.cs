/*
 * Holds one settable string per label slot of a scale, which a clear-label run fills with the
 * backup path of each label it removes; the tests open these paths to read the backed-up labels.
 * Nothing here checks or converts the values.
 */
namespace LS2
{
    /// <summary>
    /// Receives the backup paths of the labels a clear-label run removes: slot 1 in Message,
    /// slot 2 in Message01, then slot N in MessageNN.
    /// </summary>
    public class ProcessStatusListener
    {
        public string Message { get; set; }
        /// <summary>
        /// Slot 3 goes to Message03, not Message02; from there on the digits equal the slot number.
        /// </summary>
        public string Message01 { get; set; }
        public string Message03 { get; set; }
        public string Message04 { get; set; }
        public string Message05 { get; set; }
        public string Message06 { get; set; }
        public string Message07 { get; set; }
        public string Message08 { get; set; }
        public string Message09 { get; set; }
        public string Message10 { get; set; }
        public string Message11 { get; set; }
        public string Message12 { get; set; }
        public string Message13 { get; set; }
        public string Message14 { get; set; }
        public string Message15 { get; set; }
        public string Message16 { get; set; }
        public string Message17 { get; set; }
        public string Message18 { get; set; }
        public string Message19 { get; set; }
        public string Message20 { get; set; }
        public string Message21 { get; set; }
        public string Message22 { get; set; }
        public string Message23 { get; set; }
        public string Message24 { get; set; }
        public string Message25 { get; set; }
        public string Message26 { get; set; }
        public string Message27 { get; set; }
        public string Message28 { get; set; }
        public string Message29 { get; set; }
        public string Message30 { get; set; }
        public string Message31 { get; set; }
        /// <summary>
        /// The last slot, 32, matches the 32 slot flags a scale reports.
        /// </summary>
        public string Message32 { get; set; }
    }
}
