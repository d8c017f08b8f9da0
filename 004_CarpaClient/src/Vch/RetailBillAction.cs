using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.PromoForBill;
using CarpaClient.QP.Stat;
using CarpaClient.QP.Vch;
using CarpaServer.Vch.Proxy;
using SelneFen.Vch;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 零售单 (the goods bill opened for bill type 305, "~/Vch/RetailBill.gaml"): the members that
    /// Vch/RetailBillForm, ShowBillTraveler, the PromoForBill pagers and RetailBillSelInfoAction
    /// call and that GoodsBillAction does not hold, in the manner of SaleBillAction and
    /// CombinationSaleBillAction.
    /// </summary>
    public partial class RetailBillAction : GoodsBillAction<RetailBillForm, RetailBillServiceProxy>, IPromoBill
    {
        public RetailBillAction(RetailBillForm form)
            : base(form)
        {
        }

        public RetailBillAction() { }

        protected override RetailBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<RetailBillForm>("Vch/RetailBill.gaml");
        }

        /// <summary>
        /// 页面加载后通知服务（按会话取的草稿单据才不串单打印，同发货单、组合销售单的 doLoaded）。
        /// </summary>
        public void doLoaded(object sender, EventArgs e)
        {
            Service.getLoadedData(() => { });
        }

        #region 保存
        /// <summary>
        /// 存草稿 / 过账: PayTag is reset to "0" before validation, as the sale bill does.
        /// </summary>
        public void DoVaildataRetail(object sender, EventArgs e)
        {
            Form.PayTag.Value = "0";
            doVaildata(sender, e);
        }

        /// <summary>
        /// Enter in 实收 (TotalInmoney) posts the bill through the VaildataSave button.
        /// </summary>
        public void doVaildataSaveClick(object sender, EnterPressEventArgs e)
        {
            if (Form.VaildataSave.IsVisible && Form.VaildataSave.IsEnabled)
            {
                Form.VaildataSave.DoClick();
            }
        }

        /// <summary>
        /// 实收 changed: 找零 (Retail) is the amount received less the amount due (TotalMoney).
        /// </summary>
        public void doTotalInmoneyChanged(object sender, EventArgs e)
        {
            Form.Retail.Value = Convert.ToDecimal(Form.TotalInmoney.Value ?? 0) - Convert.ToDecimal(Form.TotalMoney.Value ?? 0);
            doDataChange(sender, e);
        }

        /// <summary>
        /// 实收 changed by code (the settlement buttons clear or set it): the same recalculation as
        /// the field's own change, doTotalInmoneyChanged. The two flags the callers pass are not read.
        /// </summary>
        public void TotalInmoneyChanged(bool flag1, bool flag2)
        {
            doTotalInmoneyChanged(Form.TotalInmoney, EventArgs.Empty);
        }
        #endregion

        #region 组合零售
        /// <summary>
        /// 组合零售: the bundle grid is shown only while the combination style is ticked.
        /// </summary>
        public void doCombinationStyleChange(object sender, EventArgs e)
        {
            Form.GridCombination.IsVisible = Pack.UsedCombinationStyle();
            doDataChange(sender, e);
        }
        #endregion

        #region 零售配置
        /// <summary>
        /// 更改配置: reopens the retail settings page (RetailBillSelInfo) and puts what it saved
        /// into the bill header, with the same keys the server maps for a new retail bill.
        /// </summary>
        public void doChangeConfig(object sender, EventArgs e)
        {
            RetailBillSelInfoAction action = ObjectFactory.Create<RetailBillSelInfoAction>(typeof(RetailBillSelInfoAction));
            action._reConfig = "1";
            action.ExecuteModal();
            action.Form.Ok += delegate
            {
                IHashObject config = action.config;
                if (config == null) return;
                Form.Btype.Value = config["btypeid"];
                Form.Btype.Text = config.GetValue<string>("bfullname", "");
                Form.Employee.Value = config["etypeid"];
                Form.Employee.Text = config.GetValue<string>("efullname", "");
                Form.Department.Value = config["dtypeid"];
                Form.Department.Text = config.GetValue<string>("dfullname", "");
                Form.Atype.Value = config["atypeid"];
                Form.Atype.Text = config.GetValue<string>("afullname", "");
                Form.Stock.Value = config["ktypeid"];
                Form.Stock.Text = config.GetValue<string>("kfullname", "");
                Form.Subsite.Value = config["stypeid"];
                Form.Subsite.Text = config.GetValue<string>("sfullname", "");
                Form.Discount.Value = config["discount"];
            };
        }

        /// <summary>
        /// POS打印 (btnPosPrint): opens the POS control's device settings, as the POS retail
        /// settings pages do.
        /// </summary>
        public void doConfig(object sender, EventArgs e)
        {
            Form.posPrint.Config();
        }
        #endregion

        #region 电子秤
        /// <summary>
        /// 称重上传设置 (btnWeightUp): the scale barcode settings page that the menu
        /// LIMIT_NPOS_RELECTRONWEIGH_TEMPSET opens, for the operators holding that right.
        /// </summary>
        public void doWeightUpConfig(object sender, EventArgs e)
        {
            if (!Limit.LIMIT_NPOS_RELECTRONWEIGH_TEMPSET) return;
            ObjectFactory.Create<PageAction>(typeof(RetailBillSetWeighBeamAction)).ExecuteModal();
        }

        /// <summary>
        /// 称重上传 (btnIweightUp): the scale's own control, as the retail settings' 重量盘设置 opens
        /// it; nothing opens where the control is not installed.
        /// </summary>
        public void doIweightUp(object sender, EventArgs e)
        {
            if (TFunWeight.CheckOCX())
            {
                TFunWeight.CreateInstance().SetDev();
            }
        }

        /// <summary>
        /// 电子称数据上传 (btnWeightUpHelpe): the scale barcode format (条码秤设置) that the retail
        /// settings pages open, by which the scale's barcodes are read.
        /// </summary>
        public void doWeightUpHelpe(object sender, EventArgs e)
        {
            new CarpaClient.Bill.RetailBill.BarCodeScaleConfigAction().ExecuteModal();
        }
        #endregion

        #region 表头、表体
        /// <summary>
        /// 表体经手人 (the two euser selector columns) changed: the bill is marked changed, as the
        /// other header and grid edits do.
        /// </summary>
        public void doEUserChange(object sender, ColumnChangeEventArgs e)
        {
            doDataChange(sender, e);
        }

        /// <summary>
        /// 明细删除前: a selected row carrying a coupon code is not deleted (the rule of DoRowDeleting).
        /// </summary>
        public void doDetailGridRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Galbenia.Windows.Controls.DataGrid grid = sender as Galbenia.Windows.Controls.DataGrid;
            IHashObject row = grid == null ? null : grid.SelectedRowData;
            if (row != null && !string.IsNullOrEmpty(row.GetValue<string>("couponcode", "")))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 明细删除后: the goods bills' doRowDeleted (the header opens again once the grid is empty).
        /// </summary>
        public void doDetailGridRowDeleted(object sender, EventArgs e)
        {
            doRowDeleted(sender, e);
        }

        /// <summary>
        /// 序列号选中: the serial panel shows the serials the row now holds, as when the row is selected.
        /// </summary>
        public void doGetSerialCellValue(object sender, SelectorSelectedEventArgs e)
        {
            doLoadSerial(Form.Grid, e);
        }

        #endregion

        #region 快捷键
        /// <summary>
        /// 快捷键:输入实收金额
        /// </summary>
        public void doSsFocus(object sender, EventArgs e)
        {
            if (Form.btnInputMoney.IsVisible && Form.btnInputMoney.IsEnabled)
            {
                Form.btnInputMoney.DoClick();
            }
        }

        /// <summary>
        /// 快捷键:收现 (焦点至实收)
        /// </summary>
        public void doSx(object sender, EventArgs e)
        {
            if (Form.TotalInmoney.IsVisible && Form.TotalInmoney.IsEnabled)
            {
                Form.TotalInmoney.Focus();
            }
        }

        /// <summary>
        /// 快捷键:商品编码
        /// </summary>
        public void doPjtm(object sender, EventArgs e)
        {
            if (Form.entryCode.IsVisible && Form.entryCode.IsEnabled)
            {
                Form.entryCode.Focus();
            }
        }

        /// <summary>
        /// 快捷键:明细表体
        /// </summary>
        public void doGridFocus(object sender, EventArgs e)
        {
            Form.Grid.Focus();
        }

        /// <summary>
        /// 快捷键:过账
        /// </summary>
        public void doAuditBill(object sender, EventArgs e)
        {
            if (Form.VaildataSave.IsEnabled && Form.VaildataSave.IsVisible)
            {
                Form.VaildataSave.DoClick();
            }
        }

        /// <summary>
        /// 快捷键:折扣
        /// </summary>
        public void doKlFocus(object sender, EventArgs e)
        {
            if (Form.Discount.IsVisible && Form.Discount.IsEnabled)
            {
                Form.Discount.Focus();
            }
        }

        /// <summary>
        /// 快捷键:价格等级
        /// </summary>
        public void doSelPrice(object sender, EventArgs e)
        {
            if (Form.PriceType.IsVisible && Form.PriceType.IsEnabled)
            {
                Form.PriceType.Focus();
            }
        }

        /// <summary>
        /// 快捷键:读取草稿
        /// </summary>
        public void doLoadDraftBill(object sender, EventArgs e)
        {
            if (Form.LoadDraft.IsVisible)
            {
                Form.LoadDraft.DoClick();
            }
        }
        #endregion

        #region 单据助手
        /// <summary>
        /// 上传图片
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            if (Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled && Form.BillAssistant.IsVisible)
            {
                IHashObject para = new HashObject();
                para["readonly"] = Form.hdnGridReadOnly.Value.ToString();
                para["billtype"] = Form.BillType.Value;
                para["billindextype"] = 0;
                para["billnumberid"] = Form.BillNumberId.Value;
                para["guid"] = Pack.BillGuid;
                QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
                para.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
            }
        }

        /// <summary>
        /// 商品说明
        /// </summary>
        public void doBtnExplain(object sender, EventArgs e)
        {
            if (Form.btnExplain.IsVisible && Form.btnExplain.IsEnabled && Form.BillAssistant.IsVisible)
                new StatUtils().doBtnExplain();
        }
        #endregion

        #region 收款
        public void doGatheringWx(object sender, EventArgs e)
        {
            DoGathering(sender, e, 2);
        }

        public void doGatheringAlipay(object sender, EventArgs e)
        {
            DoGathering(sender, e, 1);
        }

        /// <summary>
        /// Rows carrying a coupon code cannot be deleted. A null event or row is ignored.
        /// </summary>
        internal void DoRowDeleting(object sender, DataGridRowDeletingEventArgs e)
        {
            if (e == null || e.RowData == null)
            {
                return;
            }
            IHashObject row = e.RowData as IHashObject;
            if (row != null && !string.IsNullOrEmpty(row.GetValue<string>("couponcode", "")))
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region 仓库商品约束
        public IList GetKtypeCargo(string ktypeid)
        {
            return Service.GetKtypeCargo(ktypeid);
        }

        public string GetCustomerCodeByBtype(string ptypeid, string dealBtypeID)
        {
            return Service.GetCustomerCodeByBtype(ptypeid, dealBtypeID);
        }
        #endregion

        #region IPromoBill 成员
        /// <summary>
        /// 参与促销: the pagers take the bundle grid when the combination style is ticked.
        /// </summary>
        internal void DoPromoClick(object sender, EventArgs e)
        {
            PromoForBillRun promo = new PromoForBillRun(this) { PromoId = Convert.ToInt32(Form.PromoRuleId.Value) };
            promo.PromoRun(Pack.UsedCombinationStyle());
        }

        internal void DoPromoCloseClick(object sender, EventArgs e)
        {
            PromoClear();
        }

        public bool PromoCheckFilter()
        {
            XWGrid grid = PromoGrid();
            grid.DataSource = grid.SaveData();
            IHashObject data = Form.SaveData(false, true).Clone(true);
            data["atid"] = 0;
            Bill bill = new AppBillUtils(Pack).GetBill<Bill>(data);

            if (UIUtils.CheckAlert(UserConfig.Gridtype != 2 && UserConfig.Gridtype != 4, "单据格式为扣率格式或全部格式下才能使用促销！"))
                return false;
            if (bill.promoruleid > 0)
            {
                UIUtils.CheckError(true, "当前不允许执行多次促销方案!");
                return false;
            }
            if (!CursorControl.doSaveCheckOld(bill, Pack) || !CursorControl.CheckDetailsData(bill, grid, Pack.BillType, Pack.UsedCombinationStyle() ? 3 : 0))
                return false;
            if (base.CheckCargoIsEmpty(data, false)) return false;
            if (CheckCustomFreeItem(data)) return false;
            if (CheckGoodsnumIsEmpty(data)) return false;
            return true;
        }

        public IHashObject PromoInParams()
        {
            IHashObject param = new HashObject();
            param["ktypeid"] = Form.Stock.Value;
            param["vipid"] = Form.VipCardNo.Value == null || string.IsNullOrEmpty(Form.VipCardNo.Value.ToString())
                ? ""
                : Form.VipCardNo.Tag;
            param["stypeid"] = Form.Subsite.Value;
            param["ptypeid"] = GetDetailsPtypeID();
            param["dealbtypeid"] = Form.Btype.Value;
            param["btypeid"] = Form.Btype.Value;
            param["etypeid"] = Form.Employee.Value;
            return param;
        }

        public void SaveBeforePromoteData(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            IHashObject data = Form.SaveData(false, true).Clone(true);
            data["beforepromobillnumberid"] = Form.BeforePromoBillnumberId.Value;
            Service.SaveBeforePromoteData(data, onSuccess);
        }

        public void PromoRollBack()
        {
            int beforepromobillnumberid = Convert.ToInt32(Form.BeforePromoBillnumberId.Value);
            IList oldLst = Form.Grid.SaveData();
            Service.LoadBeforePromoteData(beforepromobillnumberid, (objs) =>
            {
                if (objs == null) return;
                Form.BillData.Promo = new Bill();
                Form.BillData.Promo.promoruleid = 0;
                Form.BillData.Promo.totalpromomoney = 0;
                Form.Source["BeforePromoteIsCleared"] = true;
                Pack.UpdateUI(objs, UIUtils.GetDependValues(objs), new List<string> { "details", "PO" });
                OnReview position = Form.EventInfo.Review["FormatChange"] as OnReview;
                if (position != null)
                {
                    position(oldLst, null);
                }
            });
        }

        public void PromoClear()
        {
            MessageBox.Confirm("取消促销后单据数据将恢复至促销前，是否继续?", (result) =>
            {
                if (result)
                {
                    PromoRollBack();
                }
            });
        }

        private XWGrid PromoGrid()
        {
            return Pack.UsedCombinationStyle() ? Form.GridCombination : Form.Grid;
        }

        /// <summary>
        /// The typeid of every row of the promoted grid, joined with commas.
        /// </summary>
        private string GetDetailsPtypeID()
        {
            string ids = string.Empty;
            foreach (IHashObject row in PromoGrid().SaveData())
            {
                string id = row.GetValue<string>("typeid");
                ids = string.IsNullOrEmpty(ids) ? id : ids + "," + id;
            }
            return ids;
        }
        #endregion
    }
}
