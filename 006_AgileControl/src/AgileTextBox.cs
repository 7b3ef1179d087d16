/*
 * Extends the standard web TextBox with Agile settings kept in ViewState: property, class and
 * group names, a value type and optional foreign-key lookup columns. AgileValue trims the text in
 * both directions and converts it through Common.ParseType with the chosen ValueType. When a
 * foreign table, display column and value column are all set, OnLoad replaces Text with the
 * display column of the row whose value column matches the current value. There is no "-"
 * placeholder step here, so an empty box renders empty.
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
    /// The toolbox template is an empty server tag, so a new text box starts with every Agile
    /// setting at the defaults its getters supply.
    /// </summary>
    [ToolboxData("<{0}:AgileTextBox runat='server'></{0}:AgileTextBox>")]
    [DefaultProperty("Text")]
    public class AgileTextBox : TextBox, IAgileBasicControl
    {
        #region 属性
        [Description("和Agile的后台架构组合使用，用来填写属性名")]
        [Localizable(true), Bindable(true), Category("Agile"), DefaultValue("")]
        public string PropertyName
        {
            // The first read stores an empty string in ViewState, so the getter returns "" and
            // never null; every string setting in this class follows the same pattern.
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
            // Surrounding spaces typed by the user are removed before parsing. For example, Text "
            // abc " with ValueType String gives "abc".
            get
            {
                return Common.ParseType(this.Text.Trim(), ValueType);
            }
            // The value is trimmed as it is stored, so Text never keeps leading or trailing spaces
            // set through this property. A null value throws NullReferenceException.
            set
            {
                this.Text = value.ToString().Trim();
            }
        }
        [Description("与数据库对应的类型")]
        [Bindable(true), Category("Agile"), DefaultValue(""), Localizable(true)]
        public Common.ValueType ValueType
        {
            // When no type is set, String is assumed and that default is stored in ViewState.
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

        [Description("扩展属性中的外键表")]
        [Bindable(true), Category("Agile"), DefaultValue(""), Localizable(true)]
        public string ForeignTableName
        {
            get
            {
                if (ViewState["ForeignTableName"] == null)
                {
                    ViewState["ForeignTableName"] = string.Empty;
                }
                return ViewState["ForeignTableName"].ToString();
            }
            set
            {
                ViewState["ForeignTableName"] = value;
            }
        }

        [Description("扩展属性中显示字段")]
        [Bindable(true), Category("Agile"), DefaultValue(""), Localizable(true)]
        public string DisplayCol
        {
            get
            {
                if (ViewState["DisplayCol"] == null)
                {
                    ViewState["DisplayCol"] = string.Empty;
                }
                return ViewState["DisplayCol"].ToString();
            }
            set
            {
                ViewState["DisplayCol"] = value;
            }
        }


        [Description("扩展属性中值字段")]
        [Bindable(true), Category("Agile"), DefaultValue(""), Localizable(true)]
        public string ValueCol
        {
            get
            {
                if (ViewState["ValueCol"] == null)
                {
                    ViewState["ValueCol"] = string.Empty;
                }
                return ViewState["ValueCol"].ToString();
            }
            set
            {
                ViewState["ValueCol"] = value;
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// The lookup runs only when ForeignTableName, DisplayCol and ValueCol are all non-empty.
        /// It uses the trimmed, parsed AgileValue as the key and then overwrites Text with the
        /// display value.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ForeignTableName != string.Empty && DisplayCol != string.Empty && ValueCol != string.Empty)
            {
                // The connection is opened before entering try, so the finally block closes it
                // only when Open succeeded.
                string connectionString = ConfigurationManager.ConnectionStrings["AgileConnectionString"].ToString();
                SqlConnection conn = new SqlConnection(connectionString);
                conn.Open();
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    cmd.CommandType = CommandType.Text;
                    // Example: with ForeignTableName "Dept", DisplayCol "Name" and ValueCol "Id",
                    // the command is "select Name from Dept where Id=@value".
                    cmd.CommandText = "select " + DisplayCol + " from " + ForeignTableName + " where " + ValueCol + "=@value";
                    // A null parse result is sent as an empty string, because the parameter value
                    // must not be null.
                    cmd.Parameters.AddWithValue("@value", AgileValue ?? string.Empty);
                    // When no row matches, ExecuteScalar returns null and ToString throws. The
                    // empty catch then leaves Text holding the original key, as it does for any
                    // other query error.
                    this.Text = cmd.ExecuteScalar().ToString();
                }
                catch
                {
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        #endregion
    }

}
