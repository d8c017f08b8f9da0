/*
 * Drives a paged report of buy orders that are not yet complete. Initialize copies page parameters
 * into the form's dates, branch label and column visibility. Grid handlers then open bills, rerun
 * the query, show stock distribution or turn selected orders into purchase receipt bills through
 * the service proxy. Editing runs through doEdit, which asks the service whether the order may be
 * edited and then calls ShowBill with page parameters that pick the read-only mode. doOrderToBill
 * checks every selected row before opening an input dialog whose Ok handler sends the joined order
 * ids to the service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Buy.Proxy;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.Buy
{
    public class BuyOrderNotCompleteQueryAction : ReportBasePager<BuyOrderNotCompleteQueryForm, BuyOrderNotCompleteQueryServiceProxy>
    {
        /// <summary>
        /// Set once in Initialize from the "xlkc" page parameter; it is true unless that parameter
        /// reads "False" or "0".
        /// </summary>
        bool showkc = false;

        public BuyOrderNotCompleteQueryAction(BuyOrderNotCompleteQueryForm form)
            : base(form)
        {
        }

        public BuyOrderNotCompleteQueryAction()
        {
        }

        protected override BuyOrderNotCompleteQueryForm CreateForm()
        {
            return GamlReader.LoadForm<BuyOrderNotCompleteQueryForm>("Buy/BuyOrderNotCompleteQuery.gaml");
        }

        public override void Initialize()
        {
            CsShowIndex = true;
            CsShowDetail = true;
            base.Initialize();
            // Each of these page parameters is read with ToString, so each must be present and
            // non-null when Initialize runs.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty sfullname falls back to the default label for all subordinate branches.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            // Any other value, such as "True" or "1", turns the stock quantity columns on.
            showkc = PageParams["xlkc"].ToString() == "False" || PageParams["xlkc"].ToString() == "0" ? false : true;
            Form.grid.Columns["vqty"].IsVisible = showkc;
            Form.grid.Columns["factqty"].IsVisible = showkc;

            // The branch field shows only when branch mode is on in SysData.
            Form.stype.IsVisible = SysData.IfSType;

            Form.orderToBillBtn.IsVisible = Limit.LIMIT_NOTCOMPLETE_BUY_ORDER_CREATE_BILL;

            //采购单价
            Form.grid.FindColumn("discountprice").IsVisible = false;
            // Both price columns start hidden. Gridtype 2 can reveal only discountprice, 3 only
            // taxprice and 4 both, each according to its server-context flag. Any other Gridtype
            // leaves both hidden.
            Form.grid.FindColumn("taxprice").IsVisible = false;
            if (UserConfig.Gridtype == 2)
            {
                Form.grid.FindColumn("discountprice").IsVisible = Convert.ToBoolean(ServerContext["discountpriceVisible"]);
            }
            if (UserConfig.Gridtype == 3)
            {
                Form.grid.FindColumn("taxprice").IsVisible = Convert.ToBoolean(ServerContext["taxpriceVisible"]);
            }
            if (UserConfig.Gridtype == 4)
            {
                Form.grid.FindColumn("discountprice").IsVisible = Convert.ToBoolean(ServerContext["discountpriceVisible"]);
                Form.grid.FindColumn("taxprice").IsVisible = Convert.ToBoolean(ServerContext["taxpriceVisible"]);
            }
        }

        /// <summary>
        /// Export and print availability come straight from the user's permission flags.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_NOTCOMPLETE_BUY_ORDER_QUERY_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        public void doShowBill(object sender, System.EventArgs e)
        {
            // Without the buy-order query permission this does nothing; otherwise it takes the
            // same path as doEdit.
            if (!Limit.LIMIT_BUYORDER_QUERY) return;
            doEdit(sender, e);
        }

        public void doQuery(object sender, System.EventArgs e)
        {
            // Opens the query input page modally with notre set to 1. Its Ok handler saves the
            // input and rebuilds the form at its current Url with that data.
            var action = ObjectFactory.Create<PageAction>(typeof(BuyOrderNotCompleteQueryInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {
                try
                {
                    // 保存数据
                    IHashObject ho = action.Form.SaveData();

                    // 刷新控件集
                    Form.Refresh(Form.Url, ho);
                }
                catch (System.Exception ex)
                {
                    // Any failure while saving or refreshing is shown as the full exception text
                    // rather than propagated.
                    MessageBox.Show(ex.ToString());
                }
            };
        }

        public void doEdit(object sender, System.EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            // A row with billtype 0 has no bill page to open, so it is ignored.
            if (row.GetValue<int>("billtype") == 0) return;

            // A result of 0 means the order opens with its draft editable. Results 1 and 2 are
            // checked against the sale and buy load-order modify permissions.
            int res = Service.IsOrderCanEdit(row.GetValue<string>("billnumberid"));
            if (res != 0)
            {
                // With the matching permission and isyapi 0 (a missing value counts as 0), only
                // the bill's grid is editable; otherwise the bill opens through ShowBillTraveler
                // in audit mode. For example, res 2 with the buy permission but isyapi 1 gives the
                // audit view.
                if ((Limit.LIMIT_SALELOADORDER_CANMODIFY && res == 1 && row.GetValue<int>("isyapi", 0) == 0) ||
                    (Limit.LIMIT_BUYLOADORDER_CANMODIFY && res == 2 && row.GetValue<int>("isyapi", 0) == 0)
                    )
                {
                    ShowBill(row, true);
                }
                else
                {
                    new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
                }
            }
            else
            {
                ShowBill(row, false);
            }
        }

        private void ShowBill(IHashObject row, bool justGridModify)
        {
            // The bill page URL is looked up by billtype, and a missing URL raises the error
            // message instead of opening a page.
            IHashObject ho = CommonUtils.doReturnVchUrl(Convert.ToInt32(row["billtype"]));
            UIUtils.CheckError(ho["url"] == null, "没有找到单据链接地址！");

            HashObject hoPageParams = new HashObject();
            hoPageParams.Add("BillnumberId", row["billnumberid"].ToString());
            // justGridModify picks which read-only flag is written as "0": OrderGridReadOnly for
            // grid-only editing, DraftReadOnly otherwise.
            if (justGridModify)
                hoPageParams["OrderGridReadOnly"] = "0";
            else
                hoPageParams["DraftReadOnly"] = "0";

            //已审核的单据，如果有执行，不允许再自由编辑
            if (row.GetValue<int>("ifaudit", 0) == 1 && hoPageParams.ContainsKey("OrderGridReadOnly"))
            {
                // An audited row loses the grid-edit flag, so that path opens with no flag set to
                // "0".
                hoPageParams.Remove("OrderGridReadOnly");
            }

            //没有采购订单的修改权限，采购申请单的修改也会受控
            if (!Limit.LIMIT_BUYORDER_EDIT)
            {
                // Applied last, so without the buy-order edit permission DraftReadOnly is forced
                // to "1" in both modes.
                hoPageParams["DraftReadOnly"] = "1";
            }

            Form form = PageManager.ShowPage(ho["url"].ToString(), hoPageParams);
            form.FormParams["ifClose"] = true;
        }

        /// <summary>
        /// 订单转采购入库单
        /// </summary>
        public void doOrderToBill(object sender, System.EventArgs e)
        {
            // The selection captured here is reused later by the Ok handler to build the order id
            // list.
            var list = Form.grid.SelectedItems;

            UIUtils.CheckError(list == null || list.Count == 0, "请选择采购订单");

            #region 判断所选单据是否已审核

            // Collects the codes of unaudited rows as a comma-terminated list. The Split check
            // keeps each code once, so two unaudited rows with code A give "A,".
            string uncheckedBillNO = string.Empty;
            foreach (IHashObject o in list) //循环选中的单据
            {
                // ifaudit is compared here as the string "0", while ShowBill reads it as an int.
                if (o.GetValue<string>("ifaudit") == "0")  //判断是否审核
                {
                    Boolean isCopy = false;  //判断当前单据编号是否已存在单据列表中
                    foreach (string b in uncheckedBillNO.Split(',')) //循环已存在的单据编号列表
                    {
                        if (b == o.GetValue<string>("billcode"))
                        {
                            isCopy = true;
                            break;
                        }
                    }
                    if (!isCopy)
                        uncheckedBillNO += o.GetValue<string>("billcode") + ",";
                }

                //判断主要字段数据是否完整
                UIUtils.CheckError(string.IsNullOrEmpty(o.GetValue<string>("reachdate")), string.Format("单据编号为[{0}]的单据到货日期信息不完整，不能生成采购入库单", o.GetValue<string>("billcode")));
                // Together with the reach-date check above, every row must have a unit, a handler
                // and a warehouse, whether or not it is audited; the first gap stops the
                // conversion with that row's code.
                UIUtils.CheckError(string.IsNullOrEmpty(o.GetValue<string>("btypeid")), string.Format("单据编号为[{0}]的单据往来单位信息不完整，不能生成采购入库单", o.GetValue<string>("billcode")));
                UIUtils.CheckError(string.IsNullOrEmpty(o.GetValue<string>("etypeid")), string.Format("单据编号为[{0}]的单据经手人信息不完整，不能生成采购入库单", o.GetValue<string>("billcode")));
                UIUtils.CheckError(string.IsNullOrEmpty(o.GetValue<string>("ktypeid")), string.Format("单据编号为[{0}]的单据仓库信息不完整，不能生成采购入库单", o.GetValue<string>("billcode")));

            }

            // This runs only after every row passes the field checks. Any unaudited row then
            // aborts the conversion with a message listing the codes.
            if (uncheckedBillNO != string.Empty)  //存在未审核单据
            {
                MessageBox.Show(string.Format("生成采购入库单失败！选择的单据编号为：\n{0}的单据不符合要求！", uncheckedBillNO));
                return;
            }
            #endregion

            // The receipt input page's saved data is sent with the order ids, each followed by a
            // comma, such as "a,b,".
            var action = ObjectFactory.Create<PageAction>(typeof(BuyOrderToBillInputAction));
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // 保存数据
                IHashObject ho = action.Form.SaveData();
                string orderids = string.Empty;
                foreach (IHashObject o in list)
                {
                    orderids += o.GetValue<string>("orderid") + ",";
                }
                if (orderids.Length == 0)
                    return;
                ho["orderid"] = orderids;
                // The callback receives the new bill numbers. An empty result is reported as an
                // already completed order and asks for a page refresh.
                Service.OrderToBill(ho, result =>
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        MessageBox.Show("存在已完成的单据，请刷新页面重试！");
                    }
                    else
                    {
                        MessageBox.Show("生成的采购入库单单据编号为：\n" + result);
                    }
                });
            };
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
        }

        public void doShowGoodsStock(object sender, System.EventArgs e)
        {
            IHashObject ho = Form.grid.SelectedRowData;
            UIUtils.CheckError(ho == null || ho.Count == 0, "请选择商品！");
            IHashObject row = new HashObject();
            // The branch id comes from the form in branch mode and from the user otherwise; an
            // empty id becomes "00000".
            row["stypeid"] = SysData.IfSType ? Form.stypeid.Value : UserInfo.StypeID;
            row["nostype"] = "0";
            if (row["stypeid"].ToString() == "")
                row["stypeid"] = "00000";
            row["sfullname"] = SysData.IfSType ? Form.stype.Text : UserInfo.SFullName;
            row["ptypeid"] = ho.GetValue<string>("ptypeid");
            row["pfullname"] = ho.GetValue<string>("ptypeid_fullname");
            // pusercode defaults to empty when the row lacks it.
            row["pusercode"] = ho.GetValue<string>("ptypeid_usercode", "");
            string url = "~/Common/StockDistribute.gaml";
            PageManager.ShowModal(url, row);
        }

        internal void doShowDraftData(object sender, System.EventArgs e)
        {
            // The button text also holds the toggle state. When it shows the "not counting drafts"
            // label, includedraft is 0 and the label switches to the counting version; otherwise
            // includedraft is 1 and it switches back. The pager then reloads with that flag.
            string txt = Form.btnDraftData.Text;

            IHashObject ho2 = new HashObject();
            ho2["includedraft"] = txt == "已到货数量不统计草稿单据" ? 0 : 1;
            Form.btnDraftData.Text = txt == "已到货数量不统计草稿单据" ? "已到货数量统计草稿单据" : "已到货数量不统计草稿单据";
            Form.grid.Pager.Refresh(ho2);
        }
    }
}
