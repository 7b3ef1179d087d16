/*
 * Holds one line of the OrderDetail table, mapping each property by its Property attribute to the
 * column of the same name, with Id as the only primary key. OrderId, ProductionId, Price,
 * SalePrice and Number are not nullable, so unset values read 0 rather than null.
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;
namespace Entity
{
    [Serializable][Table(TableName = "OrderDetail")]
    public class OrderDetail: IDUS<OrderDetail>
    {
        private int _Id;
        [Property(FileName = "Id", IsPrimary = true)]
        public int Id
        {
            get { return _Id; }
            set { this._Id = value; }
        }
        private int _OrderId;
        [Property(FileName = "OrderId", IsPrimary = false)]
        public int OrderId
        {
            get { return _OrderId; }
            set { this._OrderId = value; }
        }
        private int _ProductionId;
        [Property(FileName = "ProductionId", IsPrimary = false)]
        public int ProductionId
        {
            get { return _ProductionId; }
            set { this._ProductionId = value; }
        }
        /// <summary>
        /// Price and SalePrice are decimal, so they hold exact base-10 amounts. They are stored
        /// separately, and no total is kept here: SalePrice 9.50 with Number 3 gives 28.50 only
        /// when computed elsewhere.
        /// </summary>
        private decimal _Price;
        [Property(FileName = "Price", IsPrimary = false)]
        public decimal Price
        {
            get { return _Price; }
            set { this._Price = value; }
        }
        private decimal _SalePrice;
        [Property(FileName = "SalePrice", IsPrimary = false)]
        public decimal SalePrice
        {
            get { return _SalePrice; }
            set { this._SalePrice = value; }
        }
        private int _Number;
        [Property(FileName = "Number", IsPrimary = false)]
        public int Number
        {
            get { return _Number; }
            set { this._Number = value; }
        }
        private Nullable<bool> _IsDeleted;
        [Property(FileName = "IsDeleted", IsPrimary = false)]
        public Nullable<bool> IsDeleted
        {
            get { return _IsDeleted; }
            set { this._IsDeleted = value; }
        }
    }
}
