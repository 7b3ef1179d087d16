/*
 * Queries business opportunities and answers two yes/no questions about them, all by stored
 * procedures run through DataAccessBase.GetTable. The list search and the code check send the same
 * nine parameters to P_BussinessChance_list; the check only counts the rows returned. Both
 * deletion checks ask P_CanDeleteBussinessChance for one value and treat the text "0" as
 * permission to delete.
 */
using System.Data;
using AgileBasic;
using System.Data.SqlClient;
using Entity;

namespace DataAccess
{
    public class BussinessChanceDA : DataAccessBase
    {
        #region 根据各种查询条件，返回商机列表
        /// <summary>
        /// 根据各种查询条件，返回商机列表
        /// </summary>
        public DataTable SelectBussinessChance(int idea, string user, string keywords, string condition, string StartTime, string EndTime, string Customer, string CreateBy, string Code)
        {
            SqlParameter[] s = new SqlParameter[] 
                    {
                        new SqlParameter("@idea",idea), 
                        new SqlParameter("@user",user), 
                        new SqlParameter("@keywords",keywords), 
                        new SqlParameter("@condition",condition), 
                        new SqlParameter("@StartTime",StartTime), 
                        new SqlParameter("@EndTime",EndTime), 
                        new SqlParameter("@Customer",Customer), 
                        new SqlParameter("@CreateBy",CreateBy),
                        new SqlParameter("@Code",Code)

                    };

           return GetTable(CommandType.StoredProcedure, "P_BussinessChance_list", s);
        }
        #endregion

        /// <summary>
        /// 判断代码是否重复
        /// </summary>
        /// <returns></returns>
        public bool CheckCode(int idea, string user, string keywords, string condition, string StartTime, string EndTime, string Customer, string CreateBy, string Code)
        {
            SqlParameter[] s = new SqlParameter[] 
                    {
                        new SqlParameter("@idea",idea), 
                        new SqlParameter("@user",user), 
                        new SqlParameter("@keywords",keywords), 
                        new SqlParameter("@condition",condition), 
                        new SqlParameter("@StartTime",StartTime), 
                        new SqlParameter("@EndTime",EndTime), 
                        new SqlParameter("@Customer",Customer), 
                        new SqlParameter("@CreateBy",CreateBy),
                        new SqlParameter("@Code",Code)

                    };

            DataTable dt = new DataTable();
            dt = GetTable(CommandType.StoredProcedure, "P_BussinessChance_list", s);
            // True as soon as the list procedure yields any row for these filters, so whether a
            // repeated code is found depends on which filters the caller fills in.
            if(dt.Rows.Count > 0)
            {
                return (dt.Rows.Count > 0) ? true : false; 
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断是否可以删除，只有没有订单的商机才可以删除
        /// </summary>
        /// <returns></returns>
        public bool CanDeleteBussinessChance(string BussinessChance)
        {
            bool result = false;
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@BussinessChance",BussinessChance)
            };

            DataTable dt = base.GetTable(CommandType.StoredProcedure, "P_CanDeleteBussinessChance", parameters);

            // Reads the first column of the first row as text: "0" gives true, any other value
            // such as "2" gives false, and a DBNull becomes an empty string and so false. A result
            // with no rows makes Rows[0] throw IndexOutOfRangeException.
            if (dt.Rows[0][0].ToString() == "0")
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        public bool CanDel(string Id)
        {
            SqlParameter[] s =new SqlParameter[]{new SqlParameter("@BussinessChance",Id)};
            // The bracketed name is T-SQL quoting and resolves to the same procedure as above; the
            // result is read the same way, in one expression.
            DataTable dt = GetTable(CommandType.StoredProcedure,"[P_CanDeleteBussinessChance]",s);
            return dt.Rows[0][0].ToString() == "0";
        }
    }
}
