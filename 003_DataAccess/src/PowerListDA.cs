/*
 * Declares an empty data-access class that only inherits AgileBasic.DataAccessBase.
 */
using AgileBasic;
using Entity;
using System.Data.SqlClient;


namespace DataAccess
{
    public class PowerListDA : AgileBasic.DataAccessBase
    {
    }
}
