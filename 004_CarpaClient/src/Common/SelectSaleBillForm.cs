/*
 * Looks up the sale-bill selection form's hidden bill type, date range, query button, selectors,
 * text boxes, grid and confirm button by name, then passes their events to SelectSaleBillAction.
 * Loading the form runs GetData, the query button runs doQuery, and both a grid double-click and
 * the confirm button run doConfirm. The selectors and text boxes get no handlers here.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class SelectSaleBillForm : Form
    {
        /// <summary>
        /// 默认构造
        /// </summary>
        public SelectSaleBillForm() { }


        #region 自动生成
        HiddenField hdnBillType;
        HiddenField hdnBtypeLx;
        /// <summary>
        /// Dates, stype selector, currency, product selector, serial box and grid are internal, so
        /// other types in the assembly can read them; the other controls stay private.
        /// </summary>
        internal DateEdit startDate;
        internal DateEdit endDate;
        Button btnQuery;
        internal XWSelectorEdit stypeSel;
        internal DropDownEdit Currency;
        XWSelectorEdit DSelector;
        XWSelectorEdit BSelector;
        XWSelectorEdit ESelector;
        XWSelectorEdit Department;
        TextEdit billcode;
        internal XWSelectorEdit ptypeFullName;
        internal TextEdit serial;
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
            hdnBillType = GetControl<HiddenField>("hdnBillType");
            hdnBtypeLx = GetControl<HiddenField>("hdnBtypeLx");
            startDate = GetControl<DateEdit>("startDate");
            endDate = GetControl<DateEdit>("endDate");
            btnQuery = GetControl<Button>("btnQuery");
            stypeSel = GetControl<XWSelectorEdit>("stypeSel");
            Currency = GetControl<DropDownEdit>("Currency");
            DSelector = GetControl<XWSelectorEdit>("DSelector");
            BSelector = GetControl<XWSelectorEdit>("BSelector");
            ESelector = GetControl<XWSelectorEdit>("ESelector");
            Department = GetControl<XWSelectorEdit>("Department");
            billcode = GetControl<TextEdit>("billcode");
            ptypeFullName = GetControl<XWSelectorEdit>("ptypeFullName");
            serial = GetControl<TextEdit>("serial");
            grid = GetControl<XWGrid>("grid");
            // The confirm button has a generated layout name and lives only in this local.
            Button btnConfirm = GetControl<Button>("__button1");
            //下为自动生成
            SelectSaleBillAction act = (SelectSaleBillAction)Action;
            //注册事件
            Loaded += new EventHandler(act.GetData);
            btnQuery.Click += new EventHandler(act.doQuery);
            // Double-clicking a row confirms the same way the confirm button does.
            grid.RowDoubleClick += new EventHandler(act.doConfirm);
            btnConfirm.Click += new EventHandler(act.doConfirm);
        }
        #endregion
    }
}
