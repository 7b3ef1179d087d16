/*
 * Names the table an entity class maps to; IDUS builds its procedure names from it.
 */
using System;

namespace AgileBasic.Attributes {
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class TableAttribute : Attribute {
        public string TableName { get; set; }
    }
}
