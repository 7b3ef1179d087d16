/*
 * Converts a value to one of six kinds chosen by an enum, mapping any parse failure to null.
 */
using System;
using System.Web.UI;
namespace AgileControl
{
    public class Common
    {

        public enum ValueType
        {
            Int, String, DateTime, Decimal, Float, Bit
        }
        /// <summary>
        /// Each branch parses the value's ToString() text, so "12.5" as Int throws and yields null;
        /// a null input also lands in the catch.
        /// </summary>
        internal static object ParseType(object obj, ValueType valueType)
        {
            try
            {
                if (valueType == Common.ValueType.DateTime)
                {
                    obj = DateTime.Parse(obj.ToString());
                }
                else if (valueType == Common.ValueType.Decimal)
                {
                    obj = decimal.Parse(obj.ToString());
                }
                else if (valueType == Common.ValueType.Float)
                {
                    obj = float.Parse(obj.ToString());
                }
                else if (valueType == Common.ValueType.Int)
                {
                    obj = int.Parse(obj.ToString());
                }
                else if (valueType == Common.ValueType.String)
                {
                    obj = obj.ToString();
                }
                else if (valueType == Common.ValueType.Bit)
                {
                    // bool.Parse takes only true or false text, ignoring case, so "1" yields null.
                    obj = bool.Parse(obj.ToString());
                }
            }
            catch
            {
                obj = null;
            }
            // A value matching no branch comes back unchanged.
            return obj;
        }
    }
}
