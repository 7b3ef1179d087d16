/*
 * Exposes page methods that client script calls for session state: login status, the user's id and
 * name, and a JSON menu tree. Each method reads the SysUser stored under the session key named by
 * the LoginSessionName setting. GetMenuString collects the power ids granted to the user's role
 * along with their parent ids. From these it builds top-level page-type menus, each listing the
 * page-type children that the role holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Entity;
using Proxy;
using System.Configuration;
using System.Web.Services;
using Newtonsoft.Json;

using AgileControl;

namespace CRM
{
    public partial class Default : AgilePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [WebMethod]
        public static bool IsLoggedIn()
        {
            string crmUsr = System.Configuration.ConfigurationManager.AppSettings["LoginSessionName"].ToString();

            // Any object stored under the key counts as logged in.
            if (HttpContext.Current.Session[crmUsr] == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        [WebMethod]
        public static string GetUser()
        {
            string crmUsr = System.Configuration.ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            if (HttpContext.Current.Session[crmUsr] == null)
            {
                return string.Empty;
            }
            else if (HttpContext.Current.Session[crmUsr] != null)
            {
                List<SysUser> list = new List<SysUser>();
                var _usr = HttpContext.Current.Session[crmUsr] as SysUser;
                list.Add(_usr);
                // Only Id and Name are projected, which gives a one-element JSON array of the form
                // [{"Id":...,"Name":...}].
                return JsonConvert.SerializeObject(list.Select(n => new { n.Id, n.Name }));
            }
            else
            {
                return string.Empty;
            }
        }

        [WebMethod]
        public static string GetMenuString()
        {
            string crmUsr = System.Configuration.ConfigurationManager.AppSettings["LoginSessionName"].ToString();

            if (HttpContext.Current.Session[crmUsr] == null)
            {
                return string.Empty;
            }
            else
            {
                // This dictionary Id is the PowerType for page permissions; only powers of this
                // type become menu items.
                int pagePowerId = new DictionaryProxy().GetDictionaryByName("页面权限").Id;

                var _usr = HttpContext.Current.Session[crmUsr] as Entity.SysUser;
                var _powerList = new Entity.PowerList().GetAll();  //全部权限列表

                // Top-level powers are the ones whose ParentId is 0.
                var powerList_Parent = _powerList.Where(p => p.ParentId == 0 && p.ParentId != null).ToList();  //父权限列表
                var rr = new Relationship_Role_Power().GetAll().Where(p => p.RoleId == _usr.Role).ToList();  //当前用户角色的权限
                var pIdList = new List<int>();

                var pParentPowerList = new List<int>();

                //给pIdList赋值
                foreach (var item in rr)
                {
                    // Two distinct lists are built here: the granted power ids and the parent ids
                    // of those powers. The Exists checks skip duplicates when several role rows
                    // share a power or a parent.
                    if (item.PowerId != null)
                    {
                        var pId = item.PowerId.Value;
                        var p = new Entity.PowerList();
                        // Each granted power is loaded one by one to read its ParentId.
                        p = p.GetEntity(pId);

                        if (!pIdList.Exists(pIds => pIds == pId))
                        {
                            pIdList.Add(pId);
                        }
                        if (!pParentPowerList.Exists(pa => pa == p.ParentId))
                        {
                            if (p.ParentId != null)
                            {
                                pParentPowerList.Add(p.ParentId.Value);
                            }
                        }
                    }
                }


                //父权限及其下的子权限
                var _menus = pParentPowerList.GroupJoin(powerList_Parent, prp => prp, pp => pp.Id, (prp, temp) => new { prp, temp })
                    .SelectMany(n => n.temp.DefaultIfEmpty(), (n, p) => new { n, p }).Where(r => r.p != null && r.p.PowerType == pagePowerId).
                    Select(r => new
                    {
                        id = r.p.Id,
                        icon = r.p.IconCss,
                        menuname = r.p.Name,
                        submenu = pIdList.GroupJoin(_powerList, prp => prp, pp => pp.Id, (prp, temp) => new { prp, temp })
                            .SelectMany(n => n.temp.DefaultIfEmpty(), (n, p) => new { n, p }).Where(sub => sub.p != null && sub.p.ParentId == r.p.Id && sub.p.PowerType == pagePowerId)
                            .Select(sub => new
                            {
                                id = sub.p.Id,
                                icon = sub.p.IconCss,
                                menuname = sub.p.Name,
                                url = sub.p.URL
                            })
                    });

                string menuString = JsonConvert.SerializeObject(_menus);
                // The serialized array is wrapped into an object of the form {"menus": [...]}.
                menuString = "{\"menus\": " + menuString;
                menuString += "}";
                return menuString;
            }
        }
        /// <summary>
        /// Loads all powers and keeps the children of id. It then concatenates a "menus" fragment
        /// of objects with menuid, menuname, icon and url, and cuts the final character to drop the
        /// trailing comma.
        /// </summary>
        private static string getSubMenu(int id)
        {
            PowerList _list = new PowerList();
            List<PowerList> powerList = _list.GetAll();
            List<PowerList> ss = powerList.Where(p => p.ParentId == id).ToList();

            string s = "\"menus\":[";
            foreach (var item in ss)
            {
                s += "{\"menuid\":\"" + item.Id + "\"," + "\"menuname\":\"" + item.Name + "\"," + "\"icon\":\"" + item.IconCss + "\"," + "\"url\":\"" + item.URL + "\"},";
            }
            s = s.Substring(0, s.Length - 1);
            s += "]";

            return s;
        }
    }
}
