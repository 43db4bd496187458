/*
 * One member, NULL, which holds the default value 0.
 */
namespace LS2.Class
{
    public enum DateFormatOption
    {
        NULL
    }
}
