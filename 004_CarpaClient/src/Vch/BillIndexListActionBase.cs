// written: the list handlers of PosAllotApplyBillListAction (moved here unchanged, Form.grid read through Grid) shared with
// BillIndexAuditCxAction, its twin over BillIndexAuditCxForm; both proxies declare these calls alike (IBillIndexListService).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.Vch;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Test;
using Galbenia.Windows.Gaml;
using CarpaClient.AC;
using CarpaClient.Plug;
using Carpa.Net;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using CarpaClient.Stock;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    public abstract class BillIndexListActionBase<TForm, TService> : ReportBasePager<TForm, TService>
        where TForm : Form
        where TService : PageServiceProxy, IBillIndexListService, new()
    {
        protected BillIndexListActionBase(TForm form) : base(form) { }
        protected BillIndexListActionBase() { }

        /// <summary>the bill list of the form</summary>
        protected abstract XWGrid Grid { get; }
        /// <summary>the form's voucher type (hidden field)</summary>
        protected abstract HiddenField VoucherType { get; }
        /// <summary>the detail tab's bill view</summary>
        protected abstract Run BillRun { get; }

        /// <summary>
        /// Bill types that the full-modify path in doModifyPassBill accepts; any other type is
        /// rejected before any service call is made.
        /// </summary>
        static IList<int> ModifyBillTypes = new List<int> { 4, 6, 11, 34, 45, 57, 66, 400, 401, 201, 402, 403, 404, 405, 12, 46 };
        /// <summary>
        /// Checked rows keyed by billnumberid, so ticks survive paging and grid reloads; doChange
        /// adds on tick and removes on untick.
        /// </summary>
        protected IDictionary<string, bool> idc = new Dictionary<string, bool>();
        protected CarpaClient.Vch.ContinuousPrintUtils printUtils = null;
        /// <summary>
        /// Shown when continuous print meets mixed or unsupported bill types; continuousprint
        /// replaces it with a shorter list when produceName is "V1", and the replacement stays for
        /// the rest of this page's life.
        /// </summary>
        protected string PrintHint = "当前连续打印功能支持的单据类型包括：零售单、零售退货单、销售出库单、销售退货单、赠送单、采购入库单、采购退货单、获赠单、同价调拨单。且一次只能选择一种单据类型进行连续打印。\n 启用了组合品管理以后暂不支持零售单连续打印。\n请确认后重试！";
        /// <summary>
        /// Becomes true once the detail tab has been shown, so leaving the tab refreshes the grid
        /// only when the user has looked at a bill's detail.
        /// </summary>
        protected bool isSelectedTab = false;

        protected int rowIndex;

        public void doShowBill(object sender, EventArgs e)
        {
            // billstate defaults to "0", so a page without that parameter opens bills as audited
            // (read-only) bills.
            if (PageParams.GetValue<string>("billstate", "0") == "0")
            {
                ShowBillTraveler sb = new ShowBillTraveler(EShowBillModel.AuditBill);
                sb.ShowBill(Grid, 0);
            }
            else
            {
                ShowBillTraveler tra = new ShowBillTraveler(EShowBillModel.DraftBill);
                tra.EShowModal = EShowModal.Mdi;
                tra.ShowBill(Grid, 0);
            }
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        /// <summary>
        /// Keeps idc in step with the "chk" column. Ticking an id that is already in idc makes
        /// Dictionary.Add throw, so a second tick event for the same row must not arrive without an
        /// untick in between.
        /// </summary>
        public void doChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = (IHashObject)e.RowData;
            bool rb = data.GetValue<bool>("chk");
            string id = data.GetValue<string>("billnumberid");
            if (rb)
                idc.Add(id, rb);
            else
                idc.Remove(id);
            doBindHistoryData(sender, e);
        }
        /// <summary>
        /// Puts the ticks from idc back on the rows now loaded. The first loop also works out
        /// whether every enabled row is ticked, but it stops at the first unticked enabled row. The
        /// second loop reapplies ticks to all rows so none is missed after that early stop.
        /// </summary>
        public void doBindHistoryData(object sender, EventArgs e)
        {
            var list = Grid.DataSource;
            bool pd = true;
            int i = 0;
            IHashObject row;
            foreach (var data in list)
            {
                row = ((IHashObject)data);
                // Rows not in idc keep whatever "chk" value they already have; this loop never
                // clears a tick.
                if (idc.ContainsKey(row.GetValue<string>("billnumberid")))
                    row["chk"] = true;
                if (Grid.GetRowEnabled(i))
                {
                    if (!row.GetValue<bool>("chk"))
                    {
                        pd = false;
                        break;
                    }
                }
                i++;
            }
            foreach (var data in list)
            {
                row = ((IHashObject)data);
                if (idc.ContainsKey(row.GetValue<string>("billnumberid")))
                    row["chk"] = true;
            }
        }

        public void doDeleteBill(object sender, EventArgs e)
        {
            IHashObject row = Grid.SelectedRowData;
            if (row == null) return;
            // The first call goes out unconfirmed; if the server answers "confirm", the user's OK
            // resends the request with ifconfirm = true.
            row["ifconfirm"] = false;
            DeleteBill(row);
        }

        /// <summary>
        /// Recursive delete: each "confirm" reply shows its message and calls again, so a server
        /// that keeps asking keeps prompting, one round per confirmation.
        /// </summary>
        private void DeleteBill(IHashObject data)
        {
            Service.ShowWaiting(Form, "请稍候...");
            Service.DeleteBill(data, result =>
            {
                string type = result["type"].ToString();
                switch (type)
                {
                    case "ok":
                        new MessageBoxDelegate().doMessageBoxRefreshGrid("单据删除成功！", Grid);
                        break;
                    case "error":
                        UIUtils.CheckError(true, result["message"].ToString());
                        break;
                    case "confirm":
                        string msg = result["message"].ToString();
                        MessageBoxConfirm.ConfirmOk(msg, delegate
                        {
                            data["ifconfirm"] = true;
                            DeleteBill(data);
                        }); break;
                }
            });
        }

        /// <summary>
        /// Builds a list of "row N: bill code" entries for selected bills that have reached the
        /// print limit; it is reset at the start of each run.
        /// </summary>
        string printcountflow = "";

        /// <summary>
        /// Continuous print: needs 1 to 100 selected bills, all of one printable type. It checks
        /// the print-count limit unless the user is "00001" or the type's limit is zero or less.
        /// </summary>
        public void continuousprint(object sender, EventArgs e)
        {
            printUtils = new CarpaClient.Vch.ContinuousPrintUtils(Grid, "audit");
            UIUtils.CheckError(this.Grid.SelectedItems.Count <= 0, "请选择要连续打印的单据！");
            UIUtils.CheckError(this.Grid.SelectedItems.Count > 100, "连续打印一次最多打印100条记录！");
            printcountflow = "";
            string billnumberids = "";
            IHashObject dc;
            string billtype = "";

            foreach (var data in this.Grid.SelectedItems)
            {
                dc = (HashObject)data;
                // The first row fixes the bill type; each later row must match it, otherwise the
                // hint is shown and the run stops.
                if (billtype == "")
                    billtype = dc["billtype"].ToString();
                if (AppUtilsClient.produceName == "V1")
                    PrintHint = "当前连续打印功能支持的单据类型包括：零售单、零售退货单、销售出库单、销售退货单、采购入库单、采购退货单、同价调拨单。且一次只能选择一种单据类型进行连续打印。\n 启用了组合品管理以后暂不支持零售单连续打印。\n请确认后重试！";
                UIUtils.CheckError(billtype != dc["billtype"].ToString() || CarpaClient.Vch.ContinuousPrintUtils.IsCanNotPrint(dc["billtype"].ToString()), PrintHint);
                // Ids are joined with commas in selection order, e.g. "12,15,20", and that order
                // is passed to the print dialog.
                if (billnumberids == "")
                    billnumberids = dc["billnumberid"].ToString();
                else
                    billnumberids += "," + dc["billnumberid"].ToString();
            }

            int fullPrintCount = UserConfig.BillFullPrintCount(int.Parse(billtype));
            if (UserInfo.UserID == "00001" || fullPrintCount <= 0)
                printUtils.ShowModal(billtype, billnumberids);
            else
                Service.PrintCount(billnumberids, delegate(IList list)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
                        IHashObject item = (IHashObject)list[i];
                        // A bill is over the limit when its print count has reached the configured
                        // maximum and it has no extra prints granted (addprintcount < 1).
                        if (Convert.ToInt32(item["printcount"]) >= fullPrintCount
                            && Convert.ToInt32(item["addprintcount"]) < 1)
                        {
                            // Matches the server row back to the selected grid row to report its
                            // "sid" row number next to the bill code.
                            for (int x = 0; x < this.Grid.SelectedItems.Count; x++)
                            {
                                IHashObject dr = (IHashObject)Grid.SelectedItems[x];
                                if (dr["billnumberid"].ToString() == item["billnumberid"].ToString())
                                    printcountflow += string.Format("第{0}行：单据编号为{1};\t", dr["sid"].ToString(), item["billcode"].ToString());
                            }
                        }
                    }
                    if (printcountflow == "")
                        printUtils.ShowModal(billtype, billnumberids);
                    else
                    {
                        // With no full-print password set, bills over the limit cannot be printed
                        // at all. With a password, OpenMessage lets the user enter it to go ahead.
                        UIUtils.CheckError(string.IsNullOrEmpty(UserConfig.FullPrintPassword.Trim()), string.Format("您选择的单据包含有打印次数达到最大值的单据，分别为：\n{0}\n请去掉后重试！", printcountflow));
                        printUtils.OpenMessage(UserConfig.FullPrintPassword, string.Format("您选择的单据包含有打印次数达到最大值的单据，分别为：\n{0}\n请去掉后重试！", printcountflow), billtype, billnumberids);
                    }
                });
        }
        public void doCreateVoucher(object sender, EventArgs e)
        {
            // Summary voucher creation. It reads list[0] without a count check, so it throws when
            // nothing is selected before CreateVoucher can report the empty selection.
            IList list = this.Grid.SelectedItems;
            int billtype = Convert.ToInt32(((HashObject)list[0])["billtype"]);
            // Cost price adjustment bills (type 57) can only be summed into one voucher when they
            // all share the first row's adpricetype.
            if (billtype == 57)
            {
                int adpricetype = Convert.ToInt32(((HashObject)list[0])["adpricetype"]);
                foreach (IHashObject item in list)
                {
                    if (item.GetValue<int>("adpricetype", 0) != adpricetype)
                        UIUtils.CheckError(true, "请选择同一类型的成本调价单进行汇总生成凭证操作！");
                }
            }
            IHashObject atid = new HashObject();
            // createtype 0 means summary creation; doCreateVoucherOneByOne uses 1 for one voucher
            // per bill.
            atid["createtype"] = 0;
            // voucherdatetype 3 asks the user for the voucher date first; the date fields are
            // copied into the request before creating.
            if (SysData.voucherdatetype == 3)
            {
                var action = ObjectFactory.Create<VoucherDateInputAction>(typeof(VoucherDateInputAction));
                action.Form.Ok += (sender1, e1) =>
                {
                    action.saveData.CopyTo(atid);
                    CreateVoucher(atid);
                };
                action.ExecuteModal();
            }
            else
            {
                CreateVoucher(atid);
            }
        }

        /// <summary>
        /// Coupon mode (couponbill = true) takes its bills from the passed "data" list and forces
        /// vouchertype 1; otherwise it uses the grid selection and the form's voucher type.
        /// </summary>
        public void CreateVoucher(IHashObject atidObject)
        {
            IList list;
            if (!atidObject.GetValue<bool>("couponbill", false))
                list = this.Grid.SelectedItems;
            else
                list = atidObject.GetValue<IList>("data");
            UIUtils.CheckError((list.Count <= 0), "请选择要生成凭证的单据！");
            UIUtils.CheckError(list.Count > SysData.SelectedVoucherCount, "一次最多能生成" + SysData.SelectedVoucherCount + "张单据的凭证！");
            if (atidObject.GetValue<bool>("couponbill", false))
                atidObject["vouchertype"] = 1;
            else
                atidObject["vouchertype"] = VoucherType.Value;
            string billids = String.Empty;
            // Only the first bill's type is used for the whole batch.
            int billtype = Convert.ToInt32(((HashObject)list[0])["billtype"]);
            UIUtils.CheckError((425 == billtype), "优惠券调拨单不能生成凭证！");
            foreach (IHashObject dr in list)
            {
                // Type 414 bills without freight money and type 425 coupon transfers are left out.
                // If every bill is left out, billids ends up empty and the run stops.
                if ((dr.GetValue<int>("billtype", 0) == 414
                    && dr.GetValue<int>("isfreightmoney", 0) == 0) || (dr.GetValue<int>("billtype", 0) == 425))
                    continue;
                billids += "," + dr["billnumberid"].ToString();
            }
            // Each id was added with a leading comma, e.g. ",3,7" becomes "3,7" after the trim.
            billids = billids.Trim(new char[] { ',' }).TrimStart(new char[] { ',' });
            if (atidObject.GetValue<bool>("couponbill", false))
                UIUtils.CheckError(billids == "", "请选择能生成凭证的单据！");
            else
                UIUtils.CheckError(billids == "", "优惠券调拨单不能生成凭证！");
            // checkdeficit is 2 when red balances are checked and deficit vouchers are saved by
            // the given type setting, 1 when red balances are checked otherwise, and 0 when they
            // are not checked; only 1 triggers the deficit prompt after creation.
            atidObject["checkdeficit"] = ((SysData.FinanceIsRed == 1 && SysData.FinanceIsRedSaveType == 1)
                ? 2 : SysData.FinanceIsRed == 1 ? 1 : 0);
            CreateVoucher(atidObject, billids, billtype);
        }
        void CreateVoucher(IHashObject atidObject, string billids, int billtype)
        {
            // These hints are worked out before creation so they can be appended to the final
            // completion message.
            bool showCapitalBillHint = Service.CheckCapitalBill(billids);
            string showOnlyHasCostBillHint = "";
            // With independent outbound-cost transfer on and one-by-one creation, the user is
            // warned when some bills carry only cost entries.
            if (UserConfig.IndependentOutPrice && atidObject.GetValue<int>("createtype") == 1)
            {
                if (Service.CheckOnlyHasCostBill(billids))
                    showOnlyHasCostBillHint = "\n请对需要成本结转的单据生成凭证！";
            }
            if (SysData.template == 1)  //如果开启凭证模板类型
            {
                IHashObject obj = new HashObject();
                obj["billids"] = billids;
                obj["billindextype"] = 0;

                // Template check: "mgs" = "1" means every bill has a template. "-2" means a
                // template must be chosen per branch. Any other value is a message naming bills
                // without a template, and no vouchers are created.
                IList list = Service.AutoFinishTemplate(obj);

                IHashObject retObj = list[0] as IHashObject;

                if (retObj.GetValue<string>("mgs", "") == "1")
                {
                    CallServiceVoucherCreate(atidObject, billids, billtype, showCapitalBillHint, showOnlyHasCostBillHint);
                    return;
                }

                if (retObj.GetValue<string>("mgs", "") == "-2")
                {
                    Service.GetStypeID(billids, billtype, stypeList =>
                       {
                           GetSTypeTemplate(stypeList, billtype, billids, atidObject, showCapitalBillHint, showOnlyHasCostBillHint);
                       });
                    return;
                }
                string mgs = string.Empty;

                foreach (IHashObject item in list)
                {
                    mgs += item.GetValue<string>("mgs", "") + "\n";
                }
                MessageBox.Show(string.Format("检测到：\n{0} 没有相应的凭证模板，请为其添加模板！", mgs));
            }
            else
            {
                CallServiceVoucherCreate(atidObject, billids, billtype, showCapitalBillHint, showOnlyHasCostBillHint);
            }
        }

        private void CallServiceVoucherCreate(IHashObject atidObject, string billids,
            int billtype, bool showCapitalBillHint, string showOnlyHasCostBillHint)
        {
            // Batch creation can run long, so the service timeout is raised before the call.
            this.Service.Timeout = 999999;
            Service.BatchCreateVoucher(billids, billtype, atidObject, list =>
            {
                // vouchertype 1 opens the generated vouchers for review. The other type shows a
                // creation report, and may first ask about deficit vouchers.
                if (atidObject.GetValue<int>("vouchertype") == 1)
                {
                    if (((IList)list).Count != 0)
                    {
                        if (((IList)list).Count == 1)
                        {
                            IHashObject row = list[0] as HashObject;
                            // A single result with retflag -12 is an error whose text comes back
                            // in "szpid".
                            UIUtils.CheckError(row.GetValue<int>("retflag", 0) == -12, row.GetValue<string>("szpid", ""));
                        }
                        VoucherCreate.OpenVoucherPage(list, this.Grid, null, 1);
                        // The finish handler is attached only when none is registered. An earlier
                        // run's handler, and the hints it captured, may therefore be the one that
                        // fires.
                        if (!VoucherCreate.HasHandler())
                            VoucherCreate.AfterVoucherFinish += (sender, e) =>
                            {
                                if (showCapitalBillHint)
                                {
                                    new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证操作完成\n你选择的单据中存在资金调拨单\n请确认是否还需生成调入方凭证！", Grid);
                                }
                                else
                                {
                                    if (!atidObject.GetValue<bool>("couponbill", false))
                                        new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证操作完成" + showOnlyHasCostBillHint, Grid);
                                    else
                                        MessageBox.Show("生成凭证操作完成" + showOnlyHasCostBillHint);
                                }
                            };
                    }
                    else
                    {
                        if (showCapitalBillHint)
                        {
                            new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证操作完成\n你选择的单据中存在资金调拨单\n请确认是否还需生成调入方凭证！", Grid);
                        }
                        else
                        {
                            if (!atidObject.GetValue<bool>("couponbill", false))
                                new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证操作完成" + showOnlyHasCostBillHint, Grid);
                            else
                                MessageBox.Show("生成凭证操作完成" + showOnlyHasCostBillHint);
                        }
                    }
                }
                else
                {
                    bool haveDeficit = false;
                    string deficitvoucherid = string.Empty;
                    // Deficit vouchers are only collected when checkdeficit is 1. voucherid
                    // defaults to "0", so the id list can contain "0,". The list ends with a
                    // trailing comma.
                    if (atidObject.GetValue<int>("checkdeficit", 0) == 1)
                    {
                        foreach (IHashObject item in list)
                        {
                            if (item.GetValue<int>("returnvalue", 0) == -14)
                            {
                                haveDeficit = true;
                                deficitvoucherid += item.GetValue<string>("voucherid", "0") + ",";
                            }
                            else if (item.GetValue<int>("deficitvoucher", 0) == 1)
                                deficitvoucherid += item.GetValue<string>("voucherid", "0") + ",";
                        }
                    }
                    var action = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                    action.PageParams["list"] = list;
                    action.PageParams["createtype"] = atidObject["createtype"];
                    action.PageParams["title"] = "财务凭证生成报告";
                    action.Form.Closed += (sender1, e1) =>
                        {
                            if (showCapitalBillHint)
                                MessageBox.Show("你选择的单据中存在资金调拨单\n请确认是否还需生成调入方凭证！");
                            rowIndex = Grid.SelectedRowIndex;
                            if (!atidObject.GetValue<bool>("couponbill", false))
                                this.Grid.Pager.RefreshPage(() =>
                                    {
                                        this.Grid.SetSelectedRowIndex(rowIndex, false);
                                    });
                        };
                    if (haveDeficit)
                    {
                        MessageBox.Ask("存在导致科目赤字的凭证，是否保存这些凭证？", new string[] { "是", "否" }, true, caA =>
                        {
                            // Answer 1 ("否") or -1 (dialog closed) deletes the deficit vouchers
                            // and drops them from the report. Answer 0 keeps them. The report
                            // opens either way.
                            if (caA == 1 || caA == -1)
                            {
                                Service.doDeletedVoucher(deficitvoucherid);
                                IList retList = new List<HashObject>();
                                foreach (IHashObject item in list)
                                {
                                    if (item.GetValue<int>("deficitvoucher", 0) == 1)
                                        continue;
                                    retList.Add(item);
                                }
                                action.PageParams["list"] = retList;
                            }
                            action.ExecuteModal();
                        });
                    }
                    else
                        action.ExecuteModal();
                }
            });
        }

        /// <summary>
        /// Handles branch template choice. Only the first branch in stypeList is dealt with: its
        /// VerifyID is the branch id and num is how many templates it can choose from.
        /// </summary>
        private void GetSTypeTemplate(IList stypeList, int billtype, string billids, IHashObject atidObject,
            bool showCapitalBillHint, string showOnlyHasCostBillHint)
        {
            string stypeid = ((HashObject)stypeList[0])["VerifyID"].ToString();
            int num = (stypeList[0] as HashObject).GetValue<int>("num");
            // With several branches, Ok removes the handled branch from the list and prompts for
            // the next one; creation runs after the last.
            if (stypeList.Count > 1)
            {
                if (num > 0)
                {
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.AC.AuditingTemplateSelectBillAction));
                    action.PageParams["billids"] = billids;
                    action.PageParams["stypeid"] = stypeid;
                    action.ExecuteModal();
                    action.Form.Ok += (sender1, e1) =>
                    {
                        stypeList.RemoveAt(0);
                        // Setting the branch id key to -1 in the request marks that branch's
                        // template as chosen.
                        atidObject[stypeid] = -1;
                        GetSTypeTemplate(stypeList, billtype, billids, atidObject, showCapitalBillHint, showOnlyHasCostBillHint);
                    };
                }
                else
                {
                    string mgs = string.Empty;
                    // "isV3" must be present in ServerContext and be a bool, or the cast throws.
                    if ((bool)ServerContext["isV3"])
                    {
                        mgs = string.Format("无模板可选，生成操作中止！");
                    }
                    else
                    {
                        mgs = string.Format("分支机构【{0}】无模板可选，生成操作中止！", (stypeList[0] as HashObject).GetValue<string>("fullname"));
                    }
                    MessageBox.Show(mgs, () => { });
                }
            }
            else
            {
                if (num > 0)
                {
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.AC.AuditingTemplateSelectBillAction));
                    action.PageParams["billids"] = billids;
                    action.PageParams["stypeid"] = stypeid;
                    action.ExecuteModal();
                    action.Form.Ok += (sender1, e1) =>
                    {
                        atidObject[stypeid] = -1;
                        CallServiceVoucherCreate(atidObject, billids, billtype, showCapitalBillHint, showOnlyHasCostBillHint);
                    };
                }
                else
                {
                    string mgs = string.Empty;
                    if ((bool)ServerContext["isV3"])
                    {
                        mgs = string.Format("无模板可选，生成操作中止！");
                    }
                    else
                    {
                        mgs = string.Format("分支机构【{0}】无模板可选，生成操作中止！", (stypeList[0] as HashObject).GetValue<string>("fullname"));
                    }
                    MessageBox.Show(mgs, () => { });
                }
            }
        }

        public void doCreateVoucherOneByOne(object sender, EventArgs e)
        {
            IHashObject atid = new HashObject();
            atid["createtype"] = 1;
            if (SysData.voucherdatetype == 3)
            {
                var action = ObjectFactory.Create<VoucherDateInputAction>(typeof(VoucherDateInputAction));
                action.Form.Ok += (sender1, e1) =>
                {
                    action.saveData.CopyTo(atid);
                    CreateVoucher(atid);
                };
                action.ExecuteModal();
            }
            else
            {
                CreateVoucher(atid);
            }
        }

        /// <summary>
        /// Confirms capital transfers into accounts. Only selected rows that have an "ifconfirm" of
        /// 0 or less are sent. Rows without that field are skipped.
        /// </summary>
        public void doConfirmSave(object sender, EventArgs e)
        {
            string ids = string.Empty;
            IList list = this.Grid.SelectedItems;
            if (list == null || list.Count <= 0)
            {
                UIUtils.CheckAlert(true, "请选择单据！");
            }
            else
            {
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject item = list[i] as HashObject;
                    if (item.ContainsKey("ifconfirm") && item.GetValue<int>("ifconfirm") <= 0)
                    {
                        ids += item.GetValue<string>("billnumberid") + ",";
                    }
                }

                // CheckAlert returns true when its condition holds, so an empty id list shows the
                // alert and stops here.
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(ids.TrimEnd(new char[] { ',' })), "当前选择的单据已经入账，请重试！"))
                    return;

                IHashObject result = Service.ConfirmCapitalTransfer(ids.TrimEnd(new char[] { ',' }));
                if (result != null)
                {
                    UIUtils.CheckAlert(result.GetValue<string>("type").Equals("error"), result.GetValue<string>("message"));
                    if (UIUtils.CheckAlert(result.GetValue<string>("type").Equals("ok"), "确认入账成功！"))
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            IHashObject item = list[i] as HashObject;
                            int rowIndex = item.GetValue<int>("__rowIndex");
                            // ids.Contains is a plain substring test, so bill 12 also matches when
                            // "112," was sent. Matched rows are marked confirmed in place without
                            // a reload.
                            if (item.ContainsKey("billnumberid") && ids.Contains(item.GetValue<string>("billnumberid")))
                            {
                                item["ifconfirm"] = 1;
                                Grid.ModifyRowData(rowIndex, item, true);
                            }
                        }
                    }
                }
            }
        }

        internal void onSelected(object sender, EventArgs e)
        {
            IHashObject rowData;
            // The detail tab is chosen by its caption text, so renaming the tab in the layout
            // breaks this.
            if ((sender as PageControl).SelectedTab.Caption == "单据详情")
            {
                rowData = Grid.SelectedRowData;
                setRun(rowData);
                this.isSelectedTab = true;
            }
            else
            {
                rowIndex = Grid.SelectedRowIndex;
                if (this.isSelectedTab)
                {
                    this.Grid.Pager.RefreshPage(() =>
                    {
                        this.Grid.SetSelectedRowIndex(rowIndex, false);
                    });
                }
            }
        }
        protected void setRun(IHashObject row)
        {
            IHashObject data = row;
            if (data == null) return;
            //权限判断
            UIUtils.CheckError(!AppUtils.GetLoadBillLimit(data.GetValue<int>("billtype")), "你没有此单据的调阅权限！");
            IHashObject formUrl = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            UIUtils.CheckError(formUrl["url"] == null, "没有找到单据链接地址！");
            IHashObject pms = new HashObject();
            pms.Add("BillnumberId", data["billnumberid"]);
            pms.Add("showsourcebill", "1");
            pms.Add("ischeck", "1");
            pms.Add("ifauditbill", "1");
            pms.Add("ifyearbill", data.GetValue<string>("ifyearbill", "0"));
            // Opening-balance bills get "isini" so the detail view also shows their opening
            // outbound data.
            if (data.GetValue<string>("ifyearbill") == "期初单据") //如果是期初单据，则加一个参数"isini",查询界面会根据它来输出期初已出库信息
                pms.Add("isini", "1");
            if (data.GetValue<int>("billtype") == 192)
                pms.Add("IsReadOnly", 1);
            // Type 311 replaces the whole parameter set with just the bill id and the check flag,
            // so only similarmodel is added after this.
            if (data.GetValue<int>("billtype", 0) == 311)
            {
                pms = new HashObject();
                pms.Add("billnumberid", data["billnumberid"]);
                pms.Add("ischeck", "1");
            }
            pms.Add("similarmodel", 1);
            BillRun.Refresh(formUrl["url"].ToString(), pms);
        }
        internal void doBatchOpForm(object sender, EventArgs e)
        {
            IList list = this.Grid.SelectedItems;

            string ids = string.Empty;
            foreach (IHashObject data in list) ids += "," + data["billnumberid"].ToString();

            ids = ids.Trim(new char[] { ',' });
            if (ids == "")
            {
                MessageBox.Show("请选择单据！");
                return;
            }

            // The server removes red-word bills from the list; an empty result means every
            // selected bill was red-word.
            string tmpids = Service.DoRemoveRedBillExits(ids);
            if (tmpids == "")
            {
                MessageBox.Show("所选的单据中没有正常单据，不能进行生成凭证的操作！\n  注意：红冲单据无法生成凭证，如果所选单据中含有红冲单据，将会被排除掉。");
                return;
            }
            int billtype = Convert.ToInt32(((HashObject)list[0])["billtype"]);
            int type = Convert.ToInt32(this.VoucherType.Value);
            IHashObject billObject = new HashObject();
            // BillCount is the full selection count, including any red-word bills that were
            // removed from billids.
            billObject["BillCount"] = ((ICollection)((DataGrid)this.Grid).SelectedItems).Count;
            billObject["billids"] = tmpids;
            billObject["billtype"] = billtype;
            billObject["type"] = type;
            billObject["checkdeficit"] = ((SysData.FinanceIsRed == 1 && SysData.FinanceIsRedSaveType == 1)
                ? 2 : SysData.FinanceIsRed == 1 ? 1 : 0);
            batchOpearteForm(billObject, type);
        }

        protected void batchOpearteForm(IHashObject pageParams, int type)
        {
            batchOpearteFormAction a = ObjFty.NewT<batchOpearteFormAction>();
            a.PageParams = pageParams;
            a.PageParams["title"] = "批量生成凭证";
            a.Form.ShowCloseButton = false;
            // Runs when the batch dialog reports completion. Type 1 shows a message and refreshes.
            // Other types refresh and reselect the row that was selected.
            a.test += (sender2, e2) =>
                {
                    if (type == 1)
                    {
                        new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证操作完成", Grid);
                    }
                    else
                    {
                        rowIndex = Grid.SelectedRowIndex;
                        this.Grid.Pager.RefreshPage(() =>
                            {
                                this.Grid.SetSelectedRowIndex(rowIndex, false);
                            });
                    }

                };
            a.ExecuteModal();
        }
        internal void doModifyPassBill(object sender, EventArgs e)
        {
            IHashObject row = Grid.SelectedRowData;
            if (row == null) return;
            // Full modification of a posted bill. Every check throws through CheckError, so the
            // bill opens in draft mode only when all of them pass.
            RFGrid tempGrid = new RFGrid();
            UIUtils.CheckError(!(row.GetValue<int>("postbilltype") == 0), "您所需修改的单据是POS小票上传的单据，不允许修改！");
            UIUtils.CheckError(!ModifyBillTypes.Contains(row.GetValue<int>("billtype")), "该类型的单据不能修改！");
            UIUtils.CheckError(!Limit.LIMIT_BILL_ALLOWEDITOVERALLBILL, "没有全面修改单据权限！");
            UIUtils.CheckError(!(row.GetValue<int>("redword") == 0), "红冲单据不能修改！");
            // Types 11, 45 and 36 are checked against online orders first; that call is expected
            // to raise its own error when the bill is blocked.
            if (row.GetValue<int>("billtype", 0) == 11 || row.GetValue<int>("billtype", 0) == 45 || row.GetValue<int>("billtype", 0) == 36)
                Service.CheckWdOrder(row.GetValue<string>("billnumberid", string.Empty), 1);

            bool bl = false;
            // Types whose bills can be referenced by shelving or picking bills; some numbers
            // repeat, which does not change Contains.
            System.Collections.Generic.IList<int> ls = new List<int>() { 215, 45, 160, 142, 46, 34, 161, 126, 144, 17, 21, 188, 
                201, 16, 400, 403, 11, 160, 139, 140, 12, 6, 161, 146, 17, 21, 187, 202, 16, 183, 401, 402 };
            if (ls.Contains(row.GetValue<int>("billtype")))
            {
                bl = Service.CheckBillIsBeCalled(row.GetValue<int>("billtype"), row.GetValue<string>("billnumberid"));
            }
            if (bl)
            {
                UIUtils.CheckError(true, "该单据被上架或拣货单引用不能修改！");
            }

            UIUtils.CheckError(Service.CheckBillIsCouponUsed(row.GetValue<int>("billtype"), row.GetValue<string>("billnumberid")), "您所需修改的单据，使用了优惠券，不能全面单据修改，请确认后再试！");
            // Serial-number check: -11 means used by later bills, -13 means adjusted, -14 means
            // used by another branch.
            int retType = Service.CheckAduditingBillSerial(row.GetValue<int>("billtype").ToString(), row.GetValue<string>("billnumberid"));
            UIUtils.CheckError(retType == -11, "此张单据中涉及的序列号涉及到后续单据，不允许修改！");
            UIUtils.CheckError(retType == -13, "此张单据中涉及的序列号做过序列号调整单，不允许修改！");
            UIUtils.CheckError(retType == -14, "此张单据中涉及的序列号被其他分支机构使用过，不允许修改！");
            // The page's branch id is stamped onto the row before the server checks it and before
            // the bill form opens.
            row["stypeid"] = PageParams.GetValue<string>("stypeid");
            Service.ValidModifyBill(row);
            row["isallchange"] = true;
            row["ModifyAuditBill"] = 1;
            ShowBillTraveler tra = new ShowBillTraveler(EShowBillModel.DraftBill);
            tra.EShowModal = EShowModal.Mdi;
            tra.ShowBill(row, row.GetValue<int>("billtype"));

        }
        internal void OnCostCompute(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_INPUT_COSTPRICE, "您没有允许录入成本权限！");
            UIUtils.CheckError(!Limit.LIMIT_COSTCALCULATION, "您没有成本计算权限！");
            UIUtils.CheckError(!(SysData.Costing == 0), "成本计算仅支持移动加权平均法！");
            CostComputeAction action = ObjFty.NewT<CostComputeAction>();
            action.ExecuteModal();
        }
        internal void doTransferCost(object sender, EventArgs e)
        {
            if (!UserConfig.IndependentOutPrice)
            {
                MessageBox.Show("因未启用【独立结转出库成本】系统配置，故无需此处结转成本！");
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(TransferCostInputAction));
            action.ExecuteModal();
        }

        /// <summary>
        /// Red-word reversal of a posted bill, after checks for bill type, online orders, receipt,
        /// finance audit, an earlier reversal, vouchers and settlement.
        /// </summary>
        public void doRedWord(object sender, EventArgs e)
        {
            rowIndex = Grid.SelectedRowIndex;
            IHashObject data = ((DataGrid)Grid).SelectedRowData;
            if (data == null) return;
            UIUtils.CheckError(data.GetValue<int>("billtype", 0) == 427, "积分转储值单不允许红冲，请确认后再试！");
            if (data.GetValue<int>("billtype", 0) == 11 || data.GetValue<int>("billtype", 0) == 45 || data.GetValue<int>("billtype", 0) == 36)
                Service.CheckWdOrder(data.GetValue<string>("billnumberid", string.Empty), 0);
            UIUtils.CheckError(data["billtype"].ToString() == "11" && !Service.CanBeRedWord(data["billnumberid"].ToString()), @"由当前单据客户已进行收货，不能红冲，
            请做退货处理订单生成的销售出库单不能复制！");
            CheckTip(data, "红字反冲");
            // redword 1 or 2 means already reversed or a reversal bill itself.
            UIUtils.CheckError(data["redword"].ToString() == "1" || data["redword"].ToString() == "2", "单据已经红冲，不允许再次操作！");
            UIUtils.CheckError(Service.HasCreateVoucher(Convert.ToInt32(data["billnumberid"])), "当前单据已进行财务核算，不能进行红冲，请联系财务人员进行凭证删除");
            // Types 305 and 205 skip the settlement check even when settled bills are barred from
            // reversal.
            UIUtils.CheckError(UserConfig.JSCannotBeRedWord && data["billtype"].ToString() != "305" && data["billtype"].ToString() != "205" && !Service.JSCanBeRedWord(data["billnumberid"].ToString(), data["billtype"].ToString()), string.Format("当前单据编号【{0}】已被结算，请取消结算后再执行红冲！", data["billcode"]));
            data["billname"] = data["billname"];
            // Fills the field names the reversal dialog reads; totalqty is the absolute quantity,
            // so a negative qty of -5 shows as 5.
            data["ntotal"] = data["atotal"];
            data["totalqty"] = Math.Abs(data.GetValue<decimal>("qty", 0));
            data["etype_fullname"] = data["etypeid_fullname"];
            data["checkename"] = data.GetValue<string>("checkename", "");
            //执行红冲
            CarpaClient.Vch.BillIndexAuditRedWordAction action = new CarpaClient.Vch.BillIndexAuditRedWordAction();
            action.PageParams = data;
            action.ExecuteModal();
            IHashObject qp = ((DataGrid)Grid).Pager.QueryParams.Clone();
            // While only red-word bills are listed, the reversed row is just removed. In the
            // normal list the page reloads and reselects the old index when it still exists.
            if (Convert.ToInt32(qp["redword"]) == 1)
            {
                action.Form.Ok += (sender1, e1) =>
                {
                    ((DataGrid)Grid).DeleteSelectedRow();
                };
            }
            else
            {
                action.Form.Ok += (sender1, e1) =>
                {
                    ((DataGrid)Grid).Pager.RefreshPage(() =>
                    {
                        if (((DataGrid)Grid).RecordCount != 0 && ((DataGrid)Grid).RecordCount > rowIndex)
                        {
                            ((DataGrid)Grid).SetSelectedRowIndex(rowIndex, false);
                        }
                    });
                };
            }
            // The data source is set on Loaded, so the dialog's own loading does not overwrite
            // these values.
            action.Form.Loaded += (sender1, e1) =>
               {
                   action.Form.DataSource = data;
               }; ;

        }
        private void CheckTip(IHashObject rowData, string format)
        {
            UIUtils.CheckError(rowData.GetValue<string>("cwcheck", "否") == "是", "当前单据已被财务审核，不允许进行" + format + "，请确认！");
        }

        /// <summary>
        /// By default one store column is shown. Transfer-like types, when exactly one type is
        /// requested, show separate out- and in-store columns instead. Those two columns cannot be
        /// sorted.
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            Grid.Columns["ktypeid"].IsVisible = true;
            Grid.Columns["ktypeid1"].IsVisible = false;
            Grid.Columns["ktypeid2"].IsVisible = false;

            // The IndexOf check excludes lists such as "17,21", so the two-column layout is used
            // only for one type.
            if (this.PageParams["billtype"].ToString().IndexOf(',') == -1
                && AppUtilsClient.ListContains("17,21,160,161,16,166,172,173,174,175,187,188", this.PageParams["billtype"].ToString()))
            {
                Grid.Columns["ktypeid"].IsVisible = false;
                Grid.Columns["ktypeid1"].IsVisible = true;
                Grid.Columns["ktypeid2"].IsVisible = true;
                Grid.Columns["ktypeid1"].AllowSort = false;
                Grid.Columns["ktypeid2"].AllowSort = false;
            }
        }

        internal void onFormLoaded(object sender, EventArgs e)
        {

        }

        public void doModiAuditBill(object sender, EventArgs e)
        {
            IHashObject row = Grid.SelectedRowData;
            if (row == null) return;

            // Looks up the bill's edit page by type; a null url means the type has no page and the
            // user gets an error instead of a blank dialog.
            IHashObject fm = CommonUtils.doReturnVchUrl(row.GetValue<int>("billtype"));
            UIUtils.CheckError(fm["url"] == null, "没有找到单据链接地址！");
            IHashObject pms = new HashObject();
            pms.Add("BillnumberId", row["billnumberid"]);
            PageManager.ShowModal(fm["url"].ToString(), pms, Convert.ToDouble(fm["width"]), Convert.ToDouble(fm["height"]));
        }
        public void doEditBill(object sender, EventArgs e)
        {
            IHashObject row = Grid.SelectedRowData;
            if (row == null) return;
            // Bills already audited by finance may not be edited; a missing "cwcheck" counts as
            // "否" (not audited).
            UIUtils.CheckError(row.GetValue<string>("cwcheck", "否") == "是", "当前单据已被财务审核，不允许进行修改，请确认！");

            // The server decides whether this posted bill may still be modified; a result of 1
            // means it may not, and the edit page is opened only otherwise.
            Service.IsCanModifyAuditBill(row, res =>
                {
                    UIUtils.CheckError(res == 1, "该单无法修改！");
                    doShowBillNew(row);
                });

        }
        public void doShowBillNew(IHashObject row)
        {
            // The row position is saved so the same row can be selected again after the page
            // refresh when the edit form closes.
            rowIndex = Grid.SelectedRowIndex;
            IHashObject formUrl = CommonUtils.doReturnVchUrl(Convert.ToInt32(row["billtype"]));
            UIUtils.CheckError(formUrl["url"] == null, "没有找到单据链接地址！");
            IHashObject pms = new HashObject();
            pms.Add("BillnumberId", row["billnumberid"].ToString());
            pms.Add("ModifyAuditBill", 1);
            Form form = PageManager.ShowPage(formUrl["url"].ToString(), pms);
            // ifClose asks the opened bill form to close itself after saving, which in turn fires
            // the Closed handler below.
            form.FormParams["ifClose"] = true;
            form.Closed += (sender1, e1) =>
            {
                this.Grid.Pager.RefreshPage(() =>
                {
                    this.Grid.SetSelectedRowIndex(rowIndex, false);
                });
            };
        }
    }
}
