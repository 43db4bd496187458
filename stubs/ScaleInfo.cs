// Stand-in for the device record of the scale SDK (outside code that cannot be had here).
namespace LS2.Class
{
    /// <summary>What a stand-in scale says of itself; ProtocolType 0 means it did not answer.</summary>
    public class ScaleInfo
    {
        public int Port { get; set; }
        public int ProtocolType { get; set; }
        public int Addr { get; set; }
        public int DeviceType { get; set; }
        public int CountryType { get; set; }
    }
}
