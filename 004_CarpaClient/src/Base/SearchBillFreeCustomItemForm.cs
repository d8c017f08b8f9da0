/*
 * Looks up the free custom-item search form's search panel, text box, three generated buttons and
 * grid by name, then sends their events to SearchBillFreeCustomItemAction. Searching comes from
 * Enter in the text box or the first button, searching all from the second button, and confirming
 * from a grid double-click or the third button.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Base
{
    public class SearchBillFreeCustomItemForm : Form
    {




        #region 自动生成
        internal HPanel SearchPnl;
        TextEdit txtSearch;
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
            SearchPnl = GetControl<HPanel>("SearchPnl");
            txtSearch = GetControl<TextEdit>("txtSearch");
            // These buttons are held only in locals with generated names, so after this method
            // they are reachable only through their handlers.
            Button textbutton1 = GetControl<Button>("__button1");
            Button textbutton2 = GetControl<Button>("__button2");
            grid = GetControl<XWGrid>("grid");
            Button button2 = GetControl<Button>("__button3");
            //下为自动生成
            SearchBillFreeCustomItemAction act = (SearchBillFreeCustomItemAction)Action;
            //注册事件
            txtSearch.EnterPress += new EventHandler<EnterPressEventArgs>(act.doSearch);
            textbutton1.Click += new EventHandler(act.doSearch);
            textbutton2.Click += new EventHandler(act.doSearchAll);
            // InitPnl runs after each data bind of the grid, not on form load.
            grid.AfterDataBind += new EventHandler(act.InitPnl);
            grid.RowDoubleClick += new EventHandler(act.doOK);
            button2.Click += new EventHandler(act.doOK);

        }
        #endregion
    }
}
