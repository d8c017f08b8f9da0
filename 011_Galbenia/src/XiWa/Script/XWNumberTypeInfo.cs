/*
 * Describes one number type: the stored settings inherited from XWNumberTypeStoreInfo, plus
 * display name, money, configuration, summary and rounding settings. Per the existing note, these
 * added settings are not saved to the configuration file. Clone produces a new instance with each
 * property set from the current one, including the internal HaveLoad flag.
 */
using Galbenia.XiWa.Script;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 数字类型信息
    /// </summary>
    public class XWNumberTypeInfo : XWNumberTypeStoreInfo
    {
        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        internal XWNumberTypeInfo Clone()
        {
            // Every property of this class and its base is assigned here; a property added later
            // needs a line here too, or clones will keep its default.
            XWNumberTypeInfo numinfo = new XWNumberTypeInfo();
            numinfo.AllowConfigDisplay = this.AllowConfigDisplay;
            numinfo.DecimalPrecision = this.DecimalPrecision;
            numinfo.Digits = this.Digits;
            numinfo.DisplayName = this.DisplayName;
            numinfo.IsMoney = this.IsMoney;
            numinfo.NumberFormat = this.NumberFormat;
            // Assigning through the setter lower-cases the name again, and a null name makes
            // ToLower throw, so Clone fails for a type without a name.
            numinfo.NumberTypeName = this.NumberTypeName;
            numinfo.HaveLoad = this.haveLoad;
            numinfo.RoundMode = this.RoundMode;
            numinfo.AllowSummary = this.AllowSummary;
            return numinfo;
        }

        /**********************以下属性不保存至配置文件***********************************************************/
        bool haveLoad;

        /// <summary>
        /// 允许禁止汇总.
        /// 在对视图进行汇总的时候，可以根据用户的选择来忽略禁止汇总的列
        /// 禁用汇总一般用于有业务意义上处理的字段上面，比如工号，分类号等编码字段
        /// 这些字段不应该汇总
        /// </summary>
        public bool AllowSummary { get; set; }

        /// <summary>
        /// 是否保留过了
        /// </summary>
        internal bool HaveLoad
        {
            get { return haveLoad; }
            set { haveLoad = value; }
        }


        string displayName;

        /// <summary>
        /// 显式名称
        /// </summary>
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        bool isMoney;
        /// <summary>
        /// 是否钱数，只有钱数类型的数字需要转换成中文
        /// </summary>
        public bool IsMoney
        {
            get { return isMoney; }
            set { isMoney = value; }
        }

        /// <summary>
        /// Defaults to true, so a new instance allows configuration until set otherwise.
        /// </summary>
        bool allowConfigDisplay = true;

        /// <summary>
        /// 是否允许配置，
        /// 在系统安装期间设置此属性
        /// </summary>
        public bool AllowConfigDisplay
        {
            get { return allowConfigDisplay; }
            set { allowConfigDisplay = value; }
        }

        /// <summary>
        /// 舍入方式
        /// </summary>
        public NumberRoundMode RoundMode { get; set; }
    }

}
