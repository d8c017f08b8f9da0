/*
 * Shows purchase request bill details for price comparison and for generating purchase orders.
 * Initialize copies the query dates and branch name from the page parameters and shows branch
 * fields only when branches are enabled. It also shows the four action buttons only with the
 * request-bill action permission, and masks six money columns with "****" without cost-price
 * permission. Each button works on the grid's selected rows: it checks the selection, joins the
 * row ids into a comma-separated list, calls the service, and refreshes the grid through a message
 * box in the success callback. CheckState and CheckStopBuy must pass before clearing or producing
 * orders.
 */
using System;
using System.Windows;
using System.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Framework;
using Carpa.Silverlight;
using CarpaClient.Plug;
using CarpaServer.Buy.Proxy;
using Carpa.Collections;
using CarpaClient.Report;
using Carpa.Silverlight.Framework;
using ObjectFactory = CarpaClient.Plug.ObjectFactory;

namespace CarpaClient.Buy
{
    public class BuyRequestProduceBillAction : ReportBasePager<BuyRequestProduceBillForm, BuyRequestProduceBillServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty sfullname means no single branch was chosen, so the label falls back to
            // "所辖分支机构" (branches under management).
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            Form.btnauto.IsVisible = Limit.LIMIT_BUYREQUESTBILL_REQUESTBILL_ACTION;
            Form.btnclear.IsVisible = Limit.LIMIT_BUYREQUESTBILL_REQUESTBILL_ACTION;
            Form.btnmanul.IsVisible = Limit.LIMIT_BUYREQUESTBILL_REQUESTBILL_ACTION;
            Form.btnproduce.IsVisible = Limit.LIMIT_BUYREQUESTBILL_REQUESTBILL_ACTION;
            // Without the cost-price permission, each of these six price and total columns gets
            // "****" as its ReplaceText.
            Form.grid.Columns["saleprice"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
            Form.grid.Columns["saletotal"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
            Form.grid.Columns["discountprice"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
            Form.grid.Columns["total"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
            Form.grid.Columns["taxprice"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
            Form.grid.Columns["taxtotal"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
        }
        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override Boolean ExportLimit()
        {
            return Limit.LIMIT_BUYREQUESTBILL_REQUESTBILL_REPORT;
        }
        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public override Boolean PrintLimit()
        {
            return Limit.LIMIT_BUYREQUESTBILL_REQUESTBILL_PRINT;
        }
        /// <summary>
        /// 刷新采购界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            // Passes notre = 1 to the input action. In the query input action, that same flag
            // makes doConfirm call only DoOk instead of opening a report.
            IHashObject data = new HashObject { { "notre", 1 } };
            var action = ObjectFactory.Create<PageAction>(typeof(BuyRequestProduceBillInputAction));
            action.PageParams = data;
            action.ExecuteModal();
            // On Ok, the conditions the user entered replace the header dates and branch label.
            // The same conditions are then passed to GridPagerRefresh to reload the grid.
            action.Form.Ok += (sender1, e1) =>
            {
                var data2 = action.Form.SaveData();
                Form.startdate.Text = data2["startdate"].ToString();
                Form.enddate.Text = data2["enddate"].ToString();
                // Unlike Initialize, this path reads sfullname with GetValue and treats null or
                // empty alike as the all-branches case.
                if (string.IsNullOrEmpty(data2.GetValue<string>("sfullname")))
                {
                    Form.stype.Text = "所辖分支机构";
                }
                else
                {
                    Form.stype.Text = data2["sfullname"].ToString();
                }

                GridPagerRefresh.doGridPagerRefresh(data2, null, null, Form.grid);
            };
        }
        /// <summary>
        /// 勾选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            if ((Boolean)e.Value == true)
            {
                var datagrid = this.Form.grid;
                var billNumberIdLists = datagrid.SequenceSelectedItems;
            }
        }
        /// <summary>
        /// 自动比价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoAutoCompare(object sender, EventArgs e)
        {
            var billNumberIdLists = Form.grid.SelectedItems;
            // An empty selection is reported through CheckError with a prompt to select details.
            UIUtils.CheckError(billNumberIdLists.Count <= 0, "请选择要比价的单据明细！");
            string detailidlist = "";
            // The first id goes in without a comma and each later one is prefixed with one. For
            // example, rows with ids 5, 8 and 9 give "5,8,9".
            for (int i = 0; i < billNumberIdLists.Count; i++)
            {
                if (detailidlist == "")
                {
                    detailidlist = ((IHashObject)billNumberIdLists[i])["id"].ToString();
                }
                else
                {
                    detailidlist += "," + ((IHashObject)billNumberIdLists[i])["id"].ToString();
                }
            }
            // The service is called with the id list; on success the callback shows the success
            // message and refreshes the grid.
            Service.AutoCompare(detailidlist, () => { new MessageBoxDelegate().doMessageBoxRefreshGrid("比价成功！", Form.grid); });
        }
        /// <summary>
        /// 手工比价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoManualCompare(object sender, EventArgs e)
        {
            var billNumberIdLists = Form.grid.SelectedItems;
            UIUtils.CheckError(billNumberIdLists.Count <= 0, "请选择要比价的单据明细！");
            string detailidlist = "";
            string strptypeid = "";
            string strstypeid = "";
            string itemid = string.Empty;
            string iscombined = string.Empty;
            // The first row's ptypeid, stypeid, itemid and iscombined become the reference values.
            // Every row must then match the first three. iscombined is taken only from the first
            // row and is not compared.
            for (int i = 0; i < billNumberIdLists.Count; i++)
            {
                var item = (IHashObject)billNumberIdLists[i];
                strptypeid = strptypeid == "" ? item["ptypeid"].ToString() : strptypeid;
                strstypeid = strstypeid == "" ? item["stypeid"].ToString() : strstypeid;
                itemid = itemid == "" ? item["itemid"].ToString() : itemid;
                iscombined = iscombined == "" ? item["iscombined"].ToString() : iscombined;
                // The message mentions branches only when branch mode is on, but the stypeid
                // comparison runs in both modes.
                string errormessage = SysData.IfSType ? "只有相同分支机构下的同一商品同一个自由项才能一起手工比价！请确认后重试！" : "只有相同商品才能一起手工比价！请确认后重试！";
                UIUtils.CheckError(strptypeid != item["ptypeid"].ToString() || strstypeid != item["stypeid"].ToString() || itemid != item["itemid"].ToString(), errormessage);
                if (detailidlist == "")
                {
                    detailidlist = item["id"].ToString();
                }
                else
                {
                    detailidlist += "," + item["id"].ToString();
                }
            }
            var action = ObjectFactory.Create<PageAction>(typeof(BuyRequestManulCompareAction));

            // The first selected row object itself serves as the page parameters. The keys below
            // are set on that object: btypeid is emptied, and itemid, iscombined and the joined id
            // list are added.
            action.PageParams = (IHashObject)billNumberIdLists[0];
            action.PageParams["btypeid"] = "";
            action.PageParams["itemid"] = itemid;
            action.PageParams["iscombined"] = iscombined;
            action.PageParams["billidlist"] = detailidlist;
            action.ExecuteModal();
            // The grid and the dialog action go to doClosedRefreshPage so the list can be reloaded
            // after the manual comparison dialog.
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
        }
        /// <summary>
        /// 清空比价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoClear(object sender, EventArgs e)
        {
            var billNumberIdLists = Form.grid.SelectedItems;
            UIUtils.CheckError(billNumberIdLists.Count <= 0, "请选择要清空的单据明细！");
            // State 3 selects the clearing check, under which every selected row must be in the
            // "比价" (compared) state.
            if (!CheckState(billNumberIdLists, 3))
                return;
            string detailidlist = "";
            for (int i = 0; i < billNumberIdLists.Count; i++)
            {
                if (detailidlist == "")
                {
                    detailidlist = ((IHashObject)billNumberIdLists[i])["id"].ToString();
                }
                else
                {
                    detailidlist += "," + ((IHashObject)billNumberIdLists[i])["id"].ToString();
                }
            }
            Service.ClearRequestBill(detailidlist, () => { new MessageBoxDelegate().doMessageBoxRefreshGrid("清空比价信息成功！", Form.grid); });
        }
        /// <summary>
        /// 生成订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoProduce(object sender, EventArgs e)
        {
            var strBillNumberIdLists = Form.grid.SelectedItems;
            UIUtils.CheckError(strBillNumberIdLists.Count <= 0, "请选择要生成采购的单据明细！");
            // State 2 requires every row to be compared and to share department, staff, supplier
            // and branch with the first row. CheckStopBuy then asks the service about the
            // products.
            if (!CheckState(strBillNumberIdLists, 2))
                return;
            if (!CheckStopBuy(strBillNumberIdLists))
                return;
            var action = ObjectFactory.Create<PageAction>(typeof(BuyRequestSeachAction));
            // Only the first row's branch is passed on; the check in CheckState has already
            // required all rows to share that stypeid.
            action.PageParams["stypeid"] = ((IHashObject)strBillNumberIdLists[0])["stypeid"];
            action.ExecuteModal();
            action.Form.Ok += (a, b) =>
            {
                var data = action.Form.SaveData();
                ((IHashObject)strBillNumberIdLists[0]).CopyTo(data);
                string detailidlist = "";
                for (int i = 0; i < strBillNumberIdLists.Count; i++)
                {
                    if (detailidlist == "")
                    {
                        detailidlist = ((IHashObject)strBillNumberIdLists[i])["id"].ToString();
                    }
                    else
                    {
                        detailidlist += "," + ((IHashObject)strBillNumberIdLists[i])["id"].ToString();
                    }
                }
                // The success callback receives the generated bill number text and shows it in the
                // message before refreshing the grid.
                Service.ProduceOrderBill(data, detailidlist, (billnumberidlist) => { new MessageBoxDelegate().doMessageBoxRefreshGrid(string.Format("订单生成成功！单据编号为：{0}", billnumberidlist), this.Form.grid); });
            };
        }
        /// <summary>
        /// Joins the ptypeid of every selected row into a comma-separated list, keeping duplicates
        /// when several rows hold the same product. The service's answer is returned unchanged, and
        /// a false result makes DoProduce stop before opening its dialog.
        /// </summary>
        private Boolean CheckStopBuy(IList strBillNumberIdLists)
        {
            string strptypeidlist = "";
            for (int i = 0; i < strBillNumberIdLists.Count; i++)
            {
                if (strptypeidlist == "")
                    strptypeidlist = ((IHashObject)strBillNumberIdLists[i])["ptypeid"].ToString();
                else
                    strptypeidlist += "," + ((IHashObject)strBillNumberIdLists[i])["ptypeid"].ToString();
            }
            var ifstopbuy = Service.PtypeIsStopBuy(strptypeidlist);
            return ifstopbuy;
        }

        /// <summary>
        /// For state 2, each row must be in the "比价" state and match the first row's etypeid,
        /// stypeid, btypeid2 and dtypeid. For state 3, only the state is checked, and any other
        /// value checks nothing. Rows fail only through CheckError; once the loop finishes, true is
        /// returned.
        /// </summary>
        private static Boolean CheckState(IList strBillNumberIdLists, int state)
        {
            // The message lists the branch among the required matches only in branch mode, though
            // stypeid is compared in both modes.
            string errormessage = SysData.IfSType ? "只有请购部门，采购人员，供货商，分支机构一致的明细才能一起生成采购订单！" : "只有请购部门，采购人员，供货商一致的明细才能一起生成采购订单！";
            var firstbillnumberid = (IHashObject)strBillNumberIdLists[0];
            for (int i = 0; i < strBillNumberIdLists.Count; i++)
            {
                IHashObject data = new HashObject();
                data = (IHashObject)strBillNumberIdLists[i];
                if (state == 2)
                {
                    UIUtils.CheckError(data["state"].ToString() != "比价", "只有比价状态的明细才能生成采购订单！");
                    UIUtils.CheckError(data["etypeid"].ToString() != firstbillnumberid["etypeid"].ToString() || data["stypeid"].ToString() != firstbillnumberid["stypeid"].ToString() || data["btypeid2"].ToString() != firstbillnumberid["btypeid2"].ToString() || data["dtypeid"].ToString() != firstbillnumberid["dtypeid"].ToString(), errormessage);
                }
                else if (state == 3)
                    UIUtils.CheckError(data["state"].ToString() != "比价", "不是比价状态的明细不需要进行清空操作！");
            }
            return true;
        }

        /// <summary>
        /// 初始化Action
        /// </summary>
        /// <param name="form"></param>
        public BuyRequestProduceBillAction(BuyRequestProduceBillForm form)
            : base(form)
        {
        }
        public BuyRequestProduceBillAction()
        {
        }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
        protected override BuyRequestProduceBillForm CreateForm()
        {
            // Loads the layout from this gaml path; renaming or moving the file breaks form
            // creation.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BuyRequestProduceBillForm>("Buy/BuyRequestProduceBill.gaml");
        }
    }
}
