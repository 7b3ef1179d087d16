/*
 * Lists products through P_Production_list and answers whether a product can be deleted or whether
 * a code is already in use. The two deletion checks call the same procedure with the same
 * parameter, so they give the same answer. ReProduction instead works in memory over every
 * Production entity.
 */
using System.Collections.Generic;
using System.Linq;
using AgileBasic;
using System.Data;
using Entity;
using System.Data.SqlClient;

namespace DataAccess
{
    public class ProductionDA : DataAccessBase
    {
        public DataTable GetProduction(int idea, string Name, string Code, string ModelNo, string ArtNo)
        {
            SqlParameter[] p ={
                                 new SqlParameter("@idea",idea),
                                 new SqlParameter("@Name",Name),
                                 new SqlParameter("@Code",Code),
                                 new SqlParameter("@ModelNo",ModelNo),
                                 new SqlParameter("@ArtNo",ArtNo)
                             };

            return GetTable(CommandType.StoredProcedure, "P_Production_list", p);
        }

        public bool CanDeleteProduction(string ProductionId)
        {

            bool can = false;
            SqlParameter[] p ={
                                 new SqlParameter("@Production",ProductionId)
                             };

            DataTable dt = GetTable(CommandType.StoredProcedure, "P_CanDeleteProduction", p);
            // Only a first cell reading "0" means the product is deletable. An empty result table
            // makes Rows[0] throw.
            if (dt.Rows[0][0].ToString() == "0")
            {
                can = true;
            }
            else
            {
                can = false;
            }
            return can;
        }

        public bool ReProduction(string code)
        {
            Entity.Production pdt = new Entity.Production();
            // GetAll loads all Production entities before filtering. The comparison is exact and
            // case-sensitive, so "ab1" does not match "AB1".
            List<Entity.Production> lstdt = pdt.GetAll().Where(prouction => prouction.Code == code).ToList() ;

            if (lstdt.Count > 0)
                return true;
            else
                return false;

        }

        public bool CanDel(string Id)
        {
            SqlParameter[] p ={
                                 new SqlParameter("@Production",Id)
                             };
            DataTable dt = GetTable(CommandType.StoredProcedure, "[P_CanDeleteProduction]", p);
            // This is the same test as CanDeleteProduction; the square brackets only quote the
            // procedure name.
            return dt.Rows[0][0].ToString() == "0";

        }
    }
}
