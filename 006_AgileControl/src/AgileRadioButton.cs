/*
 * A radio button that takes part in AgilePage's entity binding. ClassName, PropertyName and Group,
 * kept in view state, tell the page which entity property and group the control belongs to, and
 * AgileValue carries the checked state in both directions. Each string setting reads as empty and
 * ValueType as String until set.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AgileControl
{
    /// <summary>
    /// 自定义单选框，继承自RadionButton
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:AgileRadioButton runat='server'></{0}:AgileRadioButton>")]
    public class AgileRadioButton : RadioButton,IAgileBasicControl
    {
        

        /// <summary>
        /// 对应的数据库中的列名
        /// </summary>
        [
        Bindable(true),
        Category("Agile"),
        DefaultValue(""),
        Localizable(true),
        Description("和Agile的后台架构组合使用，用来填写属性名")
        ]
        public string PropertyName
        {
            get
            {
                if (this.ViewState["PropertyName"] == null)
                {
                    // The empty default means a control with no Group set belongs to the group
                    // named by the empty string.
                    this.ViewState["PropertyName"] = string.Empty;
                }
                return this.ViewState["PropertyName"].ToString();
            }
            set
            {
                this.ViewState["PropertyName"] = value;
            }
        }



        /// <summary>
        /// 对应的数据库中的表名
        /// </summary>
        [
        Bindable(true),
        Category("Agile"),
        DefaultValue(""),
        Localizable(true),
        Description("和Agile的后台架构组合使用，用来填写类名")
        ]
        public string ClassName
        {
            get
            {
                if (this.ViewState["ClassName"] == null)
                {
                    this.ViewState["ClassName"] = string.Empty;
                }
                return this.ViewState["ClassName"].ToString();
            }
            set
            {
                this.ViewState["ClassName"] = value;
            }
        }

       

        /// <summary>
        /// 和Agile的后台架构组合使用，用于同一个类型在页面出现多次
        /// </summary>
        [
        Bindable(true),
        Category("Agile"),
        DefaultValue(""),
        Localizable(true),
        Description("和Agile的后台架构组合使用，用于同一个类型在页面出现多次")
        ]
        public string Group
        {
            get
            {
                if (this.ViewState["Group"] == null)
                {
                    this.ViewState["Group"] = string.Empty;
                }
                return this.ViewState["Group"].ToString();
            }
            set
            {
                this.ViewState["Group"] = value;
            }
        }

       

        /// <summary>
        /// 和AgileValue对应使用的赋值与取值
        /// </summary>
       
        [
        Bindable(true),
        Category("Agile"),
        DefaultValue(""),
        Localizable(true),
        Description("统一赋值与取值")
        ]
        public object AgileValue
        {
            get
            {
                // The checked flag is converted by Common.ParseType according to ValueType before
                // AgilePage writes it into the entity, so ValueType should name a type that
                // property accepts.
                return Common.ParseType(this.Checked, this.ValueType);
            }
            set
            {
                // Accepts text that bool.Parse reads, such as True or false; anything else throws,
                // and when the value comes from Initial that exception is swallowed by
                // SetBasicControl, leaving the button as it was.
                this.Checked = bool.Parse(value.ToString());
            }
        }

        /// <summary>
        /// 和AgileValue对应使用
        /// </summary>
        [
        Bindable(true),
        Category("Agile"),
        DefaultValue(""),
        Localizable(true),
        Description("与数据库对应的类型")
        ]
        public Common.ValueType ValueType
        {
            get
            {
                if (this.ViewState["ValueType"] == null)
                {
                    // String is stored as the default on first read, so the value persists in view
                    // state from then on.
                    this.ViewState["ValueType"] = Common.ValueType.String;
                }
                return (Common.ValueType)this.ViewState["ValueType"];
            }
            set
            {
                this.ViewState["ValueType"] = value;
            }
        }



       
    }
}
