/*
 * Reshapes the step rows FlowStepBC returns for a flow into a display table of string columns. For
 * each row, TransferDt numbers the step, names its parent step with a second lookup by GUID
 * string, and turns the semicolon-separated role ids into role names read through Entity.RoleList.
 * CreateFlowStepDt fixes the columns that TransferDt fills.
 */
using Bussiness;
using System;
using System.Data;

namespace Proxy
{
    public class FlowStepProxy : AgileBasic.ProxyBase<FlowStepBC>
    {
        public FlowStepProxy()
            : base(new FlowStepBC())
        {
        }

        public DataTable Get(int flowId)
        {
            return TransferDt(flowId);
        }

        private DataTable TransferDt(int flowId)
        {
            DataTable dt = Bussiness.Get(flowId);
            DataTable newDt = CreateFlowStepDt();
            DataRow drNew;
            string[] roleIds;
            int intIndex = 0;
            foreach (DataRow dr in dt.Rows)
            {
                intIndex += 1;
                drNew = newDt.NewRow();
                drNew["Id"] = dr["Id"].ToString();
                // intIndex starts at 1 and follows row order, so the third row gets 3 between the
                // fixed text.
                drNew["StepNO"] = "第" + intIndex + "步";
                drNew["StepGid"] = dr["Gid"].ToString();
                drNew["StepName"] = dr["StepName"].ToString();
                drNew["ParentStep"] = dr["ParentStep"].ToString();
                // ParentStep must parse as a GUID or Guid.Parse throws; if it equals Guid.Empty
                // the name is fixed text, otherwise the step is fetched by that string and the
                // first row's StepName is read, which throws if no row comes back.
                drNew["ParentStepName"] = Guid.Parse(dr["ParentStep"].ToString()) == Guid.Empty ? "第一步" : Bussiness.Get(dr["ParentStep"].ToString()).Rows[0]["StepName"].ToString();
                drNew["RoleList"] = dr["RoleList"].ToString();
                // Empty items are dropped, so "1;2;" gives ids 1 and 2 and an empty RoleList gives
                // no role names.
                roleIds = dr["RoleList"].ToString().Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                drNew["roleNames"] = "";
                foreach (string str in roleIds)
                {
                    // Each role id must be numeric or int.Parse throws; only the first name is
                    // written without a leading ';'.
                    if (drNew["roleNames"].ToString() == "")
                    {
                        drNew["roleNames"] = new Entity.RoleList().GetEntity(int.Parse(str)).Name;
                    }
                    else
                    {
                        // Names are joined with ';', as the role picker returns them.
                        drNew["roleNames"] = drNew["roleNames"].ToString() + ";" + new Entity.RoleList().GetEntity(int.Parse(str)).Name;
                    }
                }

                newDt.Rows.Add(drNew);


            }
            return newDt;
        }

        /// <summary>
        /// All eight columns are strings; TransferDt writes them by name, so renaming one here
        /// means changing it there too.
        /// </summary>
        protected DataTable CreateFlowStepDt()
        {
            return new DataTable()
            {
                Columns = {
                    { "Id", typeof(string) },
                    { "StepNO", typeof(string) },
                    { "StepGid", typeof(string) },
                    { "StepName", typeof(string) },
                    { "ParentStep", typeof(string) },
                    { "ParentStepName", typeof(string) },
                    { "RoleList", typeof(string) },
                    { "roleNames", typeof(string) },
                }

            };
        }
    }
}
