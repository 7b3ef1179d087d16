/*
 * Searches inquiries through P_Inquery_Search with ten filters, from the user ID to an
 * inquiry-time range, and returns the first result set, or an empty DataTable when the procedure
 * yields no result set.
 */
using System;
using System.Data;
using Entity;
using AgileBasic;
using System.Data.SqlClient;

namespace DataAccess
{
    public class InqueryDA : DataAccessBase
    {
        public DataTable Get(int userId, string CustomerID,string title, string InqueryPerson, string Status, string InqueryWay, string ContactWay, string Type, string InqueryTimeFrom, string InqueryTimeTo)
        {
            // Only the user ID is an int; the rest, the time bounds included, are sent as strings
            // and so typed NVarChar, leaving date parsing to the procedure.
            SqlParameter[] s = new SqlParameter[] 
                    { 
                       new SqlParameter("@user",userId), 
                       new SqlParameter("@CustomerID",CustomerID), 
                       new SqlParameter("@Title",title),
                       new SqlParameter("@InqueryPerson",InqueryPerson),
                       new SqlParameter("@Status",Status),
                       new SqlParameter("@InqueryWay",InqueryWay),
                       new SqlParameter("@ContactWay",ContactWay),
                       new SqlParameter("@Type",Type),
                       new SqlParameter("@InqueryTimeFrom",InqueryTimeFrom),
                       new SqlParameter("@InqueryTimeTo",InqueryTimeTo)

                    };

            DataSet ds = ExecuteDataSet("P_Inquery_Search", s);

            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
            {
                return new DataTable();
            }
        }
        
    }
}
