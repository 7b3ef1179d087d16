/*
 * Reads, creates and deletes task records. Task lists and the time-range lookup come from stored
 * procedures. AddTask fills a Task entity and calls its Insert, and DelTaskByRptId removes the
 * tasks tied to a related record by id and type.
 */
using System;
using AgileBasic;
using Entity;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
    public class TaskDA : DataAccessBase
    {
        /// <summary>
        /// 获取任务列表
        /// </summary>
        /// <param name="strUserId"></param>
        /// <param name="strType"></param>
        /// <returns></returns>
        public DataTable GetTaskDtByUserId(string strUserId,string strType)
        {
            // Both the user id and the report type are sent as strings, without parsing.
            SqlParameter[] p ={
                                 new SqlParameter("@UserId",strUserId)    ,new SqlParameter("@RptType",strType) 
                             };

            return GetTable(CommandType.StoredProcedure, "P_Task_Select", p);
        }

        /// <summary>
        /// 添加任务
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strDes"></param>
        /// <param name="dtStart"></param>
        /// <param name="dtEnd"></param>
        /// <param name="intUserId"></param>
        /// <param name="intRptType"></param>
        /// <param name="intRptId"></param>
        public void AddTask(string strName,string strDes,DateTime dtStart,DateTime dtEnd,int intUserId,int intRptType,int intRptId)
        {
            // Every field is copied from the arguments before Insert. dtStart and dtEnd are stored
            // as given, whatever their order.
            Task tk = new Task();
            tk.Name = strName;
            tk.Description = strDes;
            tk.StartDate = dtStart;
            tk.EndDate = dtEnd;
            tk.UserId = intUserId;
            tk.RptType = intRptType;
            tk.RptId = intRptId;
            tk.Insert();
        }

        /// <summary>
        /// 获取任务表中最大时间与最小时间
        /// </summary>
        /// <param name="intIdea"></param>
        /// <returns></returns>
        public DataTable GetDtByMaxAndMin(int intIdea)
        {
            // intIdea is the only input to P_GetMaxAndMin, and its table of time bounds is
            // returned as the procedure produces it.
            SqlParameter[] p ={
                                 new SqlParameter("@idea",intIdea)                                 
                             };

            return GetTable(CommandType.StoredProcedure, "P_GetMaxAndMin", p);
        }
            
        /// <summary>
        /// 根据关联Id删除任务
        /// </summary>
        /// <param name="intRptId"></param>
        /// <param name="intType"></param>
        public void DelTaskByRptId(int intRptId,int intType)
        {
            // intRptId is sent as @Id and intType as @Type. The count from ExceuteNonQuery is not
            // passed on, so callers cannot tell whether any task was removed.
            SqlParameter[] p ={
                                 new SqlParameter("@Id",intRptId),
                                 new SqlParameter("@Type",intType)
                             };

            ExceuteNonQuery(CommandType.StoredProcedure, "P_Task_DelByRptId", p);
        }

    }
}
