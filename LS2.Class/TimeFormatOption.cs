namespace LS2.Class
{
    /// <summary>
    /// NULL is the only member; it is value 0 and so default(TimeFormatOption).
    /// </summary>
    public enum TimeFormatOption
    {
        NULL
    }
}
