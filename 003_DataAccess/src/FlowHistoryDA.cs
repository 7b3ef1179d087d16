/*
 * Declares no members; every capability comes from DataAccessBase.
 */
using AgileBasic;
using System.Data.SqlClient;

namespace DataAccess
{
    public class FlowHistoryDA : DataAccessBase
    {
    }
}
