/*
 * A GridView that turns its data rows into entity objects for the Agile framework, one per row.
 * Entity types are found by reflection from an assembly name, a namespace and ClassName, and their
 * GetPrimaryKey and GetEntity members are invoked by name on a new instance. CollectEntities reads
 * each row's key control and then either merges into an EntityGenerator that already has the same
 * class, Group and key, or adds a new one. It then copies every agile control's value into the
 * matching property and sets PropertyName to the grid's AgileValue. GetRowEntity instead only
 * loads each row's entity by its key. All settings live in ViewState, so they survive postbacks.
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
    [DefaultProperty("GridLines")]
    [ToolboxData("<{0}:AgileGridView runat='server'></{0}:AgileGridView>")]
    public class AgileGridView : GridView, IAgileAggregateControl
    {

        #region 属性
        /// <summary>
        /// Names the entity property that CollectEntities sets to the grid's AgileValue; an empty
        /// value turns that step off. The getter stores an empty string on first read, so it never
        /// returns null.
        /// </summary>
        [Description("和Agile的后台架构组合使用，用来填写属性名")]
        [Localizable(true), Bindable(true), Category("Agile"), DefaultValue("")]
        public string PropertyName
        {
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
        /// <summary>
        /// Joined to the entity namespace with a dot to form the entity type's full name for every
        /// reflection call.
        /// </summary>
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
        [Description("和Agile的后台架构组合使用，填写与其关联的值,非必填")]
        [Localizable(true), Bindable(true), Category("Agile"), DefaultValue("")]
        public object AgileValue
        {
            // The value is stored as given but read back through its string form, which is passed
            // with ValueType to Common.ParseType. When nothing is set, an empty string is parsed.
            get
            {
                if (ViewState["AgileValue"] == null)
                {
                    ViewState["AgileValue"] = string.Empty;
                }
                return Common.ParseType(ViewState["AgileValue"].ToString(), ValueType);
            }
            set
            {
                ViewState["AgileValue"] = value;
            }
        }
        /// <summary>
        /// CollectEntities merges a row only into an existing generator that has the same Group, so
        /// two grids bound to the same class can be kept apart.
        /// </summary>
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
        [Description("扩展外键与数据库对应的类型")]
        [Bindable(true), Category("Agile"), DefaultValue(""), Localizable(true)]
        public Common.ValueType ValueType
        {
            // Defaults to Int, and that default is written into ViewState on first read.
            get
            {
                if (ViewState["ValueType"] == null)
                {
                    ViewState["ValueType"] = Common.ValueType.Int;
                }
                return (Common.ValueType)ViewState["ValueType"];
            }
            set
            {
                ViewState["ValueType"] = value;
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// For each row, finds the primary key's property name and the value of the row control
        /// bound to it, then loads the entity through GetEntity. Unlike CollectEntities, it never
        /// merges with existing entries and never copies control values into the entity.
        /// </summary>
        internal void GetRowEntity(List<EntityGenerator> entityList, string entityAssembly, string entityNamespace)
        {
            foreach (GridViewRow gvr in this.Rows)
            {
                // Rows with index -1 carry no entity and are skipped.
                if (gvr.RowIndex == -1)
                {
                    continue;
                }
                // A new instance is created for every row and serves as the target of the
                // reflected calls.
                object classInstance = Assembly.Load(entityAssembly).CreateInstance(entityNamespace + "." + ClassName);
                //先找主键属性,这里不需要分组
                object[] tempPro = new object[1];
                // A one-element argument array is passed to GetPrimaryKey; reflection copies any
                // ref or out result back into this slot.
                tempPro[0] = new object();//创建一个存储主键值的对象
                // The key's property name is taken from the ToString of GetPrimaryKey's return
                // value.
                string pName = (Assembly.Load(entityAssembly).GetType(entityNamespace + "." + ClassName).InvokeMember("GetPrimaryKey", BindingFlags.InvokeMethod, null, classInstance, tempPro)).ToString();
                // If no control in the row carries the key's name, this bare object is what gets
                // passed to GetEntity.
                object primaryValue = new object();
                //重遍历行,找到主键的控件
                ScanRow(gvr, pName, ref primaryValue);

                //获取实体类
                object retEntity = (Assembly.Load(entityAssembly).GetType(entityNamespace + "." + ClassName)).InvokeMember("GetEntity",
                    BindingFlags.InvokeMethod, null, classInstance, new object[] { primaryValue });
                //创建实体对象
                EntityGenerator eg = new EntityGenerator();
                eg.ClassName = ClassName;
                //实体对象赋值
                eg.Entity = retEntity;
                eg.GroupName = Group;

                entityList.Add(eg);
            }

        }
        /// <summary>
        /// 找controls中的IAgileBasicControl类型
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="primaryKeyName"></param>
        /// <param name="primaryValue"></param>
        private void ScanRow(Control ctrl, string primaryKeyName, ref object primaryValue)
        {
            // Searches depth-first. It descends only into controls that are not agile controls,
            // and the break stops scanning siblings only at the current level.
            foreach (Control c1 in ctrl.Controls)
            {
                if (c1 is IAgileBasicControl)
                {
                    //判断是否是主键
                    if ((c1 as IAgileBasicControl).PropertyName == primaryKeyName)
                    {
                        primaryValue = (c1 as IAgileBasicControl).AgileValue;
                        break;
                    }
                }
                else
                {
                    ScanRow(c1, primaryKeyName, ref primaryValue);
                }
            }
        }

        //遍历控件查询主键
        private void GetPrimaryCtrl(string primaryName, Control ctrl, ref string returnValue)
        {
            // Has no break, so the last matching control in depth-first order sets the value.
            // Convert.ToString turns a null AgileValue into an empty string, which CollectEntities
            // treats as a new row.
            foreach (Control c1 in ctrl.Controls)
            {
                if (c1 is IAgileBasicControl)
                {
                    if ((c1 as IAgileBasicControl).PropertyName == primaryName)
                    {
                        returnValue = Convert.ToString((c1 as IAgileBasicControl).AgileValue);
                    }
                }
                else
                {
                    GetPrimaryCtrl(primaryName, c1, ref returnValue);
                }
            }
        }

        /// <summary>
        /// Builds or updates one EntityGenerator per row in the shared entityList. Calling this for
        /// several grids with the same list lets rows that share a key and group land on a single
        /// entity.
        /// </summary>
        internal void CollectEntities(List<EntityGenerator> entityList, string entityAssembly, string entityNamespace)
        {
            //一行一个实体


            foreach (GridViewRow gvr in this.Rows)
            {
                if (gvr.RowIndex == -1)
                {
                    //跳过标题行
                    continue;
                }

                // Copied into locals because the new generators are labelled with these values.
                string className = ClassName;
                string groupName = Group;
                object classInstance = Assembly.Load(entityAssembly).CreateInstance(entityNamespace + "." + className);

                //先找主键属性,这里不需要分组
                object[] tempPro = new object[1];
                tempPro[0] = new object();//创建一个存储主键值的对象
                string pName = (Assembly.Load(entityAssembly).GetType(entityNamespace + "." + className).InvokeMember("GetPrimaryKey", BindingFlags.InvokeMethod, null, classInstance, tempPro)).ToString();
                //定义一个对象,存储主键的值
                string ctrlValue = string.Empty;
                //遍历控件,用pName名字的属性找到控件
                GetPrimaryCtrl(pName, gvr, ref ctrlValue);
                //取出实体集合+GroupName对应的，主键的值等于主键控件值的一个实体,如果有一个或多个则取第一个，没有就创建一个主键control值的实体
                //主键value非0
                if (ctrlValue.Trim() != "0" && ctrlValue.Trim() != string.Empty)
                {
                    // Keys are compared as trimmed strings, so an entity whose key's ToString is
                    // "12" matches a control value of "12 ".
                    List<EntityGenerator> tempList = entityList.Where(e => e.ClassName == this.ClassName && e.GroupName == this.Group && this.GetEntityValue(e.Entity, entityAssembly, entityNamespace).ToString().Trim() == ctrlValue.Trim()).ToList();
                    if (tempList.Count != 0)
                    {
                        //有一个或多个取第一个，知道了实体后，遍历控件给实体属性赋值
                        RecurseGridViewRow(tempList[0], gvr, entityAssembly, entityNamespace);

                        //修改GridView关联的属性AgileValue
                        try
                        {
                            // Any failure while setting the linked property, such as a missing
                            // property or a type mismatch, is caught and ignored, so the row's
                            // other values stay assigned.
                            if (!(this.PropertyName.Trim() == string.Empty || this.ClassName.Trim() == string.Empty))
                            {
                                Assembly.Load(entityAssembly).GetType(entityNamespace + "." + ClassName).GetProperty(this.PropertyName).SetValue(tempList[0].Entity, this.AgileValue, null);
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        //没有创建一个
                        //创建实体类EG,并初始化成员
                        EntityGenerator eg = new EntityGenerator();
                        eg.ClassName = className;
                        eg.GroupName = groupName;
                        //把实体对象创建后赋值给EG中的Entity成员,用找到ctrl的值对应实体对象
                        eg.Entity = (Assembly.Load(entityAssembly).GetType(entityNamespace + "." + ClassName)).InvokeMember("GetEntity",
                        BindingFlags.InvokeMethod, null, classInstance, new object[] { ctrlValue });

                        //遍历行修改次实体对象的属性
                        RecurseGridViewRow(eg, gvr, entityAssembly, entityNamespace);


                        //修改GridView关联的属性AgileValue
                        try
                        {
                            if (!(this.PropertyName.Trim() == string.Empty || this.ClassName.Trim() == string.Empty))
                            {
                                Assembly.Load(entityAssembly).GetType(entityNamespace + "." + eg.ClassName).GetProperty(this.PropertyName).SetValue(eg.Entity, this.AgileValue, null);
                            }
                        }
                        catch
                        {
                        }

                        entityList.Add(eg);
                    }

                }
                else
                {
                    //没有创建一个
                    //创建实体类EG,并初始化成员
                    EntityGenerator eg = new EntityGenerator();
                    eg.ClassName = className;
                    eg.GroupName = groupName;
                    // With no key, the empty instance created above becomes the row's entity, and
                    // its properties come only from the row's controls.
                    eg.Entity = classInstance;
                    //遍历行修改次实体对象的属性
                    RecurseGridViewRow(eg, gvr, entityAssembly, entityNamespace);

                    //修改GridView关联的属性AgileValue
                    try
                    {
                        if (!(this.PropertyName.Trim() == string.Empty || this.ClassName.Trim() == string.Empty))
                        {
                            Assembly.Load(entityAssembly).GetType(entityNamespace + "." + eg.ClassName).GetProperty(this.PropertyName).SetValue(eg.Entity, this.AgileValue, null);
                        }
                    }
                    catch
                    {
                    }

                    entityList.Add(eg);

                }
            }
        }

        //从行对象中获得主键的值
        private object GetEntityValue(object entity, string entityAssembly, string entityNamespace)
        {
            // Returns whatever GetPrimaryKey leaves in its argument slot, which CollectEntities
            // takes as the entity's key value; the method's return value is not used.
            object[] tempPro = new object[1];
            tempPro[0] = new object();//创建一个存储主键值的对象
            //调用反射找到主键属性
            string pName = (Assembly.Load(entityAssembly).GetType(entityNamespace + "." + ClassName).InvokeMember("GetPrimaryKey", BindingFlags.InvokeMethod, null, entity, tempPro)).ToString();
            return tempPro[0];

        }

        /// <summary>
        /// Every agile control found needs a public property of that name on the ClassName type,
        /// and later controls overwrite earlier ones that have the same name. The children of an
        /// agile control are not visited. The property is looked up on the grid's ClassName, not
        /// the generator's.
        /// </summary>
        private void RecurseGridViewRow(EntityGenerator generator, Control parentCtrl, string entityAssembly, string entityNamespace)
        {
            foreach (Control c in parentCtrl.Controls)
            {
                if (c is IAgileBasicControl)
                {
                    IAgileBasicControl agileCtrl = c as IAgileBasicControl;
                    string proName = agileCtrl.PropertyName;
                    object proValue = agileCtrl.AgileValue;
                    //通过反射找到generator实体中对应属性然后赋值
                    Assembly.Load(entityAssembly).GetType(entityNamespace + "." + ClassName).GetProperty(proName).SetValue(generator.Entity, proValue, null);
                }
                else
                {
                    RecurseGridViewRow(generator, c, entityAssembly, entityNamespace);

                }
            }

        }

        #endregion
    }

}
