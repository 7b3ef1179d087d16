/*
 * Extends the standard web LinkButton with the same Agile settings: property name, class name,
 * group and value type, all kept in ViewState. AgileValue gives the button's Text as a typed value
 * through Common.ParseType, and the setter writes any object back as text. Unlike the label and
 * text box, this control has no foreign-key lookup and no lifecycle overrides, so its Text is only
 * what markup or code assigns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace AgileControl
{
    /// <summary>
    /// Text is the default designer property, and the toolbox template is an empty server tag, so
    /// all Agile settings start unset.
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:AgileLinkButton runat='server'></{0}:AgileLinkButton>")]
    public class AgileLinkButton : LinkButton, IAgileBasicControl
    {
        #region 属性
        [Description("和Agile的后台架构组合使用，用来填写属性名")]
        [Localizable(true), Bindable(true), Category("Agile"), DefaultValue("")]
        public string PropertyName
        {
            // The getter stores and returns an empty string when nothing has been set, so callers
            // never receive null.
            get
            {
                if (ViewState["PropertyName"] == null)
                {
                    ViewState["PropertyName"] = string.Empty;
                }
                return ViewState["PropertyName"].ToString();
            }
            set
            {
                ViewState["PropertyName"] = value;
            }
        }
        [Description("和Agile的后台架构组合使用，用来填写类名")]
        [Localizable(true), Bindable(true), Category("Agile"), DefaultValue("")]
        public string ClassName
        {
            get
            {
                if (ViewState["ClassName"] == null)
                {
                    ViewState["ClassName"] = string.Empty;
                }
                return ViewState["ClassName"].ToString();
            }
            set
            {
                ViewState["ClassName"] = value;
            }
        }
        [Description("和Agile的后台架构组合使用，用于同一个类型在页面出现多次")]
        [Localizable(true), Bindable(true), Category("Agile"), DefaultValue("")]
        public string Group
        {
            get
            {
                if (ViewState["Group"] == null)
                {
                    ViewState["Group"] = string.Empty;
                }
                return ViewState["Group"].ToString();
            }
            set
            {
                ViewState["Group"] = value;
            }
        }
        [Description("统一赋值与取值")]
        [Localizable(true), Bindable(true), Category("Agile"), DefaultValue("")]
        public object AgileValue
        {
            // The value is parsed from the raw Text with the current ValueType, and no trimming is
            // done here.
            get
            {
                return Common.ParseType(this.Text, ValueType);
            }
            // Any object is accepted and stored as its ToString() form; a null value throws
            // NullReferenceException before Text is changed.
            set
            {
                this.Text = value.ToString();
            }
        }
        [Description("与数据库对应的类型")]
        [Bindable(true), Category("Agile"), DefaultValue(""), Localizable(true)]
        public Common.ValueType ValueType
        {
            // The type falls back to Common.ValueType.String, and that default is written to
            // ViewState on the first read.
            get
            {
                if (ViewState["ValueType"] == null)
                {
                    ViewState["ValueType"] = Common.ValueType.String;
                }
                return (Common.ValueType)ViewState["ValueType"];
            }
            set
            {
                ViewState["ValueType"] = value;
            }
        }

        #endregion

    }

}
