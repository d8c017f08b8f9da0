/*
 * DropDownCheckBoxList is a drop-down editor whose client type is DropDownCheckBoxList. On top of
 * the base drop-down settings it sends the item style, the fixed-width flag, the layout direction
 * and the column split. Its InitScript calls the base first, so the inherited items and value
 * properties are registered before these, and it includes the extension script resource.
 */
using System.Web.UI;
namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// DropDownCheckBoxList 的摘要说明。
    /// </summary>
    public class DropDownCheckBoxList:DropDownEditBase
    {

        #region ============= Properties ================
        private LayoutDirection layoutDirection;
        /// <summary>
        /// 获取和设置 LayoutDirection，
        /// </summary>
        public LayoutDirection LayoutDirection
        {
            get { return this.layoutDirection; }
            set { this.layoutDirection = value; }
        }

        /// <summary>
        /// Kept as a string, although its script default is the number 2.
        /// </summary>
        private string columnSplit;
        /// <summary>
        /// 获取和设置 ColumnSplit，当横向显时,将选项列表进行列显示,此值表示列显示时每列显示的项数.
        /// </summary>
        public string ColumnSplit
        {
            get { return this.columnSplit; }
            set { this.columnSplit = value; }
        }

        private string itemCssStyle;
        /// <summary>
        /// 获取和设置 ItemCssStyle,每个选项的CSS样式信息
        /// </summary>
        public string ItemCssStyle
        {
            get { return this.itemCssStyle; }
            set { this.itemCssStyle = value; }
        }

        private bool hasWidth;
        /// <summary>
        /// 获取和设置 HasWidth，是否有固定宽度
        /// </summary>
        public bool HasWidth
        {
            get { return this.hasWidth; }
            set { this.hasWidth = value; }
        }

        

        #endregion

        protected override string GetScriptTypeName()
        {
            return "DropDownCheckBoxList";
        }
        protected override void InitScript()
        {
            base.InitScript();
            // Same script path that WebControlEx keeps as ControlsExJs.
            this.Page.RegisterGalbeniaScriptResourceInclude("js/controlsEx.js");
            AddScriptProperty("itemCssStyle", this.ItemCssStyle);
            AddScriptProperty("hasWidth", this.HasWidth);
			// The layout direction goes out paired with Horz as its default.
			AddScriptProperty("layoutDirection", this.LayoutDirection, LayoutDirection.Horz);

            AddScriptProperty("columnSplit", ColumnSplit, 2);
            
        }


    }
}
