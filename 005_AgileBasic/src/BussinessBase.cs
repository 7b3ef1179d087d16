using System.Reflection;

namespace AgileBasic {
    public class BussinessBase<T> {
        #region Constructor
        /// <summary>
        /// Creates a new instance of the given data access type
        /// </summary>
        public BussinessBase(T DataAccess) {
            // Only the runtime type of the argument is used; the object passed in is not kept.
            string typeName = DataAccess.GetType().Assembly.FullName;
            string fullTypeName = DataAccess.GetType().FullName;
            // A fresh instance is created by reflection, so the type needs a public parameterless
            // constructor.
            this.DataAccess = (T)Assembly.Load(typeName).CreateInstance(fullTypeName);
        }
        #endregion


        #region Properties
        /// <summary>
        /// Data access object
        /// </summary>
        protected T DataAccess { get; set; }
        #endregion

    }
}
