/*
 * Five control modes, numbered 0 to 4 in declaration order.
 */
namespace LS2.Class
{
    public enum ControlOption
    {
        coBrowse,
        coAppend,
        coEdit,
        coSave,
        coCancel
    }
}
