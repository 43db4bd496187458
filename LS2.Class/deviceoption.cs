namespace LS2.Class
{
    /// <summary>
    /// Declaration order fixes the values: Ethernet is 0 and Serial is 1.
    /// </summary>
    public enum deviceoption
    {
        Ethernet,
        Serial
    }
}
