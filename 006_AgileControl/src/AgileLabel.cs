/*
 * Extends the standard web Label with Agile settings kept in ViewState and a typed value view of
 * its text. The property, class and group names and the value type are only stored here for other
 * code to read. AgileValue hands the current Text to Common.ParseType with the chosen ValueType.
 * When a foreign table, display column and value column are all set, OnLoad runs a scalar query
 * that uses the current value as the key and puts the looked-up text in place of it. OnPreRender
 * runs later in the page lifecycle, so a blank result from that lookup is still shown as "-".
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
    /// The toolbox template writes an empty server tag, so a new label starts with every Agile
    /// setting unset, and the getters below supply their defaults.
    /// </summary>
    [ToolboxData("<{0}:AgileLabel runat='server'></{0}:AgileLabel>")]
    [DefaultProperty("Text")]
    public class AgileLabel : Label, IAgileBasicControl
    {
        #region 属性
        [Description("和Agile的后台架构组合使用，用来填写属性名")]
        [Localizable(true), Bindable(true), Category("Agile"), DefaultValue("")]
        public string PropertyName
        {
            // The getter writes an empty string into ViewState on the first read, so callers get
            // "" rather than null. The same pattern is used by every string setting in this class.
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
        /// <summary>
        /// Reading AgileValue parses the displayed Text, so once OnLoad has swapped in the
        /// looked-up display text, this returns that text parsed rather than the original key.
        /// </summary>
        [Description("统一赋值与取值")]
        [Localizable(true), Bindable(true), Category("Agile"), DefaultValue("")]
        public object AgileValue
        {
            get
            {
                return Common.ParseType(this.Text, ValueType);
            }
            // Only a string or null gets through this cast; a boxed number or other type throws
            // InvalidCastException.
            set
            {
                this.Text = (string)value;
            }
        }
        [Description("与数据库对应的类型")]
        [Bindable(true), Category("Agile"), DefaultValue(""), Localizable(true)]
        public Common.ValueType ValueType
        {
            // When no type has been set, the type defaults to Common.ValueType.String and that
            // default is stored in ViewState.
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

        #region 实现
        /// <summary>
        /// The lookup runs only when all three foreign-key settings are non-empty; if any one is
        /// missing, Text is left as it is.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (ForeignTableName != string.Empty && DisplayCol != string.Empty && ValueCol != string.Empty)
            {
                // Reads the connection string named "AgileConnectionString" from configuration.
                // The connection is opened before the try block, so the finally below closes it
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
                    // A null result from ParseType is sent as an empty string, because the
                    // parameter value must not be null.
                    cmd.Parameters.AddWithValue("@value", AgileValue ?? string.Empty);
                    // When no row matches, ExecuteScalar returns null and ToString throws. The
                    // empty catch then leaves Text at the key value, as it does for any other
                    // query error.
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

        /// <summary>
        /// Text that is empty or only whitespace is rendered as "-", so the label never shows as
        /// blank. This runs after OnLoad, so the rule also covers a lookup that returned an empty
        /// value.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (this.Text.Trim() == string.Empty)
            {
                this.Text = "-";
            }
        }
        #endregion
    }

}
