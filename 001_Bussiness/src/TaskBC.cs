using System;
using Entity;
using System.Data;
using AgileBasic;

namespace Bussiness
{
    /// <summary>
    /// Tasks are linked to a daily or weekly report through a report type and report id.
    /// </summary>
    public class TaskBC : BussinessBase<DataAccess.TaskDA>
    {
        public TaskBC()
            : base(new DataAccess.TaskDA())
        { }

       

        /// <summary>
        /// 根据用户Ｉｄ获取任务数据
        /// </summary>
        /// <param name="strUserId">用户Ｉｄ</param>
        /// <param name="strType">任务类型</param>
        /// <returns>表</returns>
        public DataTable GetTaskDtByUserId(string strUserId,string strType)
        {
           // strType selects the task type; both ids are strings here but ints in AddTask.
           return DataAccess.GetTaskDtByUserId(strUserId,strType);
        }

        /// <summary>
        /// 添加任务
        /// </summary>
        /// <param name="strName">任务名称</param>
        /// <param name="strDes">任务描述</param>
        /// <param name="dtStart">任务开始</param>
        /// <param name="dtEnd">任务结束</param>
        /// <param name="intUserId">用户Ｉｄ</param>
        /// <param name="intRptType">任务类型</param>
        /// <param name="intRptId">日志或周报Ｉｄ</param>
        public void AddTask(string strName, string strDes, DateTime dtStart, DateTime dtEnd, int intUserId,int intRptType,int intRptId)
        {
            // intRptType and intRptId tie the task to a report so DelTaskByRptId can remove it
            // later.
            DataAccess.AddTask(strName, strDes, dtStart, dtEnd, intUserId, intRptType, intRptId);
        }

        /// <summary>
        /// 获得表格里最大和最小的开始和结束时间
        /// </summary>
        /// <param name="intIdea">唯一ｉｄ</param>
        /// <returns>表格</returns>
        public DataTable GetDtByMaxAndMin(int intIdea)
        {
            return DataAccess.GetDtByMaxAndMin(intIdea);
        }

        /// <summary>
        /// 根据任务类型和日志或者周报编号删除记录
        /// </summary>
        /// <param name="intRptId">日志或者周报编号</param>
        /// <param name="intType">任务类型</param>
        public void DelTaskByRptId(int intRptId, int intType)
        {
            // Both the report id and the type are needed, since ids of different report kinds may
            // coincide.
            DataAccess.DelTaskByRptId(intRptId, intType);
        }
    }
}
