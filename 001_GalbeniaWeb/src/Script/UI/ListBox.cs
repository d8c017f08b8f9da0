/*
 * Renders a list box through CustomSelectableList, using "ListBox" as both the script type and the
 * CSS class, and sends the selection settings to the script. SelectedIndex starts at -1, meaning
 * no selection.
 */
using System;
using System.Web.UI;

namespace Galbenia.Web.Script.UI {
	/// <summary>
	/// 列表框。
	/// </summary>
	[ChildType(new Type[] { }, TypeName="ListItem")]
	public class ListBox : CustomSelectableList
	{
        #region 常量
        private const string cListBox = "ListBox";
        #endregion

        #region 外部属性
        private int selectedIndex = -1;
        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { selectedIndex = value; }
        }

        private string selectedField;
        /// <summary>
        /// 选定字段名。
        /// </summary>
        public string SelectedField
        {
            get { return selectedField; }
            set { selectedField = value; }
        }

        private bool multiSelect = false;
        public bool MultiSelect
        {
            get { return multiSelect; }
            set { multiSelect = value; }
        }
        #endregion

        #region 子类重载方法
        protected override string GetScriptTypeName()
		{
			return cListBox;
		}

		protected override string GetCssClass()
		{
            return cListBox;
		}

		// Width and height each lose 4 pixels, so a 200 by 100 box is given 196 by 96.
		protected override int AdjustWidth(int width)
		{
			return width - 4;
		}
		
        protected override int AdjustHeight(int height)
		{
			return height - 4;
		}

		// Each item gets a fixed 19 pixels, so 5 items give a height of 95.
		protected override int CalcHeight(int itemCount)
		{
			//按照 19 象素的固定高度设置
			return itemCount * 19;
		}

		/// <summary>
		/// 初始化脚本选项。
		/// </summary>
		protected override void InitScript()
		{
			base.InitScript ();

			// selectedIndex and multiSelect are passed with their starting values, -1 and false,
			// as the third argument; selectedField has no such value.
			AddScriptProperty("selectedIndex", selectedIndex, -1);
			AddScriptProperty("selectedField", selectedField);
			AddScriptProperty("multiSelect", multiSelect, false);
        }
        #endregion
    }
}
