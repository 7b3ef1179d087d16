/*
 * Searches products and checks codes and deletion, split between two ProductionBC instances: the
 * field below and the one given to ProxyBase.
 */
using Entity;
using Bussiness;
using System.Data;


namespace Proxy
{
    public class ProductionProxy : AgileBasic.ProxyBase<ProductionBC>
    {
        /// <summary>
        /// GetProduction and CanDeleteProduction use this field, while ReProduction and CanDel use
        /// the base class's Bussiness instance.
        /// </summary>
        ProductionBC ProductionBC = new ProductionBC();
        public ProductionProxy()
            : base(new ProductionBC())
        {
        }
        public DataTable GetProduction(int idea, string Name, string Code, string ModelNo, string ArtNo)
        {
            return ProductionBC.GetProduction(idea, Name, Code, ModelNo, ArtNo);
        }
        public bool CanDeleteProduction(string ProductionId)
        {
           return ProductionBC.CanDeleteProduction(ProductionId);
        }
        public bool  ReProduction(string code)
        {
            return this.Bussiness.ReProduction(code);
        }
        public bool CanDel(string Id)
        {
            return this.Bussiness.CanDel(Id);
        }
    }
}
