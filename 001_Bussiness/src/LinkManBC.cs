using AgileBasic;
using Entity;
using System.Data;

namespace Bussiness
{
    /// <summary>
    /// 联系人接口规范
    /// </summary>
    public class LinkManBC : BussinessBase<DataAccess.LinkManDA>
    {
        /// <summary>
        /// Contact queries through LinkManDA.
        /// </summary>
        public LinkManBC()
            : base(new DataAccess.LinkManDA())
        { }

        /// <summary>
        /// 快速查询或高级查询 根据具体的查询条件
        /// </summary>
        /// <param name="userId">当前登录用户ID</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="gender">性别</param>
        /// <param name="status">存续状况</param>
        /// <param name="isPrimary">是否为关键联系人</param>
        /// <param name="capacity">决策能力</param>
        /// <param name="relationship">关系</param>
        /// <param name="importance">重要程度</param>
        /// <param name="power">权利类型</param>
        /// <param name="birthdayFrom">生日开始时间</param>
        /// <param name="birthdayTo">生日结束时间</param>
        /// <param name="keywordName">快速查询或高级查询的字段名称</param>
        /// <param name="keywordValue">字段值</param>
        /// <returns></returns>
        public DataTable SearchLinkMan(int userId, string customerId, string gender, string status, string isPrimary,
                               string capacity, string relationship, string importance, string power,
                               string birthdayFrom, string birthdayTo, string keywordName, string keywordValue)
        {
            // keywordName names the field and keywordValue its value for quick or advanced search;
            // userId scopes results to the logged-in user; birthday bounds are strings.
            return DataAccess.SearchLinkMan(userId,customerId, gender, status, isPrimary, capacity,
                                                       relationship, importance, power, birthdayFrom,
                                                       birthdayTo, keywordName, keywordValue);
        }

        //判断是否能删除
        public bool CanDel(string Id)
        {
            // Check before deleting a contact.
            return DataAccess.CanDel(Id);
        }
    }
}
