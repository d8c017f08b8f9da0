using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;

namespace Galbenia.XiWa.Script
{
    public class XWDisplayFieldInfo
    {
        /// <summary>
        /// 是否为自定义字段
        /// </summary>
        private bool isCustomField;
        private XWFieldType fieldType;
        private string dataField;
        private string caption;
        private int defaultWidth;
        private string typeName;
        private string reportField;
        /// <summary>
        /// 自定义类型名称
        /// </summary>
        private string customFieldTypeName;
        /// <summary>
        /// 小数精度
        /// </summary>
        private int decimalScale;

        public int DecimalScale
        {
            get { return decimalScale; }
            set { decimalScale = value; }
        }
        public string CustomFieldTypeName
        {
            get { return customFieldTypeName; }
            set { customFieldTypeName = value; }
        }
        public bool IsCustomField
        {
            get { return isCustomField; }
            set { isCustomField = value; }
        }
        public XWFieldType FiledType
        {
            get
            {
                return fieldType;
            }
            set
            {
                fieldType = value;
            }
        }
        public string DataField
        {
            get
            {
                return dataField;
            }
            set
            {
                dataField = value;
            }
        }
        public string Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
            }
        }
        public string ReportField
        {
            get
            {
                return reportField;
            }
            set
            {
                reportField = value;
            }
        }
        public int DefaultWidth
        {
            get
            {
                return defaultWidth;
            }
            set
            {
                defaultWidth = value;
            }
        }
        public string TypeName
        {
            get
            {
                return typeName;
            }
            set
            {
                typeName = value;
            }
        }

        public string DisplayField { get;  set; }

        public bool AllowDelete { get;  set; }

        public bool AllowModify { get;  set; }

        public Dictionary<string,string> DefaultValues { get; internal set; }
    }
    
    [Serializable]
    public class XWBaseInfoJoin
    {
        private XWFieldType fieldType;
        private int groupLayer = 0;
        // 基础信息类型名称
        private string typeName = string.Empty;
        // 要关联的数据表中增加的字段名称
        private string dataField = string.Empty;
        // 基础信息要显示的字段名称
        private string displayField = string.Empty;
        // 返回数据中增加的字段名称
        private string newDataField = string.Empty;

        private int rootLayerIdLength = 5;

        private int layerGrowthLength = 5;
     
        public XWBaseInfoJoin()
        { }
        
        public XWBaseInfoJoin(string typeName,string dataField, string displayField)
        {
            this.typeName = typeName;
            this.dataField = dataField;
            this.displayField = displayField;
            this.newDataField = dataField + "_" + displayField;
        }
        
        public XWBaseInfoJoin(string typeName, string dataField, string displayField, XWFieldType fieldType)
            : this(typeName, dataField, displayField)
        {
            this.fieldType = fieldType;
        }
        
        public XWBaseInfoJoin(string typeName, string dataField, string displayField, XWFieldType fieldType,IHashObject customBaseInfo)
            :this(typeName,dataField,displayField,fieldType)
        {
            CustomBaseInfo = customBaseInfo;
        }

        public IHashObject CustomBaseInfo { get; set; }

        public void Clear()
        {
            this.typeName = string.Empty;
            this.dataField = string.Empty;
            this.displayField = string.Empty;
            this.newDataField = string.Empty;
            this.fieldType = XWFieldType.Text;
            this.ExpandDataField = string.Empty;
        }

        public string TypeName
        {
            get
            {
                return typeName;
            }
            set
            {
                typeName = value;
            }
        }

        /// <summary>
        /// 用于最终SQL合成的表字段，不可作其它用途
        /// </summary>
        public string DataField
        {
            get
            {
                if (FieldType == XWFieldType.CustomBaseInfo)
                {
                    return BaseTypeName + dataField;
                }
                return dataField;
            }
            set
            {
                dataField = value;
            }
        }

        /// <summary>
        /// 用于扩展表中的字段，当该属性值不为空时，将为查询补充 From 和 On 条件
        /// </summary>
        public string ExpandDataField { get; set; }

        public string DisplayField
        {
            get
            {
                return displayField;
            }
            set
            {
                displayField = value;
            }
        }

        public string NewDataField
        {
            get
            {
				if (FieldType == XWFieldType.CustomBaseInfo)
				{
					return BaseTypeName + newDataField;
				}
				return newDataField;
            }
        }

        private string BaseTypeName
        {
            get
            {
                if (null == CustomBaseInfo)
                {
                    return typeName;
                }
                return CustomBaseInfo.GetValue<string>("TypeName");
            }
        }

        public XWFieldType FieldType
        {
            get
            {
                return fieldType;
            }
        }

        internal bool IsCustomFieldGrouping { get; set; }

        internal bool LoadKeyValue { get; set; }

        internal int GroupLayer
        {
            get
            {
                return groupLayer;
            }
            set
            {
                groupLayer = value;
            }
        }

        internal int RootLayerIdLength
        {
            get
            {
                return rootLayerIdLength;
            }
            set
            {
                rootLayerIdLength = value;
            }
        }

        internal int LayerGrowthLength
        {
            get
            {
                return layerGrowthLength;
            }
            set
            {
                layerGrowthLength = value;
            }
        }
    }
}
