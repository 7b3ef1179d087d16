/*
 * Returns the rows P_GetMyMonth yields for one user ID, sent as a string, via
 * DataAccessBase.GetTable.
 */
using System.Data;
using AgileBasic;
using System.Data.SqlClient;

namespace DataAccess
{
    /// <summary>
    /// 月报明细表的DA
    /// </summary>
    public class MonthlyReportDetailDA:DataAccessBase
    {
        #region 月报的表头信息
        public DataTable GetMyMonth(string strUserId)
        {
            SqlParameter[] s = new SqlParameter[] { new SqlParameter("@UserId", strUserId) };
            return base.GetTable(CommandType.StoredProcedure, "P_GetMyMonth", s);
        }
        #endregion
    }
}
