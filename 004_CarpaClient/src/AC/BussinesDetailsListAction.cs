/*
 * A business-details list grid. Initialize shows the "sfullname" column only when SysData.IfSType
 * is set and applies the print and export permissions. DoLoading sets the grid's ConfigID from the
 * "configid" page parameter. doShowBill opens the selected row's card in a
 * FixedassetscardHistoryAction MDI page. doSort offers two sort orders for the grid, and row hover
 * is handed to SetTipDetailTraveler.
 */
using System;
using System.Linq;
using CarpaServer.AC.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;

using CarpaClient.Report;
using CarpaClient.Account;

namespace CarpaClient.AC
{
    public class BussinesDetailsListAction : PageAction<BussinesDetailsListForm, BussinesDetailsListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            #region 按APP参数是否选择启用核算单位控制报表的显示与否
            // The column's visibility follows the system flag in both directions, so it is set
            // explicitly either way.
            if (SysData.IfSType)
            {
                Form.grid.FindColumn("sfullname").IsVisible = true;
            }
            else
            {
                Form.grid.FindColumn("sfullname").IsVisible = false;
            }
            #endregion


            //设置权限
            this.Form.BussinesDetailsList.AllowPrint = Limit.LIMIT_AC_ACCOUNTBAKABCEBUSINES_PRINT;
            // The list and the grid both take the same export permission, so export is allowed or
            // blocked in both places together.
            this.Form.BussinesDetailsList.AllowExport = Limit.LIMIT_AC_ACCOUNTBAKABCEBUSINES_EXPORT;
            this.Form.grid.AllowExport = Limit.LIMIT_AC_ACCOUNTBAKABCEBUSINES_EXPORT;
        }
        /// <summary>
        /// 连查事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            IHashObject ihash = Form.grid.SelectedRowData;
            // Nothing opens when no row is selected or the selected row is empty.
            if (ihash == null || ihash.Count <= 0)
                return;
            IHashObject pageParams = new HashObject();
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(FixedassetscardHistoryAction));

            // Only the selected row's stypeid and cardid carry over; the other filters are
            // blanked.
            pageParams["stypeid"] = ihash["stypeid"];
            pageParams["dtypeid"] = "";
            pageParams["startdate"] = "";
            pageParams["enddate"] = "";
            // This page's startdate and enddate are passed under opstartdate and openddate, while
            // the plain date filters stay empty.
            pageParams["opstartdate"] = PageParams["startdate"];
            pageParams["openddate"] = PageParams["enddate"];
            pageParams["cardids"] = ihash["cardid"];
            pageParams["categoryid"] = "";
            pageParams["businesstypeid"] = "";
            // The asset state filter is passed as the fixed list "3,4,5".
            pageParams["assetsstate"] = "3,4,5";
            pageParams["ids"] = "";

            pageAction.PageParams = pageParams;
            // The history page opens as a separate MDI page and this list stays open.
            pageAction.ExecuteMDI();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        /// <summary>
        /// 排序方案赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoLoading(object sender, EventArgs e)
        {
            // ConfigID falls back to 0 when "configid" is absent.
            Form.grid.ConfigID = PageParams.GetValue<int>("configid", 0);
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSort(object sender, EventArgs e)
        {
            // The labels, values, ascending keys and descending keys are parallel comma-separated
            // lists: the first label matches value 0 and the keys InAccountDate_a/_d, the second
            // matches value 1 and UserCode_a/_d; "1" is the value checked by default.
            string hzname = "按卡片入账日期排序,按卡片编号排序";
            string asc = "InAccountDate_a,UserCode_a,";
            string desc = "InAccountDate_d,UserCode_d,";
            string value = "0,1";
            string openHint = "选中即按升序排列（缺省）";
            string checkedvalue = "1";
            // The sort traveler receives "orderby" as the name of the field that carries the
            // chosen order.
            SortMoreNoRedReturnOneFieldTraveler sort = new SortMoreNoRedReturnOneFieldTraveler(hzname, asc, desc, value, openHint, checkedvalue, "orderby");
            sort.Sort(Form.grid);

        }


        public BussinesDetailsListAction() : base() { }

        public BussinesDetailsListAction(BussinesDetailsListForm form)
            : base(form)
        {
        }

        /// <summary>
        /// The form layout is loaded from the named gaml resource.
        /// </summary>
        protected override BussinesDetailsListForm CreateForm()
        {
            BussinesDetailsListForm form = GamlReader.LoadForm<BussinesDetailsListForm>("AC/BussinesDetailsList.gaml");
            return form;
        }
    }
}
