/*
 * A check box whose checked state is exposed as AgileValue, converted by Common.ParseType
 * according to ValueType, and which carries PropertyName, ClassName and Group strings for the
 * Agile back-end. All of these settings live in ViewState, so they travel with the page across
 * postbacks. Each getter stores its default there on first read, so later reads return the same
 * stored value.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AgileControl
{
    /// <summary>
    /// Only the ViewState-backed Agile properties are added; rendering and postback handling come
    /// unchanged from CheckBox.
    /// </summary>
    [ToolboxData("<{0}:AgileCheckBox runat='server'></{0}:AgileCheckBox>"), DefaultProperty("Text")]
    public class AgileCheckBox : System.Web.UI.WebControls.CheckBox,IAgileBasicControl, IAgileControl
    {

        [Category("Agile"),
            DefaultValue(""),
            Description("和Agile的后台架构组合使用，用来填写属性名"),
            Localizable(true),
            Bindable(true)]
        public string PropertyName
        {
            get
            {
                // A missing key is filled with an empty string before reading, so the getter never
                // returns null and the ToString call cannot fail; ClassName and Group follow the
                // same pattern.
                if (this.ViewState["PropertyName"] == null)
                {
                    this.ViewState["PropertyName"] = String.Empty;
                }
                return ViewState["PropertyName"].ToString();
            }
            set
            {
                this.ViewState["PropertyName"] = value;
            }
        }

        [Category("Agile"),
            DefaultValue(""),
            Description("和Agile的后台架构组合使用，用来填写类名"),
            Localizable(true),
            Bindable(true)]
        public string ClassName
        {
            get
            {
                if (this.ViewState["ClassName"] == null)
                {
                    this.ViewState["ClassName"] = String.Empty;
                }
                return ViewState["ClassName"].ToString();
            }
            set
            {
                this.ViewState["ClassName"] = value;
            }
        }

        [Category("Agile"),
            DefaultValue(""),
            Description("和Agile的后台架构组合使用，用于同一个类型在页面出现多次"),
            Localizable(true),
            Bindable(true)]
        public string Group
        {
            get
            {
                if (this.ViewState["Group"] == null)
                {
                    this.ViewState["Group"] = String.Empty;
                }
                return ViewState["Group"].ToString();
            }
            set
            {
                this.ViewState["Group"] = value;
            }
        }

        [Category("Agile"),
            DefaultValue(false),
            Description("统一赋值与取值"),
            Localizable(true),
            Bindable(true)]
        public object AgileValue
        {
            get
            {
                // The raw bool Checked is handed to Common.ParseType together with ValueType,
                // which defaults to Bit for this control; the resulting type depends on that
                // helper.
                return Common.ParseType(Checked, ValueType);

            }
            set
            {
                // The value is turned into text and parsed as a bool, so only "True" or "False"
                // are accepted, in any case and with surrounding spaces allowed; an int 1 becomes
                // "1" and throws FormatException, and null throws NullReferenceException.
                this.Checked = bool.Parse(value.ToString());
            }
        }

        [Category("Agile"),
            DefaultValue(""),
            Description("与数据库对应的类型"),
            Localizable(true),
            Bindable(true)]
        public Common.ValueType ValueType
        {
            get
            {
                // The check box defaults to Bit, matching its boolean state, where the other Agile
                // controls default to String.
                if (this.ViewState["ValueType"] == null)
                {
                    this.ViewState["ValueType"] = Common.ValueType.Bit;
                }

                // The cast assumes ViewState holds a Common.ValueType, which is what both the
                // setter and the default store.
                return (Common.ValueType)this.ViewState["ValueType"];
            }
            set
            {
                this.ViewState["ValueType"] = value;
            }
        }
    }
}
