/*
 * Runs the in/out/stock summary list. A footer total row is shown according to showsumInfo, and
 * export and print depend on the WX_JXC permissions. The detail action opens the selected row's
 * detail, with the layout chosen by its sonnum. Query filters by goods into the line view. Config
 * opens a settings dialog whose Ok resets the goods filter and redraws the page. Refresh reopens
 * the input page with notre=1, and its Ok handler updates the header labels, merges the
 * parameters, and then either switches to the line report or refreshes this grid.
 */
using System;
using System.Windows;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Repair.Proxy;
using CarpaClient;
using Galbenia.Windows.Common;
using Carpa.Collections;
using SelneFen.Repair;

namespace CarpaClient.Repair
{
    /// <summary>
    /// 进销存明细账表Action
    /// </summary>
    public class InOutStockTotalListAction : ReportBasePager<InOutStockTotalListForm, InOutStockTotalListServiceProxy>
    {
        #region Action 生命周期

        public override void Initialize()
        {
            base.Initialize();
            // The footer state follows the showsumInfo value the form starts with.
            DisplayGridShowFoot();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_WX_JXC_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_WX_JXC_QUERY_PRINT;
        }
        #endregion

        #region 鼠标移动效果

        public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        #endregion
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            // No selected row or a sonnum of 0 gives configid 0, while sonnum 5 gives 1; it is
            // written into the pager's query parameters before the detail page is opened.
            Form.grid.Pager.QueryParams["configid"] = rowData == null ? 0 : (rowData.GetValue<int>("sonnum", 0) == 0 ? 0 : 1);
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetailNoDateRange(Form.grid, ObjectFactory.Create<PageAction>(typeof(InOutStockTotalDetailAction), new object[0]));
        }

        public void doQuery(object sender, EventArgs e)
        {
            // "00000" is passed to FilterReplace as the ptypeid value, unchanged.
            new FilterTravelerToAnother("ptype").FilterReplace(Form.grid, "ptypeid", "00000", ObjectFactory.Create<PageAction>(typeof(InOutStockTotalLineAction), new object[0]));
        }

        #region 查询条件的设置界面 查询执行

        public void doConfig(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(InOutStockTotalConfigAction), new object[0]);
            action.PageParams["nFlag"] = "P";
            action.ExecuteModal();
            // This handler runs whenever the config form raises Ok.
            action.Form.Ok += (sender1, e1) =>
            {
                Form.PageParams["ptypeid"] = "";
                // The goods filter is cleared, and the typeid column is visible only while Refresh
                // runs; it is hidden again afterwards.
                Form.grid.Columns["typeid"].IsVisible = true;
                Form.Refresh();
                // showsumkey from the config page decides the footer, so DisplayGridShowFoot must
                // run after this assignment.
                Form.showsumInfo.Value = action.Form.PageParams["showsumkey"];
                //改变Grid显示合计行
                DisplayGridShowFoot();
                Form.grid.Columns["typeid"].IsVisible = false;
            };
        }

        private void DisplayGridShowFoot()
        {
            // Only the string "1" turns the footer on; any other value, including "0" or an empty
            // string, hides it.
            if (Form.showsumInfo.Value.ToString() == "1")
            {
                //显示合计行
                Form.grid.ShowFooter = true;
                Form.grid.SummaryText = "合计";
            }
            else
                Form.grid.ShowFooter = false;
        }

        #endregion

        /// <summary>
        /// 查询输入条件界面
        /// </summary>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject pageparams;
            pageparams = new HashObject();
            // notre=1 is passed to the input page, and this action then reads the outcome from
            // that form's Ok event.
            pageparams["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(InOutStockTotalInputAction), new object[0]);
            action.PageParams = pageparams;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject queryParams = action.Form.SaveData();
                Form.startdate.Text = queryParams["startdate"].ToString();
                Form.enddate.Text = queryParams["enddate"].ToString();
                // Empty names fall back to default labels: all warehouses here, inventory goods
                // for the product, and all handlers for the employee.
                if (string.IsNullOrEmpty(queryParams.GetValue<string>("kfullname")))
                {
                    Form.kfullname.Text = "全部仓库";
                }
                else
                {
                    Form.kfullname.Text = queryParams["kfullname"].ToString();
                }
                if (string.IsNullOrEmpty(queryParams.GetValue<string>("pfullname")))
                {
                    Form.selectPtype.Text = "库存商品";
                }
                else
                {
                    Form.selectPtype.Text = queryParams["pfullname"].ToString();
                }
                if (string.IsNullOrEmpty(queryParams.GetValue<string>("efullname")))
                {
                    Form.efullname.Text = "全部经手人";
                }
                else
                {
                    Form.efullname.Text = queryParams["efullname"].ToString();
                }
                // ptypeid is set explicitly first, then every input value is copied into
                // PageParams, replacing matching keys.
                PageParams["ptypeid"] = queryParams.GetValue<string>("ptypeid");
                queryParams.CopyTo(PageParams);

                // Copying back makes queryParams carry every page parameter, including ones the
                // input form does not have.
                PageParams.CopyTo(queryParams);
                // When jt is true, the line report opens with the merged parameters and replaces
                // this form; otherwise this grid is refreshed in place.
                if (queryParams.GetValue<bool>("jt"))
                {
                    new ActionFormEvent()
                    .doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(InOutStockTotalLineAction), new object[0]), queryParams, Form);
                }
                else
                    GridPagerRefresh.doGridPagerRefresh(queryParams, "startdate,enddate,stypeid,ptypeid,ktypeid,etypeid,nflag,usercode,fullname,entrycode",
                           "startdate,enddate,stypeid,szPtypeId,szKtypeId,szEtypeId,szPTypeKind,UserCode,FullName,szPEntryCode", Form.grid);
            };
        }

          #region 构造函数及 相关方法
        public InOutStockTotalListAction(InOutStockTotalListForm form)
            : base(form)
        {
        }

        public InOutStockTotalListAction()
            : base()
        {
        }

        protected override InOutStockTotalListForm CreateForm()
        {
            return GamlReader.LoadForm<InOutStockTotalListForm>("Repair/InOutStockTotalList.gaml");
        }
        #endregion
    }
}
