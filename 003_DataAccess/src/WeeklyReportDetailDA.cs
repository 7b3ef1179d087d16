/*
 * Runs the weekly-report procedures: a summary read and a status update through ReportCollect, a
 * task insert through P_Task_I, and the current user's week through P_GetMyWeek. Every value
 * except idea is passed as a string, so any date or number conversion takes place on the database
 * side.
 */
using AgileBasic;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
    public class WeeklyReportDetailDA : DataAccessBase
    {
        public DataTable ReportCollect(int idea, string id, string StartDate, string EndDate, string Status)
        {
            SqlParameter[] p ={
                                 new SqlParameter("@idea",idea),
                                 new SqlParameter("@id",id),
                                 new SqlParameter("@StartDate",StartDate),
              new SqlParameter("@EndDate",EndDate),
              new SqlParameter("@Status",Status)



                             };

            return GetTable(CommandType.StoredProcedure, "ReportCollect", p);
        }

        public void UpdateStatus(int idea, string id, string StartDate, string EndDate, string Status)
        {
            // Sends the same five parameters to the same ReportCollect procedure as the method
            // above, but through ExceuteNonQuery. Any rows it returns are dropped, and nothing is
            // handed back.
            SqlParameter[] p ={
                                 new SqlParameter("@idea",idea),
                                 new SqlParameter("@id",id),
                                 new SqlParameter("@StartDate",StartDate),
              new SqlParameter("@EndDate",EndDate),
              new SqlParameter("@Status",Status)

                             };

            ExceuteNonQuery(CommandType.StoredProcedure, "ReportCollect", p);
        }

        public void InsertTask(string Name, string Description, string StartDate, string EndDate, string UserId, string WeekNum, string RptType, string RptId)
        {
            // Unlike TaskDA.AddTask, this inserts a task directly through P_Task_I and also
            // supplies WeekNum. Ids and dates arrive as strings and are sent unparsed.
            SqlParameter[] p ={
                                 new SqlParameter("@Name",Name),
                                 new SqlParameter("@Description",Description),
                                 new SqlParameter("@StartDate",StartDate),
                                 new SqlParameter("@EndDate",EndDate),
                                 new SqlParameter("@UserId",UserId),
                                 new SqlParameter("@WeekNum",WeekNum),
                                 new SqlParameter("@RptType",RptType),
                                 new SqlParameter("@RptId",RptId)
                             };

            ExceuteNonQuery(CommandType.StoredProcedure, "P_Task_I", p);
        }

        public DataTable GetMyWeek(string strUserId)
        {
            // Only the user id is sent, and the week returned is whatever P_GetMyWeek produces for
            // it.
            SqlParameter[] p ={
                                 new SqlParameter("@UserId",strUserId)
                             };

            return GetTable(CommandType.StoredProcedure, "P_GetMyWeek", p);
        }

    }
}
