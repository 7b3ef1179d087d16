/*
 * A radio button list that, on the first request and only when ForeignTableName is set, replaces
 * its items with rows from SQL Server. The rows come either from a stored procedure named in
 * Filter or from a SELECT of DataTextField and DataValueField from ForeignTableName, filtered by
 * Filter. After loading, DefaultSelect can pick the first option when AgileValue yields null.
 * Binding reloads on demand with a caller-supplied condition. The selection is read and written as
 * AgileValue through Common.ParseType and ValueType, and all settings live in ViewState so they
 * survive postbacks.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;

namespace AgileControl
{
    [ToolboxData("<{0}:AgileRadioButtonList runat='server'></{0}:AgileRadioButtonList>"), DefaultProperty("SelectedIndex")]
    public class AgileRadioButtonList : System.Web.UI.WebControls.RadioButtonList, IAgileBasicControl, IAgileControl
    {

        /// <summary>
        /// Unlike the drop-down list, base.OnLoad runs after the items are loaded, so Load handlers
        /// for this control already see the bound items and any default selection.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {

           
            if (!Page.IsPostBack )
            {
                // Without ForeignTableName the control keeps the items declared in markup.
                // base.OnLoad is still called once before returning, so the Load event is raised
                // on this path too.
                if(ForeignTableName==string.Empty )
                {
                    base.OnLoad(e);
                    return;
                }

                // With ForeignTableName set but Filter blank, the items are cleared and nothing is
                // loaded, which leaves the list empty.
                Items.Clear();
                if (Filter.Trim() != string.Empty)
                {
                   
                    // Requires a connectionStrings entry named AgileConnectionString; a missing
                    // entry makes ToString throw before the query runs.
                    string strCon = ConfigurationManager.ConnectionStrings["AgileConnectionString"].ToString();
                    SqlConnection con = new SqlConnection(strCon);
                    con.Open();
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = con;
                    if (SourceType == CommandType.StoredProcedure)
                    {
                        cmd.CommandText = Filter;
                        cmd.CommandType = CommandType.StoredProcedure;
                    }
                    else
                    {
                        // Example: DataTextField "Title", DataValueField "Code", ForeignTableName
                        // "Level" and Filter "Enabled=1" produce "select Title,Code from Level
                        // where 1=1 and Enabled=1".
                        cmd.CommandText = "select " + DataTextField + "," + DataValueField + " from " + ForeignTableName + " where 1=1 and " + Filter;
                        cmd.CommandType = CommandType.Text;
                    }
                    DataSet ds = new DataSet();
                    SqlDataAdapter sda = new SqlDataAdapter(cmd);
                    try
                    {
                        // A failure in the fill, the bind or the default selection is caught
                        // without action, and the connection is closed afterwards.
                        sda.Fill(ds);
                        DataSource = ds.Tables[0];
                        DataBind();

                        // The first option is chosen only if DefaultSelect is on, at least one row
                        // was bound, and Common.ParseType returns null for the current
                        // SelectedValue, which is an empty string while no option is selected.
                        if (DefaultSelect && Items.Count > 0&&AgileValue==null)
                        {
                            this.SelectedIndex = 0;
                        }
                    }
                    catch
                    {
                    }
                    con.Close();
                }
            }

            base.OnLoad(e);
        }

        /// <summary>
        /// Reloads the items on any request, using the given condition in place of Filter and
        /// skipping the ForeignTableName check made in OnLoad; the Filter property itself is not
        /// changed.
        /// </summary>
        public void Binding(string filter)
        {
            // A null filter throws here; a blank one leaves the current items and selection
            // untouched.
            if (filter.Trim() != string.Empty)
            {
                Items.Clear();

                string strCon = ConfigurationManager.ConnectionStrings["AgileConnectionString"].ToString();
                SqlConnection con = new SqlConnection(strCon);

                con.Open();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;
                if (SourceType == CommandType.StoredProcedure)
                {
                    cmd.CommandText = Filter;
                    cmd.CommandType = CommandType.StoredProcedure;
                }
                else
                {
                    // The argument is appended after "where 1=1 and"; for example, "Code<>'X'"
                    // gives "... from Level where 1=1 and Code<>'X'".
                    cmd.CommandText = "select " + DataTextField + "," + DataValueField + " from " + ForeignTableName + " where 1=1 and " + filter;
                    cmd.CommandType = CommandType.Text;
                }
                try
                {
                    DataSet ds = new DataSet();

                    SqlDataAdapter sda = new SqlDataAdapter(cmd);
                    sda.Fill(ds);
                    DataSource = ds.Tables[0];
                    DataBind();
                    // The same default-selection rule as in OnLoad is applied after each
                    // successful bind.
                    if (DefaultSelect && Items.Count > 0 && AgileValue == null)
                    {
                        this.SelectedIndex = 0;
                    }

                }
                catch
                {
                }
                con.Close();

            }

        }

        [Category("Agile"),
            DefaultValue(""),
            Description("和Agile的后台架构组合使用，用来填写属性名"),
            Localizable(true),
            Bindable(true)]
        public string PropertyName
        {
            get
            {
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
            DefaultValue(""),
            Description("统一赋值与取值"),
            Localizable(true),
            Bindable(true)]
        public object AgileValue
        {
            get
            {
                // SelectedValue is the value of the checked option, or an empty string when no
                // option is checked; Common.ParseType converts it according to ValueType.
                return Common.ParseType(SelectedValue,ValueType);

            }
            set
            {
                // A value that matches no option throws ArgumentOutOfRangeException once the list
                // has items; null throws NullReferenceException at ToString.
                this.SelectedValue =  value.ToString();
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
                if (this.ViewState["ValueType"] == null)
                {
                    this.ViewState["ValueType"] = Common.ValueType.String;
                }

                return (Common.ValueType)this.ViewState["ValueType"];
            }
            set
            {
                this.ViewState["ValueType"] = value;
            }
        }

        [Category("Agile"),
            DefaultValue(""),
            Description("需要绑定的表"),
            Localizable(true),
            Bindable(true)]
        public string ForeignTableName
        {
            get
            {
                if (this.ViewState["ForeignTableName"] == null)
                {
                    this.ViewState["ForeignTableName"] = String.Empty;
                }

                return ViewState["ForeignTableName"].ToString();
            }
            set
            {
                this.ViewState["ForeignTableName"] = value;
            }
        }

        [Category("Agile"),
            DefaultValue(""),
            Description("筛选的条件，如果是存储过程，填写存储过程名"),
            Localizable(true),
            Bindable(true)]
        public string Filter
        {
            get
            {
                if (this.ViewState["Filter"] == null)
                {
                    this.ViewState["Filter"] = String.Empty;
                }

                return ViewState["Filter"].ToString();
            }
            set
            {
                this.ViewState["Filter"] = value;
            }
        }



        [Category("Agile"),
            DefaultValue(CommandType.Text),
            Description("筛选的方式，条件或者存储过程"),
            Localizable(true),
            Bindable(true)]
        public CommandType SourceType
        {
            get
            {
                if (this.ViewState["SourceType"] == null)
                {
                    this.ViewState["SourceType"] = CommandType.Text;
                }

                // Enum.Parse on the text form accepts either a stored CommandType or its name;
                // only StoredProcedure changes how Filter is used when loading.
                return (CommandType)Enum.Parse(typeof(CommandType), this.ViewState["SourceType"].ToString());
            }
            set
            {
                this.ViewState["SourceType"] = value;
            }
        }

      
        [Category("Agile"),
            DefaultValue(true),
            Description("是否默认选择第一项"),
            Localizable(true),
            Bindable(true)]
        public bool DefaultSelect
        {
            get
            {
                if (this.ViewState["DefaultSelect"] == null)
                {
                    this.ViewState["DefaultSelect"] = true;
                }

                // This defaults to true, so after a bind the first option is selected whenever
                // AgileValue is null.
                return bool.Parse(ViewState["DefaultSelect"].ToString());
            }
            set
            {
                this.ViewState["DefaultSelect"] = value;
            }
        }
    }
}
