/*
 * Date edit that selects year-month or year-only input through editKind, which is sent to the
 * client script.
 */
namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// MonthEdit 编辑类型
    /// </summary>
    public enum MonthEditKind
    {
        /// <summary>
        /// 年月格式
        /// </summary>
        YearMonth,
        /// <summary>
        /// 年格式
        /// </summary>
        Year
    }
     /// <summary>
    /// 美化月份控件
    /// </summary>
    public class MonthEdit:DateEdit
    {
        private MonthEditKind editKind;
        protected override string GetScriptTypeName()
        {
            return "MonthEdit";
        }
        protected override void InitScript()
        {
            // Registered before base.InitScript, unlike most controls here. The default is
            // YearMonth, the first enum member.
            this.AddScriptProperty("editKind", this.editKind);
            base.InitScript();
        }
        public MonthEditKind EditKind
        {
            get
            {
                return editKind;
            }
            set
            {
                editKind = value;
            }
        }
    }
}
