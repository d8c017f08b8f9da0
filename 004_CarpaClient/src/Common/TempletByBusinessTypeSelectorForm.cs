/*
 * Looks up the template selector's hidden business type, search box, grid and two generated
 * buttons by name, then passes their events to TempletByBusinessTypeSelectorAction. Enter in the
 * search box and the first button both run doFilter. Enter on a grid row, a double-click and the
 * second button all run doConfirm.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CarpaClient.Common
{
    public class TempletByBusinessTypeSelectorForm : Form
    {
        /// <summary>
        /// 默认构造
        /// </summary>
        public TempletByBusinessTypeSelectorForm() { }


        #region 自动生成
        /// <summary>
        /// All three fields are internal, so other types in the assembly can reach the business
        /// type, search box and grid.
        /// </summary>
        internal HiddenField BusinessType;
        internal TextEdit Search;
        internal XWGrid grid;
        #endregion


        #region 自动生成
        /// <summary>
        /// 初始化变量
        /// 使用时先删除下列自动生成样例标志
        /// 以后重新修改Action时要删除有关字段
        /// </summary>
        protected override void InitializeAction()
        {
            BusinessType = GetControl<HiddenField>("BusinessType");
            Search = GetControl<TextEdit>("Search");
            // Both buttons are held only in locals with generated names.
            Button label_Search = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            Button label_OK = GetControl<Button>("__button2");

            //下为自动生成

            TempletByBusinessTypeSelectorAction act = (TempletByBusinessTypeSelectorAction)Action;
            //注册事件
            Search.EnterPress += new EventHandler<EnterPressEventArgs>(act.doFilter);
            label_Search.Click += new EventHandler(act.doFilter);
            // Enter on a grid row passes CancelEventArgs, while double-click and the button pass
            // plain EventArgs, yet all three run the handler named doConfirm.
            grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(act.doConfirm);
            grid.RowDoubleClick += new EventHandler(act.doConfirm);
            label_OK.Click += new EventHandler(act.doConfirm);


        }
        #endregion
    }
}
