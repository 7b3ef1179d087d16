/*
 * Serializable holder pairing an arbitrary entity object with class and group names.
 */
using System;
namespace AgileControl
{
    [Serializable()]
    public class EntityGenerator
    {
        public string ClassName { get; set; }

        public string GroupName { get; set; }

        public object Entity { get; set; }
    }
}
