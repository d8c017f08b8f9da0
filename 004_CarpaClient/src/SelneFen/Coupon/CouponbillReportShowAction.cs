/*
 * Runs a paged grid report of coupon bills and the actions on it: filtering, checking rows,
 * red-word reversal, voucher creation, deletion, editing and batch posting. Initialize sets button
 * visibility from permission flags and system settings. ControlIsVisible then enables or disables
 * buttons from the query parameters, both at start-up and after each query from doInput. doChange
 * records checked bills in two dictionaries keyed by bill id. doBindHistoryData reads them to
 * re-mark rows, and DeleteBill clears them. Most actions that change data end by refreshing the
 * grid's pager so rows match the server.
 */
using CarpaClient.AC;
using CarpaClient.Vch;
using CarpaClient;
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Proxy;
using Carpa.Net;
using SelneFen.Vch;
using CarpaServer.Vch.Proxy;
using Galbenia;
using Galbenia.Windows.Common;
using SelneFen.AC;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Coupon;

namespace SelneFen.Coupon
{
    public class CouponbillReportShowAction : ReportBasePager<CouponbillReportShowForm, CouponbillReportShowServiceProxy>
    {
        /// <summary>
        /// Bill ids the user has checked; an entry is only added when the row's chk value is true,
        /// so every stored value is true.
        /// </summary>
        Dictionary<string, bool> idc = new Dictionary<string, bool>();//需要选中的ID
        /// <summary>
        /// Bill type per checked bill id, kept in step with idc: both are added to, removed from
        /// and cleared together.
        /// </summary>
        Dictionary<string, int> billtypes = new Dictionary<string, int>();

        public CouponbillReportShowAction(CouponbillReportShowForm form)
            : base(form)
        {
        }

        public CouponbillReportShowAction()
        {
        }

        /// <summary>
        /// Builds the form from its GAML layout file rather than constructing controls in code.
        /// </summary>
        protected override CouponbillReportShowForm CreateForm()
        {
            return GamlReader.LoadForm<CouponbillReportShowForm>("Coupon/CouponbillReportShow.gaml");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // The base initialization runs first so Form and its controls exist before their
            // visibility is set below.
            base.Initialize();
            // Red-word is shown if either permission flag is set; voucher buttons depend only on
            // the system setting, and the stypename column only on SysData.IfSType.
            Form.btnRedWord.IsVisible = CarpaClient.Limit.LIMIT_REDWORD || CarpaClient.Limit.LIMIT_REDOTHER_BILL;//优惠券单据红冲权限
            Form.btnCreateVoucher.IsVisible = SysData.isuseacsystem;
            Form.btnCreateVoucherOneByOne.IsVisible = SysData.isuseacsystem;
            Form.grid.FindColumn("stypename").IsVisible = SysData.IfSType;
            // Applies the state-based enabling rules to the page's opening parameters, the same
            // rules doInput applies after every later query.
            ControlIsVisible(PageParams);
        }

