/*
 * Looks up dictionary entries through DictionaryBC: one entry by name, all entries, the children
 * of a parent id, and whether that parent has any children. Results come back as Entity.Dictionary
 * objects or lists, not DataTables.
 */
using Bussiness;
using System.Collections.Generic;
namespace Proxy
{
    public class DictionaryProxy : AgileBasic.ProxyBase<DictionaryBC>
    {
        public DictionaryProxy()
            : base(new DictionaryBC())
        {
        }
        public Entity.Dictionary GetDictionaryByName(string name)
        {
            return this.Bussiness.GetDictionaryByName(name);
        }
        public IList<Entity.Dictionary>  GetAll()
        {
            return Bussiness.GetAll();
        }
        public IList<Entity.Dictionary> GetByParentID(int parentID)
        {
            return Bussiness.GetByParentID(parentID);
        }
        public bool ExistsChild(int parentID)
        {
            return Bussiness.ExistsChild(parentID);
        }
    }
}
