namespace LS2.Class
{
    /// <summary>
    /// ldoNULL is the only member; it is value 0, the enum's default.
    /// </summary>
    public enum LabelDataOption
    {
        ldoNULL
    }
}