        /// <summary>
        /// Every rule starts from all six buttons enabled, so a value left over from an earlier
        /// query cannot carry over. The billstate and BillType values then switch buttons off.
        /// </summary>
        void ControlIsVisible(IHashObject data)
        {
            Form.btnCreateVoucher.IsEnabled = true;
            Form.btnCreateVoucherOneByOne.IsEnabled = true;
            Form.btnRedWord.IsEnabled = true;
            Form.btnPass.IsEnabled = true;
            Form.btnDelete.IsEnabled = true;
            Form.btnModify.IsEnabled = true;

            // A missing billstate defaults to "0", so without a state filter the voucher and
            // red-word buttons are disabled. Any value other than "0" or "1" leaves all six
            // buttons enabled.
            if (data.GetValue<string>("billstate", "0") == "0")//未过账
            {
                Form.btnCreateVoucher.IsEnabled = false;
                Form.btnCreateVoucherOneByOne.IsEnabled = false;
                Form.btnRedWord.IsEnabled = false;
            }
            else if (data.GetValue<string>("billstate", "0") == "1")//已过账
            {
                Form.btnPass.IsEnabled = false;
                Form.btnDelete.IsEnabled = false;
                Form.btnModify.IsEnabled = false;
            }
            // Commas are trimmed at both ends before counting. For example, ",423,425," becomes
            // "423,425" and splits into 2 parts, which disables combined voucher creation. An
            // empty value splits into 1 part and leaves it enabled.
            string billtypeids = data.GetValue<string>("BillType", "").TrimStart(',').TrimEnd(',');
            if (billtypeids.Split(',').Length > 1)
            {
                Form.btnCreateVoucher.IsEnabled = false;
            }
        }
        #region 权限
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_COUPON_BILL_PRINT;
        }

        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_COUPON_BILL_EXPORT;
        }

        #endregion

        /// <summary>
        /// 查询
        /// </summary>
        public void doInput(object sender, EventArgs e)
        {
            // Opens the filter dialog with OpenType "1". The query itself runs only in the Ok
            // handler below, which reads the dialog's controls.
            PageAction<CouponbillReportForm> action = ObjectFactory.Create<CouponbillReportAction>(typeof(CouponbillReportAction));
            action.PageParams["OpenType"] = "1";
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {

                // The four check boxes each append ",code". If rk and db are checked, the string
                // is ",423,425", and Substring(1) turns it into "423,425". With none checked it
                // stays empty, meaning no bill-type restriction is sent.
                IHashObject returnvalue = action.Form.SaveData(false, true);
                string billtypeids = string.Empty;
                if (action.Form.rk.IsChecked == true)
                {
                    billtypeids += ",423";
                }
                if (action.Form.ck.IsChecked == true)
                {
                    billtypeids += ",424";
                }
                if (action.Form.db.IsChecked == true)
                {
                    billtypeids += ",425";
                }
                if (action.Form.yh.IsChecked == true)
                {
                    billtypeids += ",426";
                }
                billtypeids = string.IsNullOrEmpty(billtypeids) ? "" : billtypeids.Substring(1, billtypeids.Length - 1);
                // Dates are taken as the text of the date controls, not as date values.
                returnvalue["BeginDate"] = action.Form.startdate.Text;
                returnvalue["EndDate"] = action.Form.enddate.Text;
                returnvalue["BillType"] = billtypeids.Trim(',');
                // Copies the lowercase keys returned by SaveData under the mixed-case names the
                // query uses. The lowercase keys are kept as well.
                returnvalue["dealBTypeId"] = returnvalue["dealbtypeid"];
                returnvalue["KTypeId"] = returnvalue["ktypeid"];
                returnvalue["ETypeId"] = returnvalue["etypeid"];
                returnvalue["STypeId"] = returnvalue["stypeid"];
                // Reloads the pager with the new parameters, then re-evaluates button enabling
                // against those same parameters.
                Form.grid.Pager.Refresh(returnvalue);
                ControlIsVisible(returnvalue);
            };
        }
        /// <summary>
        /// 红冲
        /// </summary>
        public void DoRedWord(object sender, EventArgs e)
        {
           // 取得选中的数据
            IHashObject data = Form.grid.SelectedRowData;
            // Red-word works on the single focused row; checked rows are not used here.
            if (data == null) return;

            // Each CheckError gets a condition that is true for the blocked case, paired with the
            // message for that case. Blocked cases are an unposted draft, a bill already
            // red-worded (redword 1 or 2), a POS-uploaded bill without POS permission, and a bill
            // with a voucher. A settled bill is blocked too, when settled bills must not be
            // red-worded.
            UIUtils.CheckError(data["draft"].ToString() == "1" && data["ifcheck"].ToString() == "f", "草稿单据，不允许红冲！");
            UIUtils.CheckError(data["redword"].ToString() == "1" || data["redword"].ToString() == "2", "单据已经红冲，不允许再次操作！");
            UIUtils.CheckError(data["posid"].ToString() != "0" && !CarpaClient.Limit.LIMIT_POS_ALLOTMODIFY_UPBILL, "没有修改POS端上传单据权限，不允许红冲！");
            UIUtils.CheckError(Service.HasCreateVoucher(data.GetValue<string>("billnumberid"), data.GetValue<int>("billtype")), "当前单据已进行财务核算，不能进行红冲，请联系财务人员进行凭证删除");
            UIUtils.CheckError(UserConfig.JSCannotBeRedWord && !Service.JSCanBeRedWord(data["billnumberid"].ToString(), data.GetValue<string>("billtype")), string.Format("当前单据编号【{0}】已被结算，请取消结算后再执行红冲！", data["billcode"]));

            // The server returns 0 when reversal is allowed. Codes 1 to 7 each pick one message
            // describing which later coupon state or referencing bill prevents the reversal.
            int i = Service.BillCanBeRedWord(data.GetValue<string>("billnumberid"), data.GetValue<int>("billtype"));//判断当前单据能不能红冲
            if (i != 0)
            {
                UIUtils.CheckError(i == 1, "您当前红冲的优惠券入库单对应的优惠券编码已经有“【已出库/已消费/消费退货/报损】”状态了，不能再红冲优惠券入库单！ ");
                UIUtils.CheckError(i == 2, "您当前红冲的优惠券出库单对应的优惠券编码已经有“【已消费/消费退货】”状态了，不能再红冲优惠券出库单！");
                UIUtils.CheckError(i == 3, "您当前红冲的优惠券调拨单对应的优惠券编码已经有不在当前仓库的，不能再红冲优惠券调拨单！");
                UIUtils.CheckError(i == 4, "您当前红冲的优惠券调拨单对应的优惠券编码已经有“【已出库/已消费/消费退货/报损】”状态了，不能再红冲优惠券调拨单！ ");
                UIUtils.CheckError(i == 5, "您当前红冲的优惠券退货单对应的优惠券编码已经有“【已出库/已消费/消费退货/报损】”状态了，不能再红冲优惠券退货单！ ");
                UIUtils.CheckError(i == 6, "您当前红冲的优惠券出库单已经被优惠券退货单调用，不能再红冲优惠券出库单！ ");
                UIUtils.CheckError(i == 7, "对应单据里的券有后续单据引用，不允许红冲此单据！");
            }
            // Copies row values under the key names this row is passed on with, both as PageParams
            // and later as the dialog's DataSource.
            data["billname"] = data["billtypename"];
            data["etype_fullname"] = data["etypename"];
            data["btype_fullname"] = data["btypefullname"];
            data["ntotal"] = data["totalmoney"];
            data["checkename"] = data["postname"];
            PageAction<BillIndexAuditRedWordForm> action = new BillIndexAuditRedWordAction() { PageParams = data };
            action.ExecuteModal();
            // After a confirmed red-word, only the current page is refreshed, keeping the user's
            // position.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                Form.grid.Pager.RefreshPage();
            };
            // The row data is bound once the red-word form has loaded, so its controls exist when
            // the DataSource is set.
            action.Form.Loaded += delegate(object sender1, EventArgs e1)
            {
                action.Form.DataSource = data;
            };
        }
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // A new traveler is created for every rendered row, and the row styling is delegated
            // to it.
            ShowRowRenderingTraveler traveler = new ShowRowRenderingTraveler();
            traveler.ShowRowRendering(sender, e);
        }
        /// <summary>
        /// 主表选择改行事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoSelectionChanged(object sender, EventArgs e)
        { }
        /// <summary>
        /// 选择按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChange(object sender, ColumnChangeEventArgs e)
        {
            // Rows without data, or with an empty data object, are ignored before any selection
            // state changes.
            IHashObject selectedData = (IHashObject)e.RowData;//当前选择的
            if (selectedData == null) return;
            if (selectedData.Count == 0) return;
            bool ischk = selectedData.GetValue<bool>("chk");
            string billid = selectedData.GetValue<string>("billnumberid");
            // A bill id must not already be present when the row is checked, because
            // Dictionary.Add throws on a duplicate key. Dictionary.Remove on an absent id does
            // nothing.
            if (ischk)
            {
                idc.Add(billid, ischk);
                billtypes.Add(billid, selectedData.GetValue<int>("billtype"));
            }
            else
            {
                idc.Remove(billid);
                billtypes.Remove(billid);
            }
            // After the selection dictionaries change, the chk marks on the grid's rows are
            // re-applied from idc.
            doBindHistoryData(sender, e);
        }
        /// <summary>
        /// 选中的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBindHistoryData(object sender, EventArgs e)
        {
            //设置选中的数据
            IList dataSource = Form.grid.DataSource;

            // The first pass marks rows whose id is in idc and walks until the first enabled row
            // that is still unchecked. index tracks the row position that GetRowEnabled needs.
            bool isselected = true;
            int index = 0;
            foreach (IHashObject item in dataSource)
            {
                if (idc.ContainsKey(item.GetValue<string>("billnumberid")))
                    item["chk"] = true;
                if (Form.grid.GetRowEnabled(index))
                {
                    if (!item.GetValue<bool>("chk"))
                    {
                        isselected = false;
                        break;
                    }
                }
                index++;
            }
            // The second pass visits every row, so rows after the point where the first pass
            // stopped also get chk set if their id is in idc.
            foreach (IHashObject item in dataSource)
            {
                if (idc.ContainsKey(item.GetValue<string>("billnumberid")))
                    item["chk"] = true;
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelAll(object sender, EventArgs e)
        {
            ((DataGrid)Form.grid).SelectAll();
        }

        /// <summary>
        /// 生成凭证（已过账才可生成）
        /// </summary>
        public void doCreateVoucher(object sender, EventArgs e)
        {
            // At least one selected row is required for combined voucher creation.
            UIUtils.CheckError(Form.grid.SelectedItems.Count <= 0, "请选择单据！");

            IHashObject atidObject = new HashObject();

            // createtype 0 marks combined creation, and the selected rows are passed as the data
            // to build vouchers from.
            atidObject["couponbill"] = true;
            atidObject["createtype"] = 0;
            atidObject["data"] = Form.grid.SelectedItems;

            // When voucherdatetype is 3, a date dialog is shown first. Its saved values are merged
            // into the parameters, and vouchers are created only when the user confirms. For other
            // values, creation starts at once.
            if (SysData.voucherdatetype == 3)
            {
                PageAction<SelneFen.Vch.VoucherDateInputForm> action = ObjectFactory.Create<CarpaClient.Vch.VoucherDateInputAction>(typeof(CarpaClient.Vch.VoucherDateInputAction));
                action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    //日期参数
                    ((VoucherDateInputAction)action).saveData.CopyTo(atidObject);

                    ObjFty.NewT<BillIndexAuditCxAction>().CreateVoucher(atidObject);
                };
                action.ExecuteModal();
            }
            else
            {
                ObjFty.NewT<BillIndexAuditCxAction>().CreateVoucher(atidObject);
            }
        }

        /// <summary>
        /// 逐张单据生成凭证（已过账才可生成）
        /// </summary>
        public void doCreateVoucherOneByOne(object sender, EventArgs e)
        {
            // Same as doCreateVoucher, but with createtype 1 and vouchertype 1 for one voucher per
            // bill, and with no check that rows are selected.
            IHashObject atidObject = new HashObject();

            atidObject["couponbill"] = true;
            atidObject["createtype"] = 1;
            atidObject["vouchertype"] = 1;
            atidObject["data"] = Form.grid.SelectedItems;

            if (SysData.voucherdatetype == 3)
            {
                PageAction<SelneFen.Vch.VoucherDateInputForm> action = ObjectFactory.Create<CarpaClient.Vch.VoucherDateInputAction>(typeof(CarpaClient.Vch.VoucherDateInputAction));
                action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    //日期参数
                    ((VoucherDateInputAction)action).saveData.CopyTo(atidObject);

                    ObjFty.NewT<BillIndexAuditCxAction>().CreateVoucher(atidObject);
                };
                action.ExecuteModal();
            }
            else
            {
                ObjFty.NewT<BillIndexAuditCxAction>().CreateVoucher(atidObject);
            }
        }

        /// <summary>
        /// 查看单据
        /// </summary>
        internal void doShowBill(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 删除
        /// </summary>
        internal void DeleteBill(object sender, EventArgs e)
        {
            // Deletion works on all selected rows, and silently does nothing when there are none.
            IList selectedItems = Form.grid.SelectedItems;
            if (selectedItems == null) return;

            if (selectedItems.Count == 0) return;

            string message = string.Empty;
            string billnumberid = string.Empty;
            // Ids are joined with a trailing comma. For example, bills A and B become "A,B,", and
            // that string is sent to the server as is.
            foreach (IHashObject iho in selectedItems)
            {
                billnumberid += iho.GetValue<string>("billnumberid") + ",";
            }

            message = string.Format("请您确定是否要删除选中的单据？");
            MessageBox.Confirm(message, (result) =>
            {
                if (result)
                {
                    // The server's reply message is shown, the grid is reloaded, and both
                    // selection dictionaries are emptied so deleted ids are not re-marked later.
                    Service.DeleteBill(billnumberid, (result1) =>
                    {
                        MessageBox.Show(result1);
                        Form.grid.Pager.Refresh();
                        idc.Clear();
                        billtypes.Clear();
                    });
                }
            });
        }

        /// <summary>
        /// 修改
        /// </summary>
        internal void ModifyBill(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            //单据不存在时刷新
            if (!Service.BillIsExist(data.GetValue<string>("billnumberid", "")))
            {
                Form.grid.Pager.Refresh();
                return;
            }

            // Missing values default to bill type 0 and draft 1. Type 0 matches no permission
            // check in CheckViewPermission.
            int billtype = data.GetValue<int>("billtype", 0);
            int isdraft = data.GetValue<int>("draft", 1);

            CheckViewPermission(billtype, isdraft);

            ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.DraftBill);
            // Without draft-edit permission for this bill type, the bill is shown with its own
            // ifaudit value. With it, IfAudit is set to 2, drafts open as an MDI window, and the
            // grid refreshes after the bill form closes.
            if (!ClientBillUtils.GetDraftEditLimit(data.GetValue<int>("billtype", 0)))
            {
                traveler.IfAudit = data.GetValue<int>("ifaudit", 0);
                traveler.ShowBill(Form.grid, 0);
            }
            else
            {
                traveler.IfAudit = 2;
                if (data.GetValue<int>("draft", 1) == 1)
                {
                    traveler.EShowModal = EShowModal.Mdi;
                }
                traveler.ShowBillGetFrom(Form.grid, 2, 0);
                //刷新
                traveler.AfterShowBillFormClosed += (object s, EventArgs ev) =>
                    {
                        // Reloads the current page after the editor closes. If that page is now
                        // empty, for example because its only bill was posted, the whole pager is
                        // reloaded.
                        Form.grid.Pager.RefreshPage(() =>
                        {
                            if (Form.grid.RecordCount == 0)
                            {
                                Form.grid.Pager.Refresh();
                            }
                        });
                    };
            }
        }

        /// <summary>
        /// Drafts (isdraft 1) are checked against the QUERY permission of their bill type, and
        /// other bills against the VCHTYPE permission. Bill types other than 423 to 426 are not
        /// checked here.
        /// </summary>
        private static void CheckViewPermission(int billtype, int isdraft)
        {
            if (isdraft == 1)
            {
                if (billtype == 423)
                {
                    UIUtils.CheckError(!CarpaClient.Limit.LIMIT_COUPON_INBILL_QUERY, "您没有添加优惠券入库单查看的权限！");
                }
                if (billtype == 424)
                {
                    UIUtils.CheckError(!CarpaClient.Limit.LIMIT_COUPON_OUTBILL_QUERY, "您没有添加优惠券出库单查看的权限！");
                }
                if (billtype == 425)
                {
                    UIUtils.CheckError(!CarpaClient.Limit.LIMIT_COUPON_ALLOTBILL_QUERY, "您没有添加优惠券调拨单查看的权限！");
                }
                if (billtype == 426)
                {
                    UIUtils.CheckError(!CarpaClient.Limit.LIMIT_COUPON_BACKBILL_QUERY, "您没有添加优惠券退货单查看的权限！");
                }
            }
            else
            {
                if (billtype == 423)
                {
                    UIUtils.CheckError(!CarpaClient.Limit.LIMIT_COUPON_INBILL_VCHTYPE, "您没有添加优惠券入库单调阅的权限！");
                }
                if (billtype == 424)
                {
                    UIUtils.CheckError(!CarpaClient.Limit.LIMIT_COUPON_OUTBILL_VCHTYPE, "您没有添加优惠券出库单调阅的权限！");
                }
                if (billtype == 425)
                {
                    UIUtils.CheckError(!CarpaClient.Limit.LIMIT_COUPON_ALLOTBILL_VCHTYPE, "您没有添加优惠券调拨单调阅的权限！");
                }
                if (billtype == 426)
                {
                    UIUtils.CheckError(!CarpaClient.Limit.LIMIT_COUPON_BACKBILL_VCHTYPE, "您没有添加优惠券退货单调阅的权限！");
                }
            }
        }

        /// <summary>
        /// 过账
        /// </summary>
        internal void doBatchPass(object sender, EventArgs e)
        {
            // The selection size must be between 1 and SysData.draftpassbillcount.
            IList list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count <= 0, "请选择要过账的单据！");
            UIUtils.CheckError(list.Count > SysData.draftpassbillcount, string.Format("一次最多能过账{0}张单据！", SysData.draftpassbillcount));

            string billids = string.Empty;
            string billtypes = ",";
            // Each id gets a leading comma, and Substring(1) removes the first one. For example, A
            // and B give ",A,B", which becomes "A,B".
            foreach (IHashObject Temp in list)
            {
                billids += "," + Temp["billnumberid"].ToString();
                billtypes += Temp.GetValue<string>("billtype") + ",";
            }
            billids = billids.Substring(1);

            //一键过账
            doBatchPassAudit(billids);

        }

        /// <summary>
        /// 一键过账
        /// </summary>
        /// <param name="billids">id</param>
        private void doBatchPassAudit(string billids)
        {
            // With the accounting system in use, template 1 and postingparameter 0, a batch
            // template selection dialog opens first, and posting runs only after the user confirms
            // it. Otherwise posting starts at once.
            if (SysData.isuseacsystem && SysData.template == 1 && SysData.postingparameter == 0)//审过账凭证生成
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingTemplateBatchSelectAction));
                action.PageParams["billids"] = billids;
                action.ExecuteModal();
                action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {
                    Service.ShowWaiting(Form, "正在批量过账");
                    Service.AuditingBill(billids, (result) =>
                    {
                        // The result's type field selects the outcome. On "ok", the posted bill
                        // codes are shown and the selected rows are removed once the message is
                        // closed. On "error", the server message is shown. The pager is refreshed
                        // after either outcome.
                        string type = result["type"].ToString();
                        switch (type)
                        {
                            case "ok":
                                {
                                    string message = "批量过账成功！" + "\n" + result["returnbillcode"].ToString();
                                    MessageBox.Show(message, () =>
                                    {
                                        Form.grid.DeleteSelectedItems();
                                    });
                                    break;
                                }
                            case "error":
                                {
                                    MessageBox.Show(result["message"].ToString());
                                    break;
                                }
                        }
                        Form.grid.Pager.Refresh();
                    });
                };
            }
            else
            {
                // Same posting call and result handling as the confirmed branch above, without the
                // template selection step.
                Service.ShowWaiting(Form, "正在批量过账");
                Service.AuditingBill(billids, (result) =>
                {
                    string type = result["type"].ToString();
                    switch (type)
                    {
                        case "ok":
                            {
                                string message = "批量过账成功！" + "\n" + result["returnbillcode"].ToString();
                                MessageBox.Show(message, () =>
                                {
                                    Form.grid.DeleteSelectedItems();
                                });
                                break;
                            }
                        case "error":
                            {
                                MessageBox.Show(result["message"].ToString());
                                break;
                            }
                    }
                    Form.grid.Pager.Refresh();
                });
            }
        }
    }
}
