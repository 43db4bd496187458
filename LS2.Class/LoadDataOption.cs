namespace LS2.Class
{
    /// <summary>
    /// loNULL is the only member; labeleditor.LoadToFile takes it as its option.
    /// </summary>
    public enum LoadDataOption
    {
        loNULL
    }
}
