/*
 * Runs the page that lists audited bills in a paged report grid, and lets the user preview, copy
 * to draft, modify, reverse (红冲), open and generate accounting vouchers for the selected bills.
 * Each action reads the selected grid rows as IHashObject records keyed by billnumberid and
 * billtype. It then checks them, calls the page's service proxy or opens another page action
 * modally, and refreshes the grid from an Ok or Closed handler. Two fields carry state between
 * events: idc keeps the checked bill ids so that check marks can be restored when the grid data is
 * rebound, and isSelectedTab records whether the detail tab has been opened. Voucher generation is
 * a chain of calls: CreateVoucher settles the deficit setting, the three-argument overload checks
 * the templates, and GetSTypeTemplate walks through template choices before calling
 * BatchCreateVoucher.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Stock;
using CarpaClient.AC;
using CarpaServer.Stock;
using CarpaServer.Vch;
using CarpaClient.Report;
using CarpaClient.Plug;
using CarpaServer.Report;
using CarpaClient.Vch;
using CarpaServer.Stock.Proxy;
using CarpaClient.Common;
using CarpaServer.Vch.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Stock
{
    /// <summary>
    /// Pager-based report action bound to FactStockAuditForm, with FactStockAuditServiceProxy as
    /// its Service.
    /// </summary>
    public class FactStockAuditAction : ReportBasePager<FactStockAuditForm, FactStockAuditServiceProxy>
    {
        public FactStockAuditAction(FactStockAuditForm form)
            : base(form)
        {
        }
        public FactStockAuditAction()
        {
        }

        /// <summary>
        /// Builds the page from the Stock/FactStockAudit.gaml layout.
        /// </summary>
        protected override FactStockAuditForm CreateForm()
        {
            return GamlReader.LoadForm<FactStockAuditForm>("Stock/FactStockAudit.gaml");
        }

        public override void Initialize()
        {
            CsShowIndex = true;
            base.Initialize();
            // The footer is hidden when the billtype parameter is "-1" or lists several types. For
            // example, "11,45" has a comma at index 2, so the footer is off, while "11" keeps it
            // on.
            Form.grid.ShowFooter = (PageParams.GetValue<string>("billtype", "") == "-1" || PageParams.GetValue<string>("billtype", "").IndexOf(",") > -1) ? false : true;
            Form.checkValue.Value = 1;
            // Each button is shown only when the matching permission flag on Limit is set.
            Form.btnCopyBill.IsVisible = Limit.LIMIT_VCHMNG_COPYDRAFT;
            Form.btnmodifyBill.IsVisible = Limit.LIMIT_MODIFYBILL;
            Form.btnRedWord.IsVisible = Limit.LIMIT_REDWORD || Limit.LIMIT_REDOTHER_BILL;
            // The stype column is visible only when SysData.IfSType is set.
            Form.grid.Columns["stype"].IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            // Export and print are both governed by the storage-progress permissions.
            return Limit.LIMIT_STORAGE_PROGRESS_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_PROGRESS_PRINT;
        }

        /// <summary>
        /// 录入按钮统一点击事件
        /// </summary>
        public void doInput(Object sender, EventArgs e)
        {
            // Opens the input page with notre set to 1. When that page confirms, its saved data
            // becomes the parameter set for reloading this page at its current Url.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(FactStockAuditInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(
                    delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                    {
                        IHashObject form = action.Form.SaveData();
                        Form.Refresh(Form.Url, form);
                    });
        }

        public void doCopyBill(Object sender, EventArgs e)
        {
            // Copying to draft works on the multi-selection, not the focused row, and accepts
            // between 1 and 100 bills.
            IList selectedItems = Form.grid.SelectedItems;
            UIUtils.CheckError(selectedItems.Count <= 0, "请选择要复制的单据！");
            UIUtils.CheckError(selectedItems.Count > 100, "一次最多能复制100张单据！");
            string billids = string.Empty;
            string billtypes = string.Empty;
            foreach (IHashObject codesRow in selectedItems)
            {
                // Per-row checks reject system-generated business vouchers (type 159 with isauto
                // 1) and cost price adjustments (type 57 with adpricetype 1). For types 11 and 45
                // the service is asked whether the bill came from an OM order or return before it
                // may be copied.
                UIUtils.CheckError(codesRow["billtype"].ToString() == "159" && codesRow["isauto"].ToString() == "1", "系统自动生成的业务凭证不允许复制草稿！");
                UIUtils.CheckError(codesRow["billtype"].ToString() == "57" && codesRow["adpricetype"].ToString() == "1", "系统自动生成的成本调价单不允许复制草稿！");
                // Ids and types are gathered with a leading comma that is stripped after the loop.
                // For example, rows 12 and 15 give ",12,15" and then "12,15".
                billids = billids + "," + codesRow["billnumberid"].ToString();
                billtypes = billtypes + "," + codesRow["billtype"].ToString();
                UIUtils.CheckError((codesRow["billtype"].ToString() == "11" && !Service.CanBeCopy(codesRow["billnumberid"].ToString())), "由OM订单生成的销售出库单不能复制！");
                UIUtils.CheckError((codesRow["billtype"].ToString() == "45" && !Service.CanBeBackCopy(codesRow["billnumberid"].ToString())), "由OM退货单生成的销售退货单不能复制！");
            }
            billids = billids.Substring(1);
            billtypes = billtypes.Substring(1);
            // After the loop, the joined type list is checked against bill types that can never be
            // copied as drafts. Types 4 and 66 are refused only while the per-bill settlement
            // setting UserConfig.paymenforbill is on.
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "179"), "洗车结算单不能复制成草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "186"), "保险理赔单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "191"), "领料出库单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "197"), "领料退回单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "198"), "维修回访单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "200"), "三包索赔单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "192"), "返修单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "195"), "维修结算单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "205"), "采购费用分摊单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "206"), "销售费用分摊单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "181"), "会员储值充值单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "312"), "会员批量储值充值单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "4") && UserConfig.paymenforbill, "因【系统配置-高级配置-其他单据配置】中勾选了【收付款环节按单结算】配置，无法复制！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "66") && UserConfig.paymenforbill, "因【系统配置-高级配置-其他单据配置】中勾选了【收付款环节按单结算】配置，无法复制！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "401"), "暂估退货单只能调单退货，控制无法复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "403"), "发出商品退货单只能调单退货，控制无法复制草稿！");
            // codes and names are parallel comma lists with eleven entries each. They line up by
            // position, so the result code returned by CopyBill can be shown as its message by
            // ShowAlertMessage.
            string codes = "0,-1,-2,-3,-4,-5,-159,-57,-58,-59,60";
            string names = "单据复制为草稿成功,单据不存在,插入索引失败,插入明细失败,读取系统版本信息错误,试用版已到期，请换正版,会员卡充值生成的会计凭证不允许复制成草稿,调价全部仓库的单据不允许被复制,只有会员卡信息的收款单不允许复制草稿,只有会员卡信息的预收款单不允许复制草稿,店账通生成单据不允许复制草稿";
            // Copying starts only after the user confirms. If any selected bill carries serial
            // numbers, a second prompt decides whether the serials are copied too. Every path ends
            // by showing the result and refreshing the grid from page 0.
            MessageBoxConfirm.ConfirmOk("请确认是否将选中的草稿复制成新的草稿？", delegate()
            {
                //是否含有序列号
                if (Service.IsContainSerial(billids))
                {
                    MessageBox.Confirm("选中要复制的单据中存在序列号信息，请确认是否需要复制序列号？", delegate(bool result)
                    {
                        if (result)
                        {
                            Service.CopyBill(billids, true, r => new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, Form.grid));
                        }
                        else
                        {
                            Service.CopyBill(billids, false, r => new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, Form.grid));
                        }
                    });
                }
                else
                {
                    Service.CopyBill(billids, false, r => new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, Form.grid));
                }
            });
        }

        /// <summary>
        /// 单据预览,只能预览单条数据
        /// </summary>
        public void doShowBill(Object sender, EventArgs e)
        {
            // The preview opens only when the server context value "bc" is "0". ShowBillFromPage
            // is given the grid and works from its current selection.
            if (((object)((Galbenia.Windows.Controls.GamlContext)ServerContext)["bc"]).ToString() == "0")
            {
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBillFromPage(Form.grid, 3, 0);
            }
        }

        /// <summary>
        /// 修改单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doModiBill(Object sender, EventArgs e)
        {
            // Modifying works on the focused row only; with no row selected the method does
            // nothing.
            IHashObject row = Form.grid.SelectedRowData as IHashObject;
            if (row == null) return;
            // Financially audited bills, reversed bills (redword 1 or 2), member top-up bills (181
            // and 312) and system-generated cost adjustments cannot be modified.
            CheckTip(row, "单据修改");
            if (row["redword"].ToString() == "1" || row["redword"].ToString() == "2")
                UIUtils.CheckError(true, "红冲单据不允许修改！");
            UIUtils.CheckError(row["billtype"].ToString() == "181", "会员储值充值单不允许修改！");
            UIUtils.CheckError(row["billtype"].ToString() == "312", "会员批量储值充值单不允许修改！");

            UIUtils.CheckError(row["billtype"].ToString() == "57" && row["adpricetype"].ToString() == "1", "系统自动生成的成本调价单不允许修改！");

            int id = Convert.ToInt32(row["billnumberid"]);
            SaleBillServiceProxy svc = new SaleBillServiceProxy();
            // Whether the bill already has a voucher is looked up before the page opens, and the
            // result is passed on as the havevoucher parameter.
            IHashObject ifHaveVoucher = svc.CheckBillIsHaveVoucher(id);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(FactIndexAuditXgAction));
            action.PageParams["billnumberid"] = row["billnumberid"];
            action.PageParams["billdate"] = row["billdate"];
            action.PageParams["billtype"] = row["billtype"];
            action.PageParams["havevoucher"] = ifHaveVoucher;
            action.ExecuteModal();
            // The current page is reloaded only after the modify page confirms.
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender2, e2) =>
                                 {
                                     Form.grid.Pager.RefreshPage();
                                 });
        }

        /// <summary>
        /// 红冲单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRedWord(Object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData as IHashObject;
            if (data == null) return;
            // A bill whose redword is "1" or "2" has already been reversed and cannot be reversed
            // again.
            UIUtils.CheckError(data.GetValue<string>("redword", string.Empty) == "1" || data.GetValue<string>("redword", string.Empty) == "2", "单据已经红冲，不允许再次操作！");

            // The reversal page reads billname and checkename, so the row is given copies of
            // billtypename and checke under those keys. The row record itself is handed over as
            // PageParams.
            data["billname"] = data["billtypename"];
            data["checkename"] = data.GetValue<string>("checke");

            PageAction action = new Vch.BillIndexAuditRedWordAction() { PageParams = data };

            action.ExecuteModal();

            // What happens after a confirmed reversal depends on the list's own redword query
            // parameter. When it is "1", the reversed row is removed from the grid locally;
            // otherwise the whole page is reloaded.
            IHashObject queryParam = Form.grid.Pager.QueryParams.Clone();
            if (queryParam.GetValue<string>("redword", string.Empty) == "1")
                ((BillIndexAuditRedWordForm)action.Form).Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) => Form.grid.DeleteSelectedRow());
            else
                ((BillIndexAuditRedWordForm)action.Form).Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) => Form.grid.Pager.RefreshPage());

            ((BillIndexAuditRedWordForm)action.Form).Loaded += (sender1, e1) => ((BillIndexAuditRedWordForm)action.Form).DataSource = data;
        }

        public void doAntiPass(Object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the checkValue control's value as a string, falling back to "0" when reading it
        /// throws. For example, a null Value fails on ToString and yields "0".
        /// </summary>
        private string checkValue
        {
            get
            {
                try
                {
                    return Form.checkValue.Value.ToString();
                }
                catch
                {
                    return "0";
                }
            }
        }

        public void doRowRendering(Object sender, DataGridRowRenderingEventArgs e)
        {
            // Row styling is handed to the shared ShowRowRenderingTraveler.
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        private void CheckTip(IHashObject rowData, string format)
        {
            // A row counts as financially audited when cwcheck is "是"; a missing value defaults to
            // "否". The format text is placed into the message as the name of the refused action.
            UIUtils.CheckError(rowData.GetValue<string>("cwcheck", "否") == "是", "当前单据已被财务审核，不允许进行" + format + "，请确认！");
        }

        /// <summary>
        /// Holds the billnumberid of every checked row, so that check marks can be restored by
        /// doBindHistoryData after the grid data is rebound.
        /// </summary>
        private IDictionary<string,bool> idc = new Dictionary<string,bool>();

        public void doChange(Object sender, ColumnChangeEventArgs e)
        {
            IHashObject data2 = e.RowData as IHashObject;
            bool checkVal = data2.GetValue<bool>("chk");
            string rowId = data2.GetValue<string>("billnumberid");

            // Dictionary.Add throws when the id is already present, so an id is added only on a
            // change to checked and removed on a change to unchecked.
            if (checkVal)
                idc.Add(rowId, checkVal);
            else
                idc.Remove(rowId);

            // After each change, the marks and the select-all box are recalculated.
            doBindHistoryData(sender, e);
        }

        public void doBindHistoryData(Object sender, EventArgs e)
        {
            // Rows whose id is in idc are re-marked as checked. The select-all box ends up true
            // only when every enabled row is checked, and an empty grid leaves it true.
            IList datasource = Form.grid.DataSource;
            bool isAllSel = true;
            int index = 0;
            foreach (IHashObject data in datasource)
            {
                if (idc.ContainsKey(data.GetValue<string>("billnumberid")))
                    data["chk"] = true;
                if (Form.grid.GetRowEnabled(index))
                {
                    if(!data.GetValue<bool>("chk"))
                    {
                        isAllSel = false;
                        // The loop stops at the first enabled unchecked row, so the rows after it
                        // would not be re-marked here. That is why the second loop below restores
                        // marks for all rows.
                        break;
                    }
                }
                index++;
            }
            foreach (IHashObject data in datasource)
            {
                if (idc.ContainsKey(data.GetValue<string>("billnumberid")))
                    data["chk"] = true;
            }
            Form.selall.Value = isAllSel;
        }

        public void doSelAll(Object sender, EventArgs e)
        {
            // The select-all checkbox selects or clears every grid row.
            if(Form.selall.IsChecked)
                Form.grid.SelectAll();
            else
                Form.grid.DeselectAll();
        }

        /// <summary>
        /// 按单据类型切换仓库列的显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormLoading(Object sender, EventArgs e)
        {
            Form.grid.Columns["ktypeid"].IsVisible = true;
            Form.grid.Columns["ktypeid1"].IsVisible = false;
            Form.grid.Columns["ktypeid2"].IsVisible = false;
            // The two-warehouse columns (ktypeid1, ktypeid2) replace ktypeid only when exactly one
            // bill type is requested and it is one of the listed transfer types. For example, "17"
            // switches the columns, while "17,21" keeps the single column.
            if (PageParams["billtype"].ToString().IndexOf(',') == -1 && AppUtilsClient.ListContains("17,21,160,161,16,166,172,173,174,175,187,188", PageParams["billtype"].ToString()))//调拨类单据
            {
                Form.grid.Columns["ktypeid"].IsVisible = false;
                Form.grid.Columns["ktypeid1"].IsVisible = true;
                Form.grid.Columns["ktypeid2"].IsVisible = true;
            }
        }

        internal void onFormLoaded(object sender, EventArgs e)
        {
            // The grid is sized from the tab control, 40 narrower and 110 shorter, to leave room
            // for its surroundings.
            this.Form.grid.Width = this.Form.tbControl.Width - 40;
            this.Form.grid.Height = this.Form.tbControl.Height - 110;
        }

        /// <summary>
        /// 打开审核后单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doModiAuditBill(Object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData as IHashObject;
            if (data == null) return;

            // The bill's page address and window size come from doReturnVchUrl for its type. The
            // bill is opened modally by BillnumberId.
            IHashObject bill = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            UIUtils.CheckError(bill["url"] == null, "没有找到单据链接地址！");

            IHashObject param = new HashObject();
            param.Add("BillnumberId", data["billnumberid"]);
            PageManager.ShowModal(bill["url"].ToString(), param, Convert.ToDouble(bill["width"]), Convert.ToDouble(bill["height"]));
        }

        /// <summary>
        /// 修改单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doEditBill(Object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData as IHashObject;
            if (row == null) return;
            // Financially audited bills are refused at once. The service then decides
            // asynchronously, and a result of 1 means the bill cannot be modified.
            UIUtils.CheckError(row.GetValue<string>("cwcheck", "否") == "是", "当前单据已被财务审核，不允许进行修改，请确认！");
            Service.IsCanModifyAuditBill(row, r =>
            {
                UIUtils.CheckError(r == 1, "该单无法修改！");
                doShowBillNew(row);
            });
        }

        /// <summary>
        /// 打开修改页面
        /// </summary>
        /// <param name="row"></param>
        public void doShowBillNew(IHashObject row)
        {
            // Opens the bill's own page in audited-bill modify mode (ModifyAuditBill 1) with
            // ifClose set. The grid page is reloaded whenever that page closes.
            IHashObject bill = CommonUtils.doReturnVchUrl(Convert.ToInt32(row["billtype"]));
            UIUtils.CheckError(bill["url"] == null, "没有找到单据链接地址！");

            IHashObject param = new HashObject();
            param.Add("BillnumberId", row["billnumberid"].ToString());
            param.Add("ModifyAuditBill", 1);

            Form form = PageManager.ShowPage(bill["url"].ToString(), param);
            form.FormParams["ifClose"] = true;
            form.Closed += delegate(object sender1, EventArgs e1)
            {
                Form.grid.Pager.RefreshPage();
            };
        }

        /// <summary>
        /// Becomes true once the 单据详情 tab has been shown, so that leaving any other tab does not
        /// cause a reload.
        /// </summary>
        private bool isSelectedTab = false;
        internal void onSelected(object sender, EventArgs e)
        {
            // Showing the detail tab prepares the focused bill. Switching to another tab after
            // that reloads the current grid page.
            if ((sender as PageControl).SelectedTab.Caption == "单据详情")
            {
                IHashObject row = Form.grid.SelectedRowData as IHashObject;
                setRun(row);
                isSelectedTab = true;
            }
            else
            {
                if (isSelectedTab)
                    Form.grid.Pager.RefreshPage();
            }
        }

        private void setRun(IHashObject row)
        {
            IHashObject data = row;
            if (data == null) return;
            // The user needs load permission for the bill's type, and the type must have a page
            // address.
            UIUtils.CheckError(!AppUtils.GetLoadBillLimit(data.GetValue<int>("billtype")), "你没有此单据的调阅权限！");

            IHashObject bill = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            UIUtils.CheckError(bill["url"] == null, "没有找到单据链接地址！");

            IHashObject param = new HashObject();
            param.Add("BillnumberId", data["billnumberid"]);
            param.Add("showsourcebill", "1");
            param.Add("ischeck", "1");
            param.Add("ifauditbill", "1");
            // Year-end bills pass their ifyearbill value. Opening-balance bills (期初单据) add isini,
            // and type 192 opens read-only.
            param.Add("ifyearbill", data.GetValue<string>("ifyearbill", "0"));

            if (data.GetValue<string>("ifyearbill") == "期初单据")
                param.Add("isini", "1");
            if (data.GetValue<int>("billtype") == 192)
                param.Add("IsReadOnly", 1);
            // Type 311 drops all earlier parameters and keeps only billnumberid and ischeck.
            // similarmodel is added for every type afterwards.
            if (data.GetValue<int>("billtype", 0) == 311)
            {
                param = new HashObject();
                param.Add("billnumberid", data["billnumberid"]);
                param.Add("ischeck", "1");
            }
            param.Add("similarmodel", 1);
        }

        #region 连续打印
        private CarpaClient.Vch.ContinuousPrintUtils printUtils = null;
        private string PrintHint = "当前连续打印功能支持的单据类型包括：零售单、零售退货单、销售出库单、销售退货单、赠送单、采购入库单、采购退货单、获赠单、同价调拨单。且一次只能选择一种单据类型进行连续打印。\n请确认后重试！";


        /// <summary>
        /// 连续打印初始化DataSource事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoInitDetailData(object sender, ReportInitDetailDataEventArgs e)
        {
            IHashObject argattr = new HashObject();
            bool hasFormat = e.Data.Count == 0;
        }
        #endregion


        /// <summary>
        /// 生成凭证
        /// </summary>
        /// <param name="atidObject"></param>
        private void CreateVoucher(IHashObject atidObject)
        {
            // Voucher generation works on the multi-selection, limited by
            // SysData.SelectedVoucherCount. The bill type passed on is taken from the first
            // selected row only.
            IList selectedItems = Form.grid.SelectedItems;

            UIUtils.CheckError(selectedItems.Count <= 0, "请选择要生成凭证的单据！");

            UIUtils.CheckError(selectedItems.Count > SysData.SelectedVoucherCount, "一次最多能生成" + SysData.SelectedVoucherCount + "张单据的凭证！");

            // The chosen voucher type from the form travels inside atidObject. A value of 1 later
            // means opening the voucher page, and any other value means showing a text report.
            atidObject["vouchertype"] = Form.vouchertype.Value;
            string billids = string.Empty;
            foreach (IHashObject codesRow in selectedItems)
            {
                billids = billids + "," + codesRow["billnumberid"].ToString();
            }
            billids = billids.Substring(1);
            int billtype = Convert.ToInt32((selectedItems[0] as HashObject)["billtype"]);

            // When deficit checking is on with save type 0, the user is asked whether to save
            // vouchers that leave accounts in deficit. An answer of 2 or -1 ends without
            // generating, and any other answer is stored as checkdeficit.
            if (SysData.FinanceIsRed == 1 && SysData.FinanceIsRedSaveType == 0)
            {
                MessageBox.Ask("生成过程中，如果生成的凭证会造成部分科目赤字，是否继续保存？", new string[] { "是", "否", "取消" }, true, delegate(int result)
                {
                    if (result == 2 || result == -1)
                        return;

                    atidObject["checkdeficit"] = result;
                    CreateVoucher(atidObject, billids, billtype);
                });
            }
            else
            {
                // Without the prompt, checkdeficit is 2 when deficit checking is on with save type
                // 1, and 0 otherwise. For example, FinanceIsRed 1 with save type 1 gives 2.
                atidObject["checkdeficit"] = SysData.FinanceIsRed == 1 && SysData.FinanceIsRedSaveType == 1 ? 2 : 0;
                CreateVoucher(atidObject, billids, billtype);
            }
        }

        private void CreateVoucher(IHashObject atidObject, string billids, int billtype)
        {
            // Whether the selection contains capital transfer bills is worked out before
            // generating. This lets the completion messages remind the user about the receiving
            // side's vouchers.
            bool showCapitalBillHint = Service.CheckCapitalBill(billids);
            if (SysData.template == 1)
            {
                IHashObject verifyParam = new HashObject();
                verifyParam["billids"] = billids;
                verifyParam["billindextype"] = 0;
                // With templates enabled, the service first checks them for the bill ids. The
                // first result item's mgs decides the path: "1" generates directly, "-2" starts
                // the template choice, and anything else lists every item's mgs as missing
                // templates.
                IList stypeList = Service.AutoFinishTemplate(verifyParam);
                IHashObject verifyParamResult = stypeList[0] as IHashObject;
                if (verifyParamResult.GetValue<string>("mgs", "") == "1")
                {
                    Service.BatchCreateVoucher(billids, billtype, atidObject, list =>
                    {
                        // With voucher type 1, a non-empty result list opens the voucher page, and
                        // an empty one only reports completion and refreshes the grid. Any other
                        // type opens the generation report dialog.
                        if (atidObject.GetValue<int>("vouchertype") == 1)
                        {
                            if (list.Count != 0)
                                VoucherCreate.OpenVoucherPage(list, Form.grid, null, 1);
                            else
                                new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证操作完成", Form.grid);
                        }
                        else
                        {
                           PageAction action = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                            action.PageParams["list"] = list;
                            action.PageParams["createtype"] = atidObject["createtype"];
                            action.PageParams["title"] = "财务凭证生成报告";
                            action.ExecuteModal();
                        }
                    });
                }
                else if (verifyParamResult.GetValue<string>("mgs", "") == "-2")
                {
                    // The service returns one entry per item that needs a template choice.
                    // GetSTypeTemplate then takes the user through those entries.
                    Service.GetStypeID(billids, billtype, stypeList => GetSTypeTemplate(stypeList, billtype, billids, atidObject));
                }
                else
                {
                    string mgs = string.Empty;
                    foreach (HashObject item in stypeList)
                    {
                        mgs = mgs + item.GetValue<string>("mgs", "") + "\n";
                    }
                    MessageBox.Show(string.Format("检测到：\n{0} 没有相应的凭证模板，请为其添加模板！", mgs));
                }

            }
            else
            {
                // A very large timeout is set before the batch call so that long generations are
                // not cut off.
                Service.Timeout = 999999;
                Service.BatchCreateVoucher(billids, billtype, atidObject, list =>
                {
                    if (atidObject.GetValue<int>("vouchertype") == 1)
                    {
                        if (list.Count != 0)
                        {
                            VoucherCreate.OpenVoucherPage(list, Form.grid, null, 1);
                            // The completion handler on VoucherCreate is attached only when none
                            // is registered yet, so repeated generation does not stack handlers
                            // that would each show a message.
                            if (!VoucherCreate.HasHandler())
                            {
                                VoucherCreate.AfterVoucherFinish += (object sender, EventArgs e) =>
                                {
                                    //生成凭证后做的事情
                                    if (showCapitalBillHint)
                                        new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证操作完成\n你选择的单据中存在资金调拨单\n请确认是否还需生成调入方凭证！", Form.grid);
                                    else
                                        new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证操作完成", Form.grid);
                                };
                            }
                        }
                        else
                        {
                            //生成凭证后做的事情
                            if (showCapitalBillHint)
                                new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证操作完成\n你选择的单据中存在资金调拨单\n请确认是否还需生成调入方凭证！", Form.grid);
                            else
                                new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证操作完成", Form.grid);
                        }
                    }
                    else
                    {
                        PageAction action = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                        action.PageParams["list"] = list;
                        action.PageParams["createtype"] = atidObject["createtype"];
                        action.PageParams["title"] = "财务凭证生成报告";
                        // Closing the report dialog shows the capital transfer reminder when
                        // needed and then reloads the grid page.
                        action.Form.Closed += delegate(object sender, EventArgs e) { if (showCapitalBillHint)MessageBox.Show("你选择的单据中存在资金调拨单\n请确认是否还需生成调入方凭证！"); Form.grid.Pager.RefreshPage(); };
                        action.ExecuteModal();

                    }
                });
            }
        }

        /// <summary>
        /// Lets the user choose a template for the first entry in stypeList, marks that entry with
        /// -1 in atidObject and goes on with the next entry, generating after the last; num 0
        /// means no template to choose.
        /// </summary>
        private void GetSTypeTemplate(IList stypeList, int billtype, string billids, IHashObject atidObject)
        {
            // Every pass handles only stypeList[0]. Its VerifyID becomes the key in atidObject
            // that is set to -1 once a template has been chosen.
            string stypeid = ((HashObject)stypeList[0])["VerifyID"].ToString();

            int num = ((HashObject)stypeList[0]).GetValue<int>("num");
            if (stypeList.Count > 1)
            {
                // When more entries remain, confirming the selection page removes the first entry
                // and recurses. For example, for entries A and B: choose for A, atidObject[A]
                // becomes -1, and the recursion on [B] ends in generation. The list passed in is
                // shortened in place.
                if (num > 0)
                {
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingTemplateSelectBillAction));

                    action.PageParams["billids"] = billids;
                    action.PageParams["stypeid"] = stypeid;

                    action.ExecuteModal();
                    action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((object sender1, System.ComponentModel.CancelEventArgs e1) =>
                    {
                        stypeList.RemoveAt(0);

                        atidObject[stypeid] = -1;
                        GetSTypeTemplate(stypeList, billtype, billids, atidObject);
                    });
                }
                else
                {
                    string mgs = string.Empty;
                    // A num of 0 stops the whole chain. In isV3 mode the message names no branch;
                    // otherwise it names the entry's fullname.
                    if ((bool)((Galbenia.Windows.Controls.GamlContext)ServerContext)["isV3"])
                    {
                        mgs = string.Format("无模板可选，生成操作中止！");
                    }
                    else
                    {
                        mgs = string.Format("分支机构【{0}】无模板可选，生成操作中止！", ((HashObject)stypeList[0]).GetValue<string>("fullname"));
                    }
                    MessageBox.Show(mgs, delegate { });
                }
            }
            else
            {
                // For the last entry, confirming the selection marks it with -1 and runs the batch
                // generation. It uses the same voucher-page or report handling as the direct path.
                if (num > 0)
                {
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingTemplateSelectBillAction));
                    action.PageParams["billids"] = billids;
                    action.PageParams["stypeid"] = stypeid;

                    action.ExecuteModal();
                    action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((object sender1, System.ComponentModel.CancelEventArgs e1) =>
                    {
                        atidObject[stypeid] = -1;
                        Service.Timeout = 999999;
                        Service.BatchCreateVoucher(billids, billtype, atidObject, list =>
                        {
                            if (atidObject.GetValue<int>("vouchertype") == 1)
                            {
                                if (list.Count != 0)
                                    VoucherCreate.OpenVoucherPage(list, Form.grid, null, 1);
                                else
                                    new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证操作完成", Form.grid);
                            }
                            else
                            {
                               PageAction action1 = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                                action1.PageParams["list"] = list;
                                action1.PageParams["createtype"] = atidObject["createtype"];
                                action1.PageParams["title"] = "财务凭证生成报告";
                                action1.ExecuteModal();
                            }
                        }
                           );
                    });
                }
                else
                {
                    string mgs = string.Empty;
                    if ((bool)((Galbenia.Windows.Controls.GamlContext)ServerContext)["isV3"])
                    {
                        mgs = string.Format("无模板可选，生成操作中止！");
                    }
                    else
                    {
                        mgs = string.Format("分支机构【{0}】无模板可选，生成操作中止！", ((HashObject)stypeList[0]).GetValue<string>("fullname"));
                    }
                    MessageBox.Show(mgs, delegate { });
                }
            }
        }
    }

}
