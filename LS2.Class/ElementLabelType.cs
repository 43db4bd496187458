/*
 * One member, eltNull, which holds the default value 0.
 */
namespace LS2.Class
{
    public enum ElementLabelType
    {
        eltNull
    }
}
