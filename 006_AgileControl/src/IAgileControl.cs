using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AgileControl
{
    /// <summary>
    /// 自定义接口，所有Agile控件都实现了这个接口
    /// 不得任意修改
    /// </summary>
    public interface IAgileControl
    {
        /// <summary>
        /// These are the members every Agile control exposes: target class, property, converted
        /// value, value type and group.
        /// </summary>
        string ClassName { get; set; }
        string PropertyName { get; set; }
        object AgileValue { get; set; }
        Common.ValueType ValueType { get; set; }
        string Group { get; set; }
    }

    /// <summary>
    /// A control bound to one property of one entity.
    /// </summary>
    public interface IAgileBasicControl : IAgileControl
    {
    }

    /// <summary>
    /// A control bound to a list of entities, such as a grid.
    /// </summary>
    public interface IAgileAggregateControl : IAgileControl
    {
    }
}
