/*
 * Dictionary lookups done in memory with LINQ over the full list returned by
 * Entity.Dictionary.GetAll. The name lookup, parent lookup and child-exists check all start from
 * that full load; the CustomerDA given to the base is not used by these methods.
 */
using System.Collections.Generic;
using System.Linq;
using Entity;
using DataAccess;
using System.Data;
using AgileBasic;

namespace Bussiness
{
    public class DictionaryBC : BussinessBase<DataAccess.CustomerDA>
    {
        public DictionaryBC() : base(new DataAccess.CustomerDA())
        { }

        /// <summary>
        /// 根据字典名称查询字典
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public Entity.Dictionary GetDictionaryByName(string name)
        {
            Entity.Dictionary dictionary = new Entity.Dictionary();

            // Single throws InvalidOperationException when no entry or more than one entry has
            // this name, so the name must be present and unique.
            return dictionary.GetAll()
                .Where(dic => dic.Name == name)
                .Single();
        }



        /// <summary>
        /// 得到所有的母字典
        /// </summary>
        /// <returns></returns>
        public IList<Dictionary> GetAll()
        {
            Dictionary dictionary = new Dictionary();
            return dictionary.GetAll();
        }


        


        /// <summary>
        /// 根据父亲ID查询子类别
        /// </summary>
        /// <param name="parentID"></param>
        /// <returns></returns>
        public IList<Entity.Dictionary> GetByParentID(int parentID)
        {
            // Filters the full list on every call. For parentID 3 only entries whose ParentId
            // equals 3 remain, and ToList returns an empty list, not null, when none match.
            return GetAll().Where(dic => dic.ParentId == parentID).ToList();
        }


        public bool ExistsChild(int parentID)
        {
            IList<Dictionary> dictionaries= GetByParentID(parentID);

            if (dictionaries == null || dictionaries.Count == 0)
                return false;//如果daictionary等于空，说明父亲下没有孩子
            return true;
        }

    }
}
