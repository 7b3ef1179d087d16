/*
 * Work-report flow lookups over WorkReportFlowDA. Get with an int id looks up by that id, and Get
 * with no arguments applies no filter. Both are passed through DataAccess, and the argument count
 * picks the overload.
 */
using AgileBasic;
using System.Data;
using Entity;

namespace Bussiness
{
    public class WorkReportFlowBC : BussinessBase<DataAccess.WorkReportFlowDA>
    {
        public WorkReportFlowBC()
            : base(new DataAccess.WorkReportFlowDA())
        { }

        #region 根据Id查找流程
        /// <summary>
        /// 根据Id查找流程
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable Get(int id)
        {
            return DataAccess.Get(id);
        }
        #endregion
        #region 获取流程
        /// <summary>
        /// 获取流程
        /// </summary>
        /// <returns></returns>
        public DataTable Get()
        {
            return DataAccess.Get();
        }
        #endregion
    }
}
