/*
 * Marks an entity property with its column and parameter name, FileName, and whether it is the
 * primary key.
 */
using System;

namespace AgileBasic.Attributes {
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public class PropertyAttribute : Attribute {
        public string FileName { get; set; }
        public bool IsPrimary { get; set; }
    }
}
