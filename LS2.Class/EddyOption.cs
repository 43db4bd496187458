/*
 * One member, eo0, which holds the default value 0.
 */
namespace LS2.Class
{
    public enum EddyOption
    {
        eo0
    }
}
