/*
 * Product queries over ProductionDA using two data-access objects. The field below serves the
 * search and CanDeleteProduction, while ReProduction and CanDel go through the DataAccess member
 * set up by the base constructor.
 */
using AgileBasic;
using System.Data;
using Entity;

namespace Bussiness
{
    public class ProductionBC : BussinessBase<DataAccess.ProductionDA>
    {
        /// <summary>
        /// This instance is separate from the one handed to the base constructor.
        /// </summary>
        DataAccess.ProductionDA ProductionDA = new DataAccess.ProductionDA();

        public ProductionBC()
            : base(new DataAccess.ProductionDA())
        { }
        public DataTable GetProduction(int idea, string Name, string Code, string ModelNo, string ArtNo)
        {
            return ProductionDA.GetProduction(idea, Name, Code, ModelNo, ArtNo);
        }

        //查询商品是否能删除
        public bool CanDeleteProduction(string ProductionId)
        {
            return ProductionDA.CanDeleteProduction(ProductionId);
        }
        //检查商品编码是否重复
        public bool ReProduction(string code)
        {
            return DataAccess.ReProduction(code);
        }

        public bool CanDel(string Id)
        {
            return DataAccess.CanDel(Id);
        }

    }
}
