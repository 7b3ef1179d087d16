/*
 * Sets up the product entry form. On first load it limits the type and unit drop-downs to the
 * children of two named dictionary entries, and gives the quantity and price validators their
 * patterns and messages. Saving is not done in this class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using AgileControl;
using CRM;
using CRM.Resourse;

namespace CRM.SystManagement
{
    public partial class AddProduction : AgilePage
    {
        #region 初始化
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                InitDropdown();
                ValidationInital();
            }

            
        }

        /// <summary>
        /// 初始化验证信息
        /// </summary>
        private void ValidationInital()
        {
            // The shared numeric pattern checks the quantity box, and the message is formatted
            // with the field's display name.
            validationProductionNum.ValidationExpression = RegularExpression.NumExpression;
            validationProductionNum.ErrorMessage = string.Format(Message.MustNumber, "产品数量");

            validationPrice.ValidationExpression = RegularExpression.DecimalExpression;
            validationPrice.ErrorMessage = string.Format(Message.MustCurrency, "产品单价");
        }

        private void InitDropdown()
        {
            Entity.Dictionary D = (new Proxy.DictionaryProxy()).GetDictionaryByName("产品类型");
            // The filter is a text expression; a parent Id of 12 gives "parentId=12". A missing
            // dictionary entry makes D null and throws here.
            ddlType.Filter = "parentId=" + D.Id;
            D = (new Proxy.DictionaryProxy()).GetDictionaryByName("计量单位");
            ddlUnit.Filter = "parentId=" + D.Id;
        }
        #endregion
    }
}
