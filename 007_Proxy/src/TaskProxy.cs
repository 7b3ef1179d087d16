/*
 * Reads, adds and deletes tasks tied to reports, mostly through TaskBC; GetTaskByRptId instead
 * queries Task entities directly.
 */
using Bussiness;
using System;
using System.Linq;
using Entity;
using System.Data;

namespace Proxy
{
    public class TaskProxy : AgileBasic.ProxyBase<TaskBC>
    {
        public TaskProxy()
            : base(new TaskBC())
        {
        }
        public DataTable GetTaskDtByUserId(string strUserId,string strType)
        {
            return this.Bussiness.GetTaskDtByUserId(strUserId, strType);
        }

        public void AddTask(string strName, string strDes, DateTime dtStart, DateTime dtEnd, int intUserId, int intRptType, int intRptId)
        {
            this.Bussiness.AddTask(strName, strDes, dtStart, dtEnd, intUserId, intRptType,intRptId);
        }

        public DataTable GetDtByMaxAndMin(int intIdea)
        {
            return this.Bussiness.GetDtByMaxAndMin(intIdea);
        }

        public Task GetTaskByRptId(string rptId, string strRptType)
        {
            // Reads every task and filters in memory; Convert.ToInt32 turns a null string into 0
            // and throws on non-numeric text, and Single throws unless exactly one task matches
            // both report id and type.
            return new Task().GetAll().Where(task => task.RptId ==Convert.ToInt32(rptId) && task.RptType ==Convert.ToInt32(strRptType)).Single();
        }
        public void DelTaskByRptId(int intRptId, int intType)
        {
            this.Bussiness.DelTaskByRptId(intRptId, intType);
        }
    }
}
