/*
 * Abstract description of one kind of base info. It names the key field, the optional id field and
 * the version field that drive XWBaseInfoCache's incremental loading, and it lists the display and
 * cached fields a grid may use. Subclasses supply the data provider and register fields through
 * the protected Add methods. Those methods validate DropDown fields and lowercase the data field
 * names. Layer settings default to 5 and are stored as given, without range checks.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Script;

namespace Galbenia.XiWa.Script
{
    public abstract class XWBaseInfoConfig
    {
        /// <summary>
        /// Called on every cache refresh and by GetCacheData, so each call may hand back a new
        /// provider. The GetDelta method of the returned provider supplies the rows.
        /// </summary>
        public abstract IXWBaseInfoCacheDataProvider GetCacheDataProvider();
        /// <summary>
        /// 基础信息显示字段。可以是KeyField.
        /// </summary>
        public string DisplayField { get; set; }
        /// <summary>
        /// 最大层数，默认为5
        /// </summary>
        private int maxLayer = 5;
        /// <summary>
        /// 第一层ID的长度，默认为5
        /// </summary>
        private int rootLayerIdLength = 5;
        /// <summary>
        /// 每层之间增加的长度，默认为5
        /// </summary>
        private int layerGrowthLength = 5;
        private string keyId;
        private string keyField;
        private string displayName;
        /// <summary>
        /// Only a requested preference: UseKeyId also requires a non-empty KeyId.
        /// </summary>
        private bool useKeyId = true;
        /// <summary>
        /// Filled only through the AddDisplayField overloads, in registration order, and exposed as
        /// the same mutable list.
        /// </summary>
        private IList<XWDisplayFieldInfo> displayFields = new List<XWDisplayFieldInfo>();
        private IList<string> fixedCacheField = new List<string>();

        
        public XWBaseInfoConfig()
        {
        }

        /// <summary>
        /// Passes string.Empty as the typeName, which selects the typeName overload, so the field
        /// gets an empty TypeName.
        /// </summary>
        protected void AddDisplayField(XWFieldType fieldType, string dataField, string caption, int defaultWidth, Dictionary<string, string> defaultValues = null)
        {
            AddDisplayField(fieldType, dataField, caption, defaultWidth, string.Empty, defaultValues);
        }
        
        /// <summary>
        /// Registers a report field. isReportField must be true, otherwise this throws. A DropDown
        /// field without default values also throws. TypeName is left unset here.
        /// </summary>
        protected void AddDisplayField(XWFieldType fieldType, string dataField, string caption, int defaultWidth,string reportField,bool isReportField ,Dictionary<string, string> defaultValues = null)
        {
            if (fieldType == XWFieldType.DropDown&&defaultValues==null)
            {
                throw new ArgumentException("注册【DropDown】字段类型必须提供默认值");
            }
            if (!isReportField)
            {
                throw new ArgumentException("注册ReportField字段，【isReportField】必须为True");
            }
            XWDisplayFieldInfo info = new XWDisplayFieldInfo();
            info.FiledType = fieldType;
            // Data field names are always stored lowercase. A null dataField fails at this call.
            info.DataField = dataField.ToLower();
            info.Caption = caption;
            info.DefaultWidth = defaultWidth;
            info.ReportField=reportField;
            info.DefaultValues = defaultValues;
            displayFields.Add(info);
        }

        /// <summary>
        /// Registers a display field tied to another type name. DropDown again requires default
        /// values, and the data field is lowercased.
        /// </summary>
        protected void AddDisplayField(XWFieldType fieldType, string dataField, string caption, int defaultWidth, string typeName, Dictionary<string, string> defaultValues = null)
        {
            if (fieldType == XWFieldType.DropDown && defaultValues == null)
            {
                throw new ArgumentException("注册【DropDown】字段类型必须提供默认值");
            }
            XWDisplayFieldInfo info = new XWDisplayFieldInfo();
            info.FiledType = fieldType;
            info.DataField = dataField.ToLower();
            info.Caption = caption;
            info.DefaultWidth = defaultWidth;
            info.TypeName = typeName;
            info.DefaultValues = defaultValues;
            displayFields.Add(info);
        }
        
        /// <summary>
        /// Stored exactly as given: not lowercased, and duplicates are kept.
        /// </summary>
        protected void AddFixedCacheField(string dataField)
        {
            fixedCacheField.Add(dataField);
        }

        public string KeyId
        {
            get
            {
                return keyId;
            }
            set
            {
                keyId = value;
            }
        }

        public string KeyField
        {
            get
            {
                return keyField;
            }
            set
            {
                keyField = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        /// <summary>
        /// Any int is accepted, including zero or negative values.
        /// </summary>
        public int MaxLayer
        {
            get
            {
                return maxLayer;
            }
            set
            {
                maxLayer = value;
            }
        }

        public int RootLayerIdLength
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

        public int LayerGrowthLength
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

        public IList<XWDisplayFieldInfo> DisplayFields
        {
            get
            {
                return displayFields;
            }
        }

        public IList<string> FixedCacheField
        {
            get
            {
                return fixedCacheField;
            }
        }

        /// <summary>
        /// True only when the flag is set and KeyId is non-empty. Example: the default flag is
        /// true, but with KeyId null this returns false, so the cache keys rows by KeyField.
        /// </summary>
        public bool UseKeyId
        {
            get
            {
                return useKeyId && !string.IsNullOrEmpty(keyId);
            }
            set
            {
                useKeyId = value;
            }
        }

        /// <summary>
        /// Performs the same fetch that XWBaseInfoCache.Refresh does, through a freshly obtained
        /// provider.
        /// </summary>
        protected IHashObjectList GetCacheData(int lastMaxVersion)
        {
            IXWBaseInfoCacheDataProvider provider = GetCacheDataProvider();
            return provider.GetDelta(lastMaxVersion);
        }

        /// <summary>
        /// When this is empty, the cache falls back to XWSettings.BaseInfoMaxVersionField.
        /// </summary>
        public string BaseInfoMaxVersionField { get; set; }

        /// <summary>
        /// Defaults to true and is changed only through the internal property.
        /// </summary>
        private bool isLoadedCustomConfig = true;

        internal bool IsLoadedCustomConfig
        {
            get { return isLoadedCustomConfig; }
            set { isLoadedCustomConfig = value; }
        }
    }
}
