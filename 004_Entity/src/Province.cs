/*
 * Describes one row of the Province table, a region record that refers to its parent through a
 * string code rather than through the int key. Each property only stores and returns its backing
 * field, and each carries a PropertyAttribute whose FileName repeats the lower-case property name.
 * serialId is the one property flagged IsPrimary = true. The class passes itself to IDUS and is
 * marked [Serializable].
 */
using System;
using AgileBasic;
using AgileBasic.Attributes;

namespace Entity
{
    /// <summary>
    /// 省市地区表
    /// </summary>
    [Serializable]
    [TableAttribute(TableName = "Province")]
    public class Province : IDUS<Province>
    {

        /// <summary>
        /// Int key, so it reads 0 until assigned; it is separate from the string provinceId.
        /// </summary>
        private int _serialId;
        /// <summary>
        /// 序列ID
        /// </summary>
        [PropertyAttribute(FileName = "serialId", IsPrimary = true)]
        public int serialId
        {
            get { return _serialId; }
            set { _serialId = value; }
        }
        /// <summary>
        /// Held as a string, so a code such as "010" keeps its leading zero, which an int would
        /// drop.
        /// </summary>
        private string _provinceId;
        /// <summary>
        /// 省市编号
        /// </summary>
        [PropertyAttribute(FileName = "provinceId", IsPrimary = false)]
        public string provinceId
        {
            get { return _provinceId; }
            set { _provinceId = value; }
        }
        private string _provinceName;
        /// <summary>
        /// 省市名称
        /// </summary>
        [PropertyAttribute(FileName = "provinceName", IsPrimary = false)]
        public string provinceName
        {
            get { return _provinceName; }
            set { _provinceName = value; }
        }
        /// <summary>
        /// The parent code is a string like provinceId, not an int like serialId; nothing here
        /// checks that the referenced parent exists.
        /// </summary>
        private string _provinceUpId;
        /// <summary>
        /// 上级编号
        /// </summary>
        [PropertyAttribute(FileName = "provinceUpId", IsPrimary = false)]
        public string provinceUpId
        {
            get { return _provinceUpId; }
            set { _provinceUpId = value; }
        }
        /// <summary>
        /// The two numeric levels, provinceUpIdNum and provinceTypeNum, are nullable, so null marks
        /// a level never set apart from 0.
        /// </summary>
        private int? _provinceUpIdNum;
        /// <summary>
        /// 上级层级
        /// </summary>
        [PropertyAttribute(FileName = "provinceUpIdNum", IsPrimary = false)]
        public int? provinceUpIdNum
        {
            get { return _provinceUpIdNum; }
            set { _provinceUpIdNum = value; }
        }
        /// <summary>
        /// provincePath is a plain string; this class neither builds nor parses it.
        /// </summary>
        private string _provincePath;
        /// <summary>
        /// 子级层级
        /// </summary>
        [PropertyAttribute(FileName = "provincePath", IsPrimary = false)]
        public string provincePath
        {
            get { return _provincePath; }
            set { _provincePath = value; }
        }
        private string _provinceType;
        /// <summary>
        /// 省份类型
        /// </summary>
        [PropertyAttribute(FileName = "provinceType", IsPrimary = false)]
        public string provinceType
        {
            get { return _provinceType; }
            set { _provinceType = value; }
        }
        private int? _provinceTypeNum;
        /// <summary>
        /// 下级层级
        /// </summary>
        [PropertyAttribute(FileName = "provinceTypeNum", IsPrimary = false)]
        public int? provinceTypeNum
        {
            get { return _provinceTypeNum; }
            set { _provinceTypeNum = value; }
        }

        /// <summary>
        /// shortName and spell are free text with no check of case or characters.
        /// </summary>
        private string _shortName;
        /// <summary>
        /// 简称
        /// </summary>
        [PropertyAttribute(FileName = "shortName", IsPrimary = false)]
        public string shortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }

        private string _spell;
        /// <summary>
        /// 全拼
        /// </summary>
        [PropertyAttribute(FileName = "spell", IsPrimary = false)]
        public string spell
        {
            get { return _spell; }
            set { _spell = value; }
        }
        
        
        private string _areaId;
        /// <summary>
        /// 地区ID
        /// </summary>
        [PropertyAttribute(FileName = "areaId", IsPrimary = false)]
        public string areaId
        {
            get { return _areaId; }
            set { _areaId = value; }
        }

        /// <summary>
        /// Also a string, so leading zeros survive as with provinceId.
        /// </summary>
        private string _postCode;
        /// <summary>
        /// 邮编
        /// </summary>
        [PropertyAttribute(FileName = "postCode", IsPrimary = false)]
        public string postCode
        {
            get { return _postCode; }
            set { _postCode = value; }
        }

#pragma warning disable 1591
        #region Methods

        /// <summary>
        /// Every string and nullable field starts null and serialId starts at 0.
        /// </summary>
        public Province() { }
        #endregion
#pragma warning restore 1591

    }
}
