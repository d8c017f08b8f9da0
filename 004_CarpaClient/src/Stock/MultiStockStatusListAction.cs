/*
 * Drives a paged multi-warehouse stock report grid and the pages opened from it. Initialize copies
 * the incoming warehouse ids into Form.strStockList and the warehouse name into Form.ktypename. It
 * also masks money columns and hides the batch button according to permissions and system
 * settings. Row handlers pass the selected row's typeid and that warehouse list to detail, line,
 * distribution and batch pages. The date and warehouse pickers change strStockList or startdate
 * and then call Pager.Refresh with a cloned parameter set, so the grid's live QueryParams are
 * never edited in place.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Gaml;

using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Sale;
using CarpaClient.Utils;

using CarpaServer.Stock.Proxy;
using SelneFen.Stock;

namespace CarpaClient.Stock
{
    public class MultiStockStatusListAction : ReportBasePager<MultiStockStatusListForm, MultiStockStatusListServiceProxy>
    {
        public MultiStockStatusListAction(MultiStockStatusListForm form)
            : base(form)
        {
        }

        public MultiStockStatusListAction()
        {
        }

        protected override MultiStockStatusListForm CreateForm()
        {
            return GamlReader.LoadForm<MultiStockStatusListForm>("Stock/MultiStockStatusList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // When the ktypeid page parameter is an empty string, the name is blanked as well, so
            // a stale ktypename cannot show without an id.
            Form.ktypename.Value = PageParams["ktypeid"].ToString() == "" ? "" : PageParams["ktypename"].ToString();
            //价格、总金额限制
            Form.grid.FindColumn("price").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ?"":"****";
            // ReplaceText is "****" when LIMIT_CHECKCOSTPRICE is false, which masks price and
            // total; it is empty when viewing cost price is allowed.
            Form.grid.FindColumn("total").ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            // The batch-detail button is shown only when SysData.Costing is nonzero.
            Form.pcMxBtn.IsVisible = SysData.Costing == 0 ? false : true;
            // strStockList may hold several comma-separated warehouse ids; doPcMx relies on the
            // comma to detect a multi-warehouse selection.
            Form.strStockList.Value = PageParams.GetValue<string>("ktypeid");
        }

        public override bool ExportLimit() { return Limit.LIMIT_MUTI_GOODS_SEAL_EXPORT; }

        public override bool PrintLimit() { return Limit.LIMIT_MUTI_GOODS_SEAL_PRINT; }

        public void doShowDetail(object sender, EventArgs e)
        {
            // Without the detail-query permission the click is silently ignored.
            if (!Limit.LIMIT_MUTI_GOODS_SEAL_DETAIL_QUERY)
                return;
            new DetailTraveler("typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(
                typeof(MultiStockStatusDetailAction)));
        }

        public void doShowLine(object sender, EventArgs e)
        {
            new LineTraveler("ptype", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(
                typeof(MultiStockStatusLineAction)));
        }

        public void doDistribute(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row)
                return;
            // A row with sonnum greater than zero needs confirmation first, and DoQuery then runs
            // only from the confirm callback; otherwise it runs at once.
            if (row.GetValue<int>("sonnum") > 0)
                MessageBoxConfirm.ConfirmOk("选择节点商品可能导致出现大数据量而造成查询时间很久，请确认后继续！",
                    () => { this.DoQuery(sender, row); });
            else
                this.DoQuery(sender, row);
        }

        private void DoQuery(object sender, IHashObject row)
        {
            // The parameters are cloned so that filling in startdate below does not change what
            // the grid pager sends on its next refresh.
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            string flag = "2"; //2：日期查询
            // An empty startdate means the grid shows current stock: flag becomes "3" and the date
            // is taken from the form; with a date present, flag stays "2".
            if (queryParams.GetValue<string>("startdate") == "")
            {
                flag = "3"; // 3：当前
                queryParams["startdate"] = Form.startdate.Value;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockDistributeAction));
            // 对仓库表来说，ktypeid为必填，为防止没有传入值，故加上此判断
            action.PageParams["ktypeid"] = (sender as Galbenia.Windows.Controls.MenuItem).Tag.ToString() == "1" 
                ? Form.strStockList.Value : "00000";//库存分布查询地区分布
            action.PageParams["typeid"] = row["typeid"].ToString();
            action.PageParams["startdate"] = queryParams["startdate"];
            action.PageParams["configid"] = ConfigId.MultiStockStatusList;
            action.PageParams["flag"] = flag;
            // If the page was opened without stypeid, the user's own StypeID is used; doPcMx and
            // doShowStockName use the same fallback.
            action.PageParams["stypeid"] = PageParams.ContainsKey("stypeid") ? PageParams["stypeid"] : UserInfo.StypeID;
            action.PageParams["isshowstop"] = 0;
            action.PageParams["showstockstop"] = PageParams.ContainsKey("showstockstop") ? PageParams["showstockstop"] : "0";
            action.PageParams["ptypecategoryid"] = PageParams["ptypecategoryid"];
            action.ExecuteModal();
        }

        //查看批次详情
        public void doPcMx(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (null == row)	
                return; 
            //商品是节点商品，查询批次详情提示
            if (row.GetValue<int>("sonnum") != 0)
            {
                // Any nonzero sonnum, including a negative one, is reported as a node item.
                UIUtils.CheckError(true, "查看批次详情只能选择具体商品！");//判断是否为节点商品
            }
            //选择的仓库为多个仓库
            if (Form.strStockList.Value.ToString().IndexOf(",") != -1)
            {
                // A comma in strStockList means more than one warehouse is selected, which batch
                // detail does not allow.
                UIUtils.CheckError(true, "只能选择某一个仓库查看批次详情！");//判断选择仓库的数量
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(MultiStockPcAction));
                IHashObject para = new HashObject();
                para["ptypeid"] = row["typeid"];//商品id
                para["ktypeid"] = Form.strStockList.Value;//查找所选仓库相关批次
                para["stypeid"] = PageParams.ContainsKey("stypeid") ? PageParams["stypeid"] : UserInfo.StypeID;

                action.PageParams["configid"] = ConfigId.MultiStockStatusList;
                action.PageParams = para;
                action.ExecuteModal();//在当前窗口进行操作
            }
        }

        //浮动窗口
        public void doShowHistory(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GetSingleDateAction));
            action.ExecuteModal();
            // The handler runs each time the date dialog raises Ok. It rebuilds the query from the
            // form's PageParams, not from the pager's current parameters.
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject pageParam = action.Form.SaveData();
                IHashObject para = this.Form.PageParams.Clone();
                // The hint shows the chosen date inside full-width parentheses, for example
                // "（2020-01-01）" if DateToStr formats the date that way.
                this.Form.strhint.Text = "（" + DateUtils.DateToStr(pageParam["startdate"]) + "）";
                this.Form.startdate.Value = DateUtils.DateToStr(pageParam["startdate"]);
                para["startdate"] = DateUtils.DateToStr(pageParam["startdate"]);
                // The item filter comes from the live pager and the warehouses from strStockList,
                // so the current drill-down and warehouse choice survive the date change.
                para["typeid"] = this.Form.grid.Pager.QueryParams["typeid"];
                para["ktypeid"] = this.Form.strStockList.Value;
                this.Form.grid.Pager.Refresh(para);
            };
        }

        //选择仓库查询
        public void doSelectStock(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SingleStockSelectorAction));
        
            // The selector receives mutistock "1"; its ktypeid result is a list in the same format
            // that strStockList holds.
            action.PageParams["mutistock"] = "1";
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject savepara = action.Form.SaveData();
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams["ktypeid"] = savepara["ktypeid"].ToString();
                queryParams["ktypename"] = savepara["ktypename"].ToString();

                // The hint keeps the chosen date if one was set earlier, and otherwise shows "当前"
                // (current).
                if (Form.startdate.Value.ToString() != "")
                    Form.strhint.Text = "（" + DateUtils.DateToStr(Form.startdate.Value) + "）";
                else
                    Form.strhint.Text = "（当前）";
                // strStockList is updated so that later distribution, batch and history actions
                // use the new warehouse selection.
                Form.strStockList.Value = savepara["ktypeid"];
                Form.ktypename.Value = queryParams["ktypename"].ToString();
                this.Form.grid.Pager.Refresh(queryParams);
            };


           
        }

        //过滤项目数据
        public void doQuery(object sender, EventArgs e)
        {
            // "typeid" and "00000" are passed to FilterReplace together with a new line page.
            new FilterTravelerToAnother("ptype").FilterReplace(Form.grid, "typeid", "00000", ObjectFactory.Create<PageAction>(
                typeof(MultiStockStatusLineAction)));
        }

        //自定义查询 
        public void doPtypeQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeSxFilterAction));
   
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject savepara = action.Form.SaveData();
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                // Each filter field defaults to an empty string, so a field the filter dialog left
                // out still overwrites the old value.
                queryParams["usercode"] = savepara.GetValue<string>("usercode","");
                queryParams["fullname"] = savepara.GetValue<string>("fullname", ""); ;
                queryParams["entrycode"] = savepara.GetValue<string>("entrycode", ""); ;
                queryParams["standard"] = savepara.GetValue<string>("standard", "");
                queryParams["type"] = savepara.GetValue<string>("type",""); ;
                queryParams["area"] = savepara.GetValue<string>("area", ""); ;

                // typeid is cleared so that the line page is not limited to the item currently
                // drilled into.
                queryParams["typeid"] = "";
                
                //to goods line
                PageAction ahead = ObjectFactory.Create<PageAction>(
                typeof(MultiStockStatusLineAction));
                // The results open in a new MDI page; this grid is not refreshed.
                queryParams.CopyTo(ahead.PageParams);
                ahead.ExecuteMDI();
            };


        }

        public void doShowStockName(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();
            pageParams["stocklist"] = Form.strStockList.Value.ToString();
            pageParams["stypeid"] = PageParams.ContainsKey("stypeid") ? PageParams["stypeid"] : UserInfo.StypeID;
            pageParams["showstockstop"] = PageParams.GetValue<int>("showstockstop",0);
            // The answer arrives in a callback. A non-empty result is shown as the warehouse hint,
            // and an empty one gets the no-permission-or-stopped message.
            this.Service.ShowCheckStock(pageParams, delegate(string result)
            {
                if (!string.IsNullOrEmpty(result))
                    UIUtils.CheckError(true, "【仓库提示】\n\n" + result);
                else
                    UIUtils.CheckError(true, "无该仓库分支机构权限或者仓库已停用");
            });
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        public void DoFormLoading(object sender, EventArgs e)
        {
            // When AllowXiWa is false, the typeid column is set to display these item fields.
            if (!Form.grid.AllowXiWa)
                (Form.grid.Columns["typeid"] as XWBaseInfoColumn).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
        }

        public void DoSelect(object sender, EventArgs e)
        {
            //联合查询进入“统仓统货库存查询”时需要检查是否可见查看價格信息藉以判断添加何种菜单项--自定义商品查询
            new CarpaClient.CreateMenu.LIMIT_MUTI_GOODS_SEAL() { _Form = Form }.ExecuteCreatPage();
        }
    }
}
