/*
 * A multi-line text box that takes part in entity binding like the other basic controls, with two
 * additions. On every Load it switches to multi-line mode and, when ForeignTableName, DisplayCol
 * and ValueCol are all set, replaces its text with the DisplayCol value of the row whose ValueCol
 * equals the current value, read from the database named by the AgileConnectionString setting. At
 * PreRender it registers jQuery scripts that hold the text to MaxLength on keypress, paste and
 * change. The two clipboard helper functions are emitted once per page and shared by every
 * instance; the other scripts are per instance.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AgileControl
{
    /// <summary>
    /// 自定义文本域,继承自TextBox
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:AgileTextArea runat='server'></{0}:AgileTextArea>")]
    public class AgileTextArea : TextBox,IAgileBasicControl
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
        /// 数据绑定的时候用来向字段赋值的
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
                // Text is trimmed before conversion, so surrounding spaces never reach the entity.
                return Common.ParseType(Text.Trim(),  ValueType);
            }
            set
            {
                // Also trimmed when set; a null value throws on ToString.
                Text = value.ToString().Trim();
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
                    this.ViewState["ValueType"] = AgileControl.Common.ValueType.String;
                }
                return (AgileControl.Common.ValueType)this.ViewState["ValueType"];
            }
            set
            {
                this.ViewState["ValueType"] = value;
            }
        }

        /// <summary>
        /// 扩展属性中的外键表格名称
        /// </summary>
        [
        Bindable(true),
        Category("Agile"),
        DefaultValue(""),
        Localizable(true),
        Description("扩展属性中的外键表")
        ]
        public string ForeignTableName
        {
            get
            {
                if (this.ViewState["ForeignTableName"] == null)
                {
                    this.ViewState["ForeignTableName"] = string.Empty;
                }
                return this.ViewState["ForeignTableName"].ToString();
            }
            set
            {
                this.ViewState["ForeignTableName"] = value;
            }
        }


        /// <summary>
        /// 扩展属性中显示字段
        /// </summary>
        [
        Bindable(true),
        Category("Agile"),
        DefaultValue(""),
        Localizable(true),
        Description("扩展属性中显示字段")
        ]
        public string DisplayCol
        {
            get
            {
                if (this.ViewState["DisplayCol"] == null)
                {
                    this.ViewState["DisplayCol"] = string.Empty;
                }
                return this.ViewState["DisplayCol"].ToString();
            }
            set
            {
                this.ViewState["DisplayCol"] = value;
            }
        }



        /// <summary>
        /// 扩展属性中的值字段
        /// </summary>
        [
        Bindable(true),
        Category("Agile"),
        DefaultValue(""),
        Localizable(true),
        Description("扩展属性中值字段")
        ]
        public string ValueCol
        {
            get
            {
                if (this.ViewState["ValueCol"] == null)
                {
                    this.ViewState["ValueCol"] = string.Empty;
                }
                return this.ViewState["ValueCol"].ToString();
            }
            set
            {
                this.ViewState["ValueCol"] = value;
            }
        }

        

        /// <summary>
        /// A fresh value per instance, used as the script key so each text area registers its own
        /// keypress handler.
        /// </summary>
        private string guid = Guid.NewGuid().ToString();

        public AgileTextArea()
        { 
            // Hooked in the constructor, so the handler runs on every Load, postbacks included.
            this.Load+=new EventHandler(TextAreaLoad);
        }

        protected void TextAreaLoad(object sender, EventArgs e)
        {
            // Set at Load, so any TextMode given in markup is replaced.
            this.TextMode = TextBoxMode.MultiLine;
            LoadExternalData();
        }

        /// <summary>
        /// 加载额外的数据用来做数据绑定
        /// </summary>
        private void LoadExternalData()
        {
            // Without all three settings the lookup is skipped and the text stays as it is.
            if (this.ForeignTableName != string.Empty && this.DisplayCol != string.Empty && this.ValueCol != string.Empty)
            {
                // Open is called before the try, so a connection failure is not caught here.
                string conString = System.Configuration.ConfigurationManager.ConnectionStrings["AgileConnectionString"].ToString();
                System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(conString);
                con.Open();
                try
                {
                    System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
                    command.Connection = con;
                    command.CommandType = System.Data.CommandType.Text;
                    command.CommandText = "select " + this.DisplayCol + " from " + this.ForeignTableName + " where " + this.ValueCol + "=@value";
                    // The current value is treated as a key in ValueCol. Example: with ValueCol Id
                    // and DisplayCol Name, text 7 becomes the Name of the row whose Id is 7.
                    command.Parameters.AddWithValue("@value", Convert.ToString(this.AgileValue));
                    // ExecuteScalar gives the first column of the first row; with no row it gives
                    // null, ToString throws, and the empty catch leaves the text unchanged.
                    this.Text = command.ExecuteScalar().ToString();
                }
                catch { }
                finally
                {
                    // The connection is closed whether the lookup succeeds or fails.
                    con.Close();
                }
            }
        }



        protected override void OnPreRender(EventArgs e)
        {
            // Scripts are registered before the base PreRender so they are in place when the page
            // renders.
            RestrictLength();

            base.OnPreRender(e);
        }


        /// <summary>
        /// 在输入的时候限制预设长度，使其只能输入限定个的字符
        /// </summary>
        private void WhenTyping()
        {
            // The client id is built into the selector, so the handler targets only this
            // instance's rendered element.
            string clientBlockID = this.ClientID;
            int restrictLen = this.MaxLength;

            StringBuilder sbr = new StringBuilder();
            sbr.Append("$(document).ready(function(){");
            // The handler is bound with live, so it still applies if the element is re-rendered. A
            // keypress is cancelled once the length reaches MaxLength: with MaxLength 10, the
            // eleventh key is blocked. MaxLength 0 means no limit.
            sbr.Append("$('#" + clientBlockID + "').live('keypress',function(){");
            sbr.Append("var val=$(this).val();");
            sbr.Append("var len=val.length;");
            sbr.Append("if("+restrictLen+">0&&len>="+restrictLen+")");
            sbr.Append("{");
            sbr.Append("return false;");
            sbr.Append("}");
            sbr.Append("});");
            sbr.Append("});");

            if (!this.Page.ClientScript.IsClientScriptIncludeRegistered((this.guid)))
            {
                // Registered as a startup script under this instance's key, with script tags added
                // by the final argument.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), this.guid, sbr.ToString(), true);
            }
        }


        /// <summary>
        /// 在发生粘贴的时候限制预设长度，使其不能超过限定个的字符
        /// </summary>
        private void WhenPaste()
        {
            // The clipboard helpers are page-wide under the fixed keys paste and getPaste, so only
            // the first text area on the page emits them and later ones call the same functions.
            if (!Page.ClientScript.IsStartupScriptRegistered("paste"))
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "paste", this.getClipStr(), true);
                Page.ClientScript.RegisterStartupScript(GetType(), "getPaste", this.setClipStr(), true);
            }

            StringBuilder sbr = new StringBuilder();
            // Runs inline from the onpaste attribute, reading the pending text through
            // getClipboard before the browser inserts it.
            sbr.Append("var pasteVal=getClipboard();");
            sbr.Append("var pasteLen=pasteVal.length;");
            // Pasted text of MaxLength characters or more is cut to its first MaxLength characters
            // and written back to the clipboard. For example, with a limit of 5, a 12-character
            // paste becomes 5. With MaxLength 0 there is no limit and the paste is left as it is.
            sbr.Append("if("+this.MaxLength+">0&&pasteLen>="+this.MaxLength+")");
            sbr.Append("{pasteVal=pasteVal.substr(0,"+this.MaxLength+");");
            sbr.Append("setClipboard(pasteVal);");
            sbr.Append("}");

            // Assigning the attribute replaces any onpaste handler set in markup.
            this.Attributes["onpaste"] = sbr.ToString();
            
        }


        /// <summary>
        /// 限定文本长度
        /// </summary>
        private void WhenChange()
        {
            // The same notice text is used both to insert the notice and to find it again, so the
            // two uses must match exactly.
            string words = "超出限定，系统已经自动调整了文本的长度";

            StringBuilder sbr = new StringBuilder();
            sbr.Append("$(document).ready(function(){");
            sbr.Append("$('#" + this.ClientID + "').live('change',function(){");
            // Any earlier notice among the sibling divs is removed first, so repeated changes
            // leave at most one notice.
            sbr.Append("$.each($('#" + this.ClientID + "').siblings('div'),function(i,item){");

            sbr.Append("if($(item).text()=='" + words + "')");
            sbr.Append("{");
            sbr.Append("$(item).remove();");
            sbr.Append("}");
            sbr.Append("});");

            sbr.Append("var val=$('#" + this.ClientID + "').val();var len=val.length;");

            // For example, with MaxLength 5 and an 8-character value, the value is cut to 5
            // characters and a red notice is inserted after the box. MaxLength 0 means no limit.
            sbr.Append("if(parseInt(" + this.MaxLength + ")>0&&parseInt(len)>parseInt(" + this.MaxLength + "))");
            sbr.Append("{");
            // The value is cut to MaxLength characters before the notice is added.
            sbr.Append("$('#" + this.ClientID + "').val(val.substr(0," + this.MaxLength + "));");
            sbr.Append("$('<div>" + words + "</div>').insertAfter($('#" + this.ClientID + "'));");
            sbr.Append("$.each($('#" + this.ClientID + "').siblings('div'),function(i,item){");

            sbr.Append("if($(item).text()=='" + words + "')");
            sbr.Append("{");
            sbr.Append("$(item).css({'color':'red','font-size':'x-small'});");
            // Returning false ends the loop after the first matching div, so only that notice is
            // styled.
            sbr.Append("return false;");
            sbr.Append("}");
            sbr.Append("});");
            sbr.Append("}");
            sbr.Append("});");
            sbr.Append("});");
            
            // The key includes the client id, so each text area gets its own change script and a
            // second PreRender does not add it twice.
            if (!Page.ClientScript.IsStartupScriptRegistered("AreaChange" + this.ClientID))
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "AreaChange" + this.ClientID, sbr.ToString(), true);
            }
        }


        private void RestrictLength()
        {
            // Typing, paste and change limits are registered together on each PreRender.
            WhenTyping();
            WhenPaste();
            WhenChange();
           
        }

        private string setClipStr()
        {
            // setClipboard writes through window.clipboardData when present; otherwise it requests
            // elevated privileges and builds a transfer object whose length is counted in bytes,
            // two per character. It returns false when neither path is available.
            return "function setClipboard(maintext) {"+
    "if (window.clipboardData) {"+
        "return (window.clipboardData.setData('Text', maintext));" +
    "}else if (window.netscape) {" +
        "netscape.security.PrivilegeManager.enablePrivilege('UniversalXPConnect');"+
        "var clip = Components.classes['@mozilla.org/widget/clipboard;1'].createInstance(Components.interfaces.nsIClipboard);" +
        "if (!clip) return;"+
        "var trans = Components.classes['@mozilla.org/widget/transferable;1'].createInstance(Components.interfaces.nsITransferable);"+
        "if (!trans) return;"+
        "trans.addDataFlavor('text/unicode');" +
        "var str = new Object();" +
        "var len = new Object();" +
        "var str = Components.classes['@mozilla.org/supports-string;1'].createInstance(Components.interfaces.nsISupportsString);"+
        "var copytext=maintext;"+
        "str.data=copytext;"+
        "trans.setTransferData('text/unicode',str,copytext.length*2);"+
        "var clipid=Components.interfaces.nsIClipboard;"+
        "if (!clip) return false;"+
        "clip.setData(trans,null,clipid.kGlobalClipboard);"+
        "return true;"+
    "}"+
    "return false;"+
"}";
        }
        /// <summary>
        /// 获取浏览器粘贴板上的字符串
        /// </summary>
        /// <returns></returns>
        private string getClipStr()
        {
            // getClipboard returns the clipboard text through window.clipboardData when present,
            // otherwise through the privileged branch, where the byte length is halved to get the
            // character count; it returns null when the text cannot be read.
            return " function getClipboard() {"+
    "if (window.clipboardData) {"+
       "   return(window.clipboardData.getData('Text')); "+
    "}else if (window.netscape) {" +
        "  netscape.security.PrivilegeManager.enablePrivilege('UniversalXPConnect');"+
        "var clip = Components.classes['@mozilla.org/widget/clipboard;1'].createInstance(Components.interfaces.nsIClipboard);"+
        "if (!clip) return;"+
        "var trans = Components.classes['@mozilla.org/widget/transferable;1'].createInstance(Components.interfaces.nsITransferable);"+
        "if (!trans) return;"+
        "trans.addDataFlavor('text/unicode');"+
        "clip.getData(trans,clip.kGlobalClipboard);"+
        "var str = new Object();"+
        "var len = new Object();"+       
        "try {"+
        "trans.getTransferData('text/unicode',str,len);"+
        "}"+
        "catch(error) {"+
        "return null;"+
        "}"+
        "if (str) {"+
        "if (Components.interfaces.nsISupportsWString)"+
        " str=str.value.QueryInterface(Components.interfaces.nsISupportsWString);"+
        "else if (Components.interfaces.nsISupportsString)"+
        " str=str.value.QueryInterface(Components.interfaces.nsISupportsString);"+
        "else"+
        " str = null;"+
        "}"+
        "if (str) {"+
        "return(str.data.substring(0,len.value / 2));"+
        "}"+
    "}"+
    "return null;" +
    "} ";
        }
    }
}
