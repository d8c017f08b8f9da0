/*
 * Drives a paged report of how goods are spread over storage locations. It gates export and print
 * on permission flags, opens the editing page and per-row detail pages, and reruns the query when
 * the unit selector changes. It also keeps a second pager in step with the grid's summary, reading
 * the form's grid, unit selector and customer pager.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using SelneFen.Stock;

namespace CarpaClient.Stock
{
    public class CargoDistributeinputListAction : ReportBasePager<CargoDistributeinputListForm, CargoDistributeinputListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 事件

        public override bool ExportLimit()
        {
            return Limit.LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_DEPOSITORY_DISTRIBUTING_SEARCH_PRINT;
        }

        //货位分布编辑
        public void DoSelect(object sender, EventArgs e)
        {
            IHashObject arg = new HashObject();
            // The edit page is created through ObjectFactory and shown modally, with a parameter
            // bag that holds only notre set to 1.
            arg["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CargoDistributeinputAction));
            action.PageParams = arg;
            action.ExecuteModal();
        }

       // 每一行的明细
        public void doShowLine(object sender, EventArgs e)
        {
            new LineTwoTraveler("ptype", "ptypeid", "typeId", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(CargoDistributeinputLineAction)));
        }

        //全部报表打印在执行前进行提示
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // A hidden button means the full print was not offered, so nothing happens; otherwise
            // the button's own action runs only after the user confirms the large-data warning.
            if (!button.IsVisible)
            {
                return;
            }
            string message = "您选择了打印所有商品的货位分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？";
            MessageBoxConfirm.ConfirmOk(message, () =>
            {
                ((button.Action) as IAction).Execute();
            });
        }

        public void doQuery(object sender, EventArgs e)
        {
            new FilterTravelerToAnother("ptype").FilterReplace(Form.grid, "ptypeid", "00000", ObjectFactory.Create<PageAction>(typeof(CargoDistributeinputLineAction)));
        }

        //下拉菜单单位选择事件
        public void doonchange(object sender, EventArgs e)
        {
            IHashObject query = Form.SaveData();
            // The current form values become the query, and the chosen unit is added as
            // unitconvert, so the refresh reruns the same search with the new unit setting.
            query["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(query);
        }

        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "intBpageNo", Form.grid);
        }

        public void doSummaryLoaded(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, Form.pgCustomer);
        }
        #endregion

        #region  多属性控制显示

        protected override void SetContrlVisbileBySystem()
        {
            // The base visibility rules run first; after that, the totalnqty and ufullname columns
            // are hidden when isShowMulUnit is false.
            base.SetContrlVisbileBySystem();
            if (!isShowMulUnit)
            {
                Form.grid.FindColumn("totalnqty").IsVisible = false;
                Form.grid.FindColumn("ufullname").IsVisible = false;
            }
        }
        #endregion

        public CargoDistributeinputListAction(CargoDistributeinputListForm form)
            : base(form)
        {
        }
        public CargoDistributeinputListAction() { }
        protected override CargoDistributeinputListForm CreateForm()
        {
            return GamlReader.LoadForm<CargoDistributeinputListForm>("Stock/CargoDistributeinputList.gaml");
        }

    }
}
