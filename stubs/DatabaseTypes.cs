// Stand-in for the Wisdor data access layer (an outside library that cannot be had here).
namespace Wisdor.DataAccessLayer
{
    public enum DatabaseTypes
    {
        SqlServer
    }
}
