namespace LS2.Class
{
    /// <summary>
    /// Program.Main selects loLabel, which is 0; loPLU is 1.
    /// </summary>
    public enum LanguageOption
    {
        loLabel,
        loPLU
    }
}
