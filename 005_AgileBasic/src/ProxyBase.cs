/*
 * Holds a new instance of the argument's runtime type, created by reflection, so the passed object
 * supplies only its type; that type needs a parameterless constructor.
 */
using System.Reflection;


namespace AgileBasic {
    public class ProxyBase<T> {
        #region Constructor
        protected ProxyBase(T Bussiness) {
            string typeName = Bussiness.GetType().Assembly.FullName;
            string fullTypeName = Bussiness.GetType().FullName;
            this.Bussiness = (T)Assembly.Load(typeName).CreateInstance(fullTypeName);
        }
        #endregion

        #region Properties
        public T Bussiness { get; set; }
        #endregion


    }
}
