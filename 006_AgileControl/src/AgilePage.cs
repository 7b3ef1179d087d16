/*
 * Binds entity objects, created by reflection from the assembly and namespace named in the
 * appSettings EntityAssembly and EntityNamespace, to the page's Agile controls and writes them
 * back. Initial walks the control tree for one group, calls each named entity class's GetEntity
 * with a key, caches the result in a view-state list and copies its properties into the controls.
 * Insert and Update walk the tree the other way, filling cached or new entities from control
 * values, then call each entity's Insert or Update through reflection. Entities are matched by
 * class name plus group name, so controls that share both also share one entity. Grid controls
 * receive the whole list and fill it themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Configuration;
using System.Web.UI;

namespace AgileControl
{
    /// <summary>
    /// 自定义Page类，继承自Page
    /// 服务于AgileFrame,不得任意修改
    /// </summary>
    public class AgilePage : Page
    {
         /// <summary>
        /// 程序集名称
        /// </summary>
        private string entityAssembly = ConfigurationManager.AppSettings["EntityAssembly"].ToString();

        /// <summary>
        /// 程序集中实体的命名空间
        /// </summary>
        private string entityNamespace = ConfigurationManager.AppSettings["EntityNamespace"].ToString();

        /// <summary>
        /// Page中包含的实体集合
        /// </summary>
        private List<EntityGenerator> entityList
        {
            get
            {
                // The list lives in ViewState, so entities loaded by Initial on one request are
                // still there when Insert or Update runs on a later postback; the first read
                // creates an empty list, so callers never get null.
                if (this.ViewState["entityList"] == null)
                {
                    this.ViewState["entityList"] = new List<EntityGenerator>();
                }
                return this.ViewState["entityList"] as List<EntityGenerator>;
            }
            set
            {
                this.ViewState["entityList"] = value;
            }
        }

        /// <summary>
        /// 指示Page中的控件是否已经被搜集信息了
        /// </summary>
        private bool CtrlHasCollected
        {
            get
            {
                // The flag lasts for the current request only. Once true, the ungrouped Insert and
                // Update of the same request reuse the cached entities instead of reading the
                // controls again; a later postback reads them anew.
                if (this.Context.Items["CtrlHasCollected"] == null)
                {
                    this.Context.Items["CtrlHasCollected"] = false;
                }
                // Context.Items holds plain objects, so the stored flag is read back by parsing
                // its text.
                return Boolean.Parse(this.Context.Items["CtrlHasCollected"].ToString());
            }
            set
            {
                this.Context.Items["CtrlHasCollected"] = value;
            }
        }


        /// <summary>
        /// 存储集合的名称，指示集合是否生成过了
        /// </summary>
        private List<string> CollectedList
        {
            get
            {
                // This holds the group names already collected in the current request, so a grouped
                // Insert or Update reads each group's controls only once per request.
                if (this.Context.Items["CollectedList"] == null)
                {
                    this.Context.Items["CollectedList"] = new List<string>();
                }
                return this.Context.Items["CollectedList"] as List<string>;
            }
            set
            {
                this.Context.Items["CollectedList"] = value;
            }
        }

        /// <summary>
        /// 公开的实体集合，用于前台页面绑定
        /// </summary>
        public List<EntityGenerator> EntityList
        {
            get
            {
                // Same view-state list as the private property; assigning here replaces what
                // Initial, Insert and Update work on.
                return entityList;
            }
            set
            {
                entityList = value;
            }
        }

        

        /// <summary>
        /// 向实体插入值的方法，从控件中收集信息
        /// </summary>
        /// <param name="Parent"></param>
        /// <param name="groupName"></param>
        private void CollectControlInfos_Submit(Control Parent,string groupName)
        {
            // Only controls that are neither basic nor aggregate are searched further, so an Agile
            // control nested inside another Agile control is not reached, and a control of another
            // group is skipped without visiting its children.
            foreach (Control ctrl in Parent.Controls)
            {
                if (ctrl is IAgileBasicControl)
                {
                    if ((ctrl as IAgileBasicControl).Group == groupName)
                    {
                        GetBasicControl(ctrl);
                    }
                }
                else if (ctrl is IAgileAggregateControl)
                {
                    if ((ctrl as IAgileAggregateControl).Group == groupName)
                    {
                        GetAggregatedControl(ctrl);
                    }
                }
                else
                {
                    CollectControlInfos_Submit(ctrl, groupName);
                }
            }
            // The group is marked only after its whole subtree is walked, so a later grouped
            // Insert or Update in the same request reuses the entities instead of reading the
            // controls again.
            if (!this.CollectedList.Contains(groupName))
            {
                this.CollectedList.Add(groupName);
            }
        }

        /// <summary>
        /// 没有指定分组来插入数据，所有的实体对象都默认从所在的Page中收集数据
        /// </summary>
        /// <param name="Parent"></param>
        private void CollectControlInfos_Submit(Control Parent )
        {
            // Every Agile control is read whatever its group; each value still goes to the entity
            // keyed by that control's own group, so one walk fills all groups at once.
            foreach (Control ctrl in Parent.Controls)
            {
                if (ctrl is IAgileBasicControl)
                {
                    GetBasicControl(ctrl);
                }
                else if (ctrl is IAgileAggregateControl)
                {
                    GetAggregatedControl(ctrl);
                }
                else
                {
                    CollectControlInfos_Submit(ctrl);
                }
            }
            // Set at the end of every call, recursive ones included, so it is true once the
            // top-level walk returns.
            this.CtrlHasCollected = true;
        }

        /// <summary>
        /// 将实体的值填充到Page中的控件
        /// </summary>
        /// <param name="Parent"></param>
        /// <param name="GroupName"></param>
        /// <param name="key"></param>
        private void CollectEntityValues(Control Parent,string GroupName,object key)
        {
            // Basic controls are filtered by group inside SetBasicControl; aggregate controls get
            // the whole entity list with neither the group nor the key.
            foreach (Control ctrl in Parent.Controls)
            {
                if (ctrl is IAgileBasicControl)
                {
                    SetBasicControl(ctrl, GroupName, key);
                }
                else if (ctrl is IAgileAggregateControl)
                {
                    SetAggregatedControl(ctrl);
                }
                else
                {
                    CollectEntityValues(ctrl, GroupName, key);
                }
            }
        }


        public void SetAggregatedControl(Control ctrl)
        {
            // Only AgileGridView is handled; any other aggregate control is left as it is.
            if (ctrl is AgileGridView)
            {
                (ctrl as AgileGridView).GetRowEntity(this.EntityList, entityAssembly, entityNamespace);
            }
        }

        /// <summary>
        /// 查询出实体并且绑定到基本控件中
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="key"></param>
        private void SetBasicControl(Control ctrl,string GroupName,object key)
        {
            string groupName = (ctrl as IAgileBasicControl).Group;
            string className = (ctrl as IAgileBasicControl).ClassName;
            string propertyName = (ctrl as IAgileBasicControl).PropertyName;

            // A control of another group is left untouched, so calling Initial once per group
            // fills each group from its own key.
            if (groupName == GroupName)
            {
                bool ExistEntity = false;
                EntityGenerator entityInstance = new EntityGenerator();
                // Looks for a cached entity with the same group and class. Example: three controls
                // naming class User in group A cause one GetEntity call and three property reads.
                foreach (EntityGenerator generator in entityList)
                {
                    if (generator.GroupName == groupName && generator.ClassName == className)
                    {
                        entityInstance = generator;
                        ExistEntity = true;
                        break;
                    }
                }

                //如果缓存中没有这个实体，那么则新建一个这个实体
                if (!ExistEntity)
                {
                    //创建这个实体对象
                    object entity = Assembly.Load(entityAssembly).CreateInstance(entityNamespace + "." + className);
                    
                    //通过GetEntity方法来获取实体
                    object entityValue = Assembly.Load(entityAssembly).GetType(entityNamespace + "." + className).InvokeMember("GetEntity", BindingFlags.InvokeMethod, null, entity, new object[] { key });
                    
                    //将实体加入到缓存的实体列表中
                    EntityGenerator generator = new EntityGenerator();
                    // What is cached is the object GetEntity returns; the empty instance created
                    // above only serves as the target of that call.
                    generator.Entity = entityValue;
                    generator.ClassName = className;
                    generator.GroupName = groupName;
                    // Adding it to the view-state list is what lets a later Update send the loaded
                    // key back with the edited values.
                    entityList.Add(generator);


                    //如果生成的实体是基本控件对应的实体，用于更新
                    if (generator.ClassName == className && generator.GroupName == groupName)
                    {
                        // The property value is turned into text for the control. A missing
                        // property, a null value or a control setter that rejects the text throws,
                        // and the empty catch leaves the control with its previous value.
                        try
                        {
                            (ctrl as IAgileBasicControl).AgileValue = Assembly.Load(entityAssembly).GetType(entityNamespace + "." + className).GetProperty(propertyName).GetValue(entityValue, null).ToString();
                        }
                        catch { }
                    }

                }
                else
                {
                    // Each cached entry matching this class and group is copied into the control,
                    // with the same swallowed failures as above.
                    foreach (EntityGenerator generator in entityList)
                    {
                        //如果生成的实体是基本控件对应的实体，用于更新
                        if (generator.ClassName == className && generator.GroupName == groupName)
                        {
                            try
                            {
                                (ctrl as IAgileBasicControl).AgileValue = Assembly.Load(entityAssembly).GetType(entityNamespace + "." + className).GetProperty(propertyName).GetValue(generator.Entity, null).ToString();
                            }
                            catch { }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 从集合类型的控件中取出数据
        /// </summary>
        /// <param name="ctrl"></param>
        private void GetAggregatedControl(Control ctrl)
        {
            // Only AgileGridView is handled; it receives the shared list together with the
            // assembly and namespace names to create or fill its own entries.
            if (ctrl is AgileGridView)
            {
                (ctrl as AgileGridView).CollectEntities(entityList, entityAssembly, entityNamespace);
            }
        }


        /// <summary>
        /// 从基本控件中取出数据
        /// </summary>
        /// <param name="ctrl"></param>
        private void GetBasicControl(Control ctrl)
        {
            string className = (ctrl as IAgileBasicControl).ClassName;
            string propertyName = (ctrl as IAgileBasicControl).PropertyName;
            string groupName = (ctrl as IAgileBasicControl).Group;
            // AgileValue has already been converted by the control according to its ValueType, so
            // that type must suit the entity property being set.
            object value = (ctrl as IAgileBasicControl).AgileValue;

            bool Exist = false;
            EntityGenerator entityGenerator = new EntityGenerator();
            // Same class-plus-group lookup as SetBasicControl, so several controls fill different
            // properties of one entity.
            foreach (EntityGenerator generator in entityList)
            {
                if (generator.ClassName == className && generator.GroupName == groupName)
                {
                    Exist = true;
                    entityGenerator = generator;
                    break;
                }
            }

            // The first control for a class and group creates a fresh entity through its
            // parameterless constructor with only this property set; the others keep their
            // defaults until later controls set them. Example: if no control carries the key, an
            // int key stays 0 and Update will choose Insert for that entity.
            if (!Exist)
            {
                //创建新的实体对象
                object entity = Assembly.Load(entityAssembly).CreateInstance(entityNamespace + "." + className);

                // SetValue throws when the value does not fit the property type; there is no
                // catch, so the exception reaches the caller of Insert or Update.
                Assembly.Load(entityAssembly).GetType(entityNamespace + "." + className).GetProperty(propertyName).SetValue(entity, value, null);


                EntityGenerator generator = new EntityGenerator();
                generator.ClassName = className;
                generator.GroupName = groupName;
                generator.Entity = entity;

                entityList.Add(generator);
            }
            else
            {
                // The cached entity may be one that Initial loaded on an earlier request, so only
                // this property is overwritten and the loaded key is kept; this is how Update
                // edits an existing record.
                Assembly.Load(entityAssembly).GetType(entityNamespace + "." + className).GetProperty(propertyName).SetValue(entityGenerator.Entity, value, null);
               
            }
        }


        /// <summary>
        /// 从列表中初始化数据的方法
        /// </summary>
        protected virtual void Initial(string groupName, object key)
        {
            // Entities cached for this group by an earlier call are dropped, so the controls are
            // filled from the record of this key.
            this.entityList.RemoveAll(g => g.GroupName == groupName);
            // The walk starts from the page root, so every control on the page is considered.
            CollectEntityValues(this.Page,groupName, key);
        }

        /// <summary>
        /// 插入默认的分组
        /// </summary>
        protected virtual List<object> Insert()
        {
            // Keys are gathered in list order, one per entity, from whatever each entity's Insert
            // returns; a void Insert gives null.
            List<object> keyList = new List<object>();

            if (!CtrlHasCollected)
            {
                this.CollectControlInfos_Submit(this.Page);
            }
            // Every cached entity of every group is inserted, including any loaded by Initial on
            // an earlier request, because the list lives in view state.
            foreach (EntityGenerator entity in entityList)
            {
               // The entity type needs a public instance Insert method taking no arguments.
               object key= entity.Entity.GetType().InvokeMember("Insert", BindingFlags.InvokeMethod, null, entity.Entity, null);
               keyList.Add(key);
            }
            return keyList;
        }

        /// <summary>
        /// 插入指定的分组
        /// </summary>
        /// <param name="groupName"></param>
        protected virtual List<object> Insert(string groupName)
        {
            List<object> keyList = new List<object>();

            // Entities of this group that are already cached are refilled in place, not replaced.
            if (!this.CollectedList.Contains(groupName))
            {
                this.CollectControlInfos_Submit(this.Page, groupName);
            }
            foreach (EntityGenerator entity in entityList)
            {
                if (entity.GroupName == groupName)
                {
                    object key = entity.Entity.GetType().InvokeMember("Insert", BindingFlags.InvokeMethod, null, entity.Entity, null);
                    keyList.Add(key);
                }
            }
            return keyList;
        }

        /// <summary>
        /// 更新默认的分组
        /// </summary>
        protected virtual void Update()
        {
            if (!CtrlHasCollected)
            {
                this.CollectControlInfos_Submit(this.Page);
            }
            // Each entity is either inserted or updated depending on its key; no keys are
            // returned.
            foreach (EntityGenerator generator in entityList)
            {
                UpdateEntity(generator.Entity);
            }
        }

        /// <summary>
        /// 根据分组更新数据库
        /// </summary>
        /// <param name="groupName"></param>
        protected virtual void Update(string groupName)
        {
            if (!CollectedList.Contains(groupName))
            {
                this.CollectControlInfos_Submit(this.Page, groupName);
            }
            foreach (EntityGenerator generator in entityList)
            {
                if (generator.GroupName == groupName)
                {
                    UpdateEntity(generator.Entity);
                }
            }
        }

        /// <summary>
        /// 更新实体的方法
        /// </summary>
        /// <param name="entity"></param>
        private void UpdateEntity(object entity)
        {
            // The choice is made per entity from the current value of its primary key.
            if (GetNeedInsert(entity))
            {
                entity.GetType().InvokeMember("Insert", BindingFlags.InvokeMethod, null, entity, null);
            }
            else
            {
                entity.GetType().InvokeMember("Update", BindingFlags.InvokeMethod, null, entity, null);
            }
        }


        /// <summary>
        /// 当前实体是不是需要插入数据库
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        private bool GetNeedInsert(object entity)
        {
            string key=string.Empty;
            object columnValue=new object();
            // GetPrimaryKey is called with a one-element array; for an out or ref parameter
            // reflection writes the value back into the array, which is why the key value is read
            // from it after the call while the return gives the key property's name.
            object[]Parameters=new object[]{columnValue};
            //该方法返回一个主键的属性
            key =entity.GetType().InvokeMember("GetPrimaryKey", BindingFlags.InvokeMethod, null, entity, Parameters).ToString();
            columnValue = Parameters[0];
            // The property type's short name, such as Int32 or String, picks the rule below.
            string ColumnType = entity.GetType().GetProperty(key).PropertyType.Name;

           
            bool NeedInsert=false;
            // Example: an int key of 0 means a new row and gives true, 42 gives false; a string
            // key of spaces gives true. Any other key type, such as Guid or Int64, always gives
            // false, so those entities are always updated.
            if (ColumnType.ToLower() == "int32")
            {
                if (int.Parse(columnValue.ToString()) == 0)
                {
                    NeedInsert = true;
                }
            }
            else if (ColumnType.ToLower() == "string")
            {
                if (columnValue.ToString().Trim() == string.Empty)
                {
                    NeedInsert = true;
                }
            }
            return NeedInsert;
        }

        /// <summary>
        /// 消除实体集合列表
        /// </summary>
        public void ClearStatus()
        {
            // The entity and group lists are emptied and CtrlHasCollected is reset, so the next
            // Insert or Update reads the controls again.
            this.EntityList.Clear();
            // Dropping the entities also drops the keys that Initial loaded, so a following Update
            // builds fresh entities and inserts them unless a control supplies the key.
            this.CollectedList.Clear();
            this.CtrlHasCollected = false;
        }
    }
}
