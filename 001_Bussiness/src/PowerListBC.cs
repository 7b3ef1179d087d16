/*
 * Looks up a permission list by name, done in memory over PowerList.GetAll with LINQ.
 */
using System;
using System.Linq;
using Entity;
using AgileBasic;
using System.Data;

namespace Bussiness
{
    public class PowerListBC : BussinessBase<DataAccess.PowerListDA>
    {
        DataAccess.ProductionDA ProductionDA = new DataAccess.ProductionDA();

        public PowerListBC()
            : base(new DataAccess.PowerListDA())
        { }

        /// <summary>
        /// 根据名称查询权限对象
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public PowerList GetPowerListByName(string name)
        {
            PowerList powerList = new PowerList();

            // Single throws InvalidOperationException if no entry or more than one has this name,
            // so a missing name surfaces as an exception rather than null.
            return powerList.GetAll()
                .Where(pl => pl.Name == name)
                .Single();
        }


    }
}
