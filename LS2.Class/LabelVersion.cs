namespace LS2.Class
{
    /// <summary>
    /// lvM3Label is value 0; LabelTabsForm passes it for every new page.
    /// </summary>
    public enum LabelVersion
    {
        lvM3Label
    }
}
