/*
 * Sets up the goods-bill form once it has loaded and decides which of its controls the user may
 * edit. FormLoaded picks the print report's grids and name and runs the parameterless FormLoaded
 * overload. It then binds custom events for new bills and passes bills opened in the
 * SaveNoPassClear state. The other methods read and write shared state: GoodsBillState's open
 * state and read-only flag, VchModel, and GoodsBill.OrderModiDly. With these they lock fields,
 * show the flow-audit level panels, and colour text red or black for copied bills.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using System.Linq;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;

using CarpaClient.Controls;
using CarpaClient.Custom;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using Label = Galbenia.Windows.Controls.Label;


namespace CarpaClient.Bill
{
    public abstract partial class GoodsPage<S> : BillPage<S> where S : WebServiceProxy
    {
        #region FormLoaded

        internal void FormLoaded(object sender, EventArgs e)
        {
            Form.BillType.SelectedIndex = Convert.ToInt32(ServerContext["billtype"]);
            Form.PrintReport.ReportName = GoodsBill.FormTitle;
            // When the second grid is visible, both grids are printed, named in one
            // comma-separated string.
            if ((Form.Grid2 as DataGrid).IsVisible)
            {
                Form.PrintReport.Grid = "Grid,Grid2";
            }

            #region 组合商品打印明细
            // For item bills this block replaces the grid list and report name set just above, so
            // the Grid2 choice made there no longer applies.
            if (VchTypeHelper.IsItemBill(VchModel.VchType))
            {
                string reportname = VchModel.VchType == VchType.ItemSaleOrder ? "组合套件销售订单" : "组合套件销售单";
                // With the ItemSalePrint setting on, ExpenseGrid prints next to Grid and the
                // report name gets a suffix.
                if (SysCon.ItemSalePrint)
                {
                    Form.PrintReport.Grid = "Grid,ExpenseGrid";
                    Form.PrintReport.ReportName = reportname + "明细商品分表";
                }
                else
                {
                    Form.PrintReport.Grid = "Grid";
                    Form.PrintReport.ReportName = reportname;
                }
            }
            #endregion

            // The parameterless overload runs only after the print settings above are in place.
            FormLoaded();

            // Custom events are bound only on new bills whose Dtype or Etype already holds text
            // when the form loads.
            if (GoodsBillState.BillOpenState == BillOpenState.New)
            {
                if (!string.IsNullOrEmpty(Form.Dtype.Text))
                {
                    CarpaClient.Custom.CustomHelper.BindEventsForDepencyObject(Form, Form.Dtype);
                }
                if (!string.IsNullOrEmpty(Form.Etype.Text))
                {
                    CarpaClient.Custom.CustomHelper.BindEventsForDepencyObject(Form, Form.Etype);
                }
            }

            #region 单据保存不审不结
            // A bill opened in the SaveNoPassClear state is passed straight after loading.
            if (GoodsBillState.BillOpenState == BillOpenState.SaveNoPassClear)
            {
                GoodsBill.BillPass();
            }
            #endregion
            // Report fields are set last, after every setting above has been applied to the form.
            ReportCommons.SetReportFields(Form);
        }
        #endregion

        #region Page Controls
        #region CanModifyBill
        /// <summary>
        /// Print preview returns true before the permission check and the server call. Otherwise
        /// the user needs view rights on limit 409, and only server results 0 or 1 count as
        /// modifiable.
        /// </summary>
        private bool CanModifyBill(BillOpenState billOpenState)
        {
            if (billOpenState == BillOpenState.PrintPreview)
            {
                return true;
            }
            if (!LimitUtils.Limit(409, OperatorLimit.View)) return false;
            int result = Service.CanModifyBill(
                (int)VchModel.VchType,
                VchModel.VchCode);
            return result == 0 || result == 1;
        }
        #endregion

        #region SetOrderAtypeReadOnly
        /// <summary>
        /// The return value is true when Atype and GatherTotal may be edited, and it is also stored
        /// in GoodsBill.OrderModiDly.
        /// </summary>
        public bool SetOrderAtypeReadOnly()
        {
            bool allowReadOnlyflag = false;
            // OrderModiDly starts as true, so bill types outside the three checked below return
            // false and leave it true.
            GoodsBill.OrderModiDly = true;
            if (!VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.SaleBill, VchType.ItemSale, VchType.ItemSaleOrder }))
            {
                return allowReadOnlyflag;
            }
            // A copied bill, a user without modify rights, or IniOver equal to 0 locks both
            // fields, clears OrderModiDly and returns false.
            if (GoodsBillState.BillOpenState == BillOpenState.Copy ||
                !LimitUtils.Limit((int)VchModel.VchType, OperatorLimit.Modify) ||
                SysData.IniOver == 0)
            {
                Form.Atype.IsReadOnly = !allowReadOnlyflag;
                Form.GatherTotal.IsReadOnly = !allowReadOnlyflag;
                GoodsBill.OrderModiDly = false;
                return allowReadOnlyflag;
            }
            // An unsaved bill (VchCode 0) returns false without touching the fields, so
            // OrderModiDly stays true.
            if (VchModel.VchCode == 0) return allowReadOnlyflag;
            // The server check is sent mode "M" with the current voucher as the old code and 0 as
            // the new code.
            IHashObject Inputparam = new HashObject();
            Inputparam["cmode"] = "M";
            Inputparam["oldvchcode"] = VchModel.VchCode;
            Inputparam["newvchcode"] = 0;
            Inputparam["vchtype"] = VchModel.VchType;
            int result = Service.CanModiOrderBill(Inputparam);
            allowReadOnlyflag = result == 0;
            // When the gathered total is not zero, editing also needs the AllowModBill setting and
            // view rights on limit 761. For example, a total of 50 with AllowModBill off gives
            // false.
            if (allowReadOnlyflag && FormatData.StringToTotal(Form.GatherTotal.Text) != 0)
            {
                allowReadOnlyflag = allowReadOnlyflag && SysCon.AllowModBill && LimitUtils.Limit(761, OperatorLimit.View);
            }
            if (SysData.IniOver == 0) allowReadOnlyflag = false;
            Form.Atype.IsReadOnly = !allowReadOnlyflag;
            Form.GatherTotal.IsReadOnly = !allowReadOnlyflag;
            // Btype and BillDate are only disabled here and are never re-enabled when editing is
            // allowed.
            if (!allowReadOnlyflag)
            {
                Form.Btype.IsEnabled = allowReadOnlyflag;
                Form.BillDate.IsEnabled = allowReadOnlyflag;
            }
            if (SysData.IniOver == 0 && result == -827)
            {
                Form.Btype.IsEnabled = false;
                Form.BillDate.IsEnabled = false;
            }
            GoodsBill.OrderModiDly = allowReadOnlyflag;
            return allowReadOnlyflag;
        }
        #endregion

        #region BillAudit

        #region 流程审核
        private void BillAudit()
        {
            // Skipped for unsaved bills, for print preview, and when modifying an order-type bill.
            if (Convert.ToInt32(Form.VchCode.Value) == 0 || GoodsBillState.BillOpenState == BillOpenState.PrintPreview || (GoodsBillState.BillOpenState == BillOpenState.Modify && VchTypeHelper.OrderVchtypes(VchModel.VchType))) return;
            // FlowAudit holds "titles" and "names". "@nlevel" gives the number of levels, and
            // level i uses the 1-based keys "@szname{i+1}" and the controls PanleP{i+1}, P{i+1}
            // and P{i+1}Name.
            IHashObject audithas = ServerContext["FlowAudit"] as IHashObject;
            IHashObject textsHas = audithas.GetValue<IHashObject>("titles");
            IHashObject nameHas = audithas.GetValue<IHashObject>("names");

            // Drafts at 3 or above, or a canAudit value of -1, end the method here. The panels are
            // hidden and cleared only if the inner type or draft condition also holds; otherwise
            // they are left unchanged.
            if (VchModel.Draft >= 3 || Convert.ToInt32(ServerContext["canAudit"]) == -1)
            {
                if (VchModel.Draft >= 3 || VchTypeHelper.OrderVchtypes(VchModel.VchType) || VchTypeHelper.PhysicalStocksVchtypes(VchModel.VchType) || VchModel.VchType == VchType.WarehouseIndistinct)
                    for (int i = 0; i < textsHas.GetValue("@nlevel", 0); i++)
                    {
                        Form.FindControl<Galbenia.Windows.Controls.HBlock>("PanleP" + (i + 1)).IsVisible = false;
                        Form.FindControl<Label>("P" + (i + 1)).Text = string.Empty;
                        Form.FindControl<Label>("P" + (i + 1) + "Name").Text = string.Empty;
                    }
                return;
            }
            for (int i = 0; i < textsHas.GetValue("@nlevel", 0); i++)
            {
                // The condition holds only for i == 1, so AuditBlock is shown only once a second
                // level exists. With nlevel 3, panels 1 to 3 are shown and AuditBlock becomes
                // visible on the second pass.
                if (i > 0 && i <= 1) Form.AuditBlock.IsVisible = true;
                Form.FindControl<Galbenia.Windows.Controls.HBlock>("PanleP" + (i + 1)).IsVisible = true;
                Form.FindControl<Label>("P" + (i + 1)).Text = textsHas.GetValue("@szname" + (i + 1), string.Empty) + "：";
                string x = nameHas.GetValue<string>("@szname" + (i + 1), string.Empty);
                // Names longer than 10 characters are cut to their first 10, so a 14-character
                // name loses its last 4.
                x = x.Length > 10 ? x.Substring(0, 10) : x;
                Form.FindControl<Label>("P" + (i + 1) + "Name").Text = x;
            }
        }
        #endregion

        #endregion

        #region SetControlsReadOnly

        public virtual void SetControlsReadOnly(bool readOnlyFlag = false)
        {
            // The read-only flag is only ever set to true here, never cleared, so a value set
            // earlier still stands.
            if (GoodsBillState.BillOpenState == BillOpenState.PrintPreview
                && !LimitUtils.Limit((int)VchModel.VchType, OperatorLimit.Modify))
            {
                GoodsBillState.BillReadOnlyFlag = true;
            }

            // Union queries are always read-only and move the bill into the PreModify state.
            if (PageParams.GetValue("isunionquery", false))
            {
                GoodsBillState.BillReadOnlyFlag = true;
                GoodsBillState.BillCurrentState = BillCurrentState.PreModify;
            }
            // A default discount of "0" is shown as blank.
            Form.DefDiscount.Text = Form.DefDiscount.Text.ToString() == "0" ? string.Empty : Form.DefDiscount.Text;
            ControlUtils.SetTextChange(Form.Controls, "A", GoodsBillState.BillReadOnlyFlag);

            Form.PriceType.IsEnabled = !GoodsBillState.BillReadOnlyFlag;
            Form.FeeAutoAllot.IsEnabled = !GoodsBillState.BillReadOnlyFlag;

            // The grid follows the flag computed above, so the two checks before it must come
            // first.
            Form.Grid.IsReadOnly = GoodsBillState.BillReadOnlyFlag;

            // In print preview, Atype and GatherTotal are assigned on every call. They become
            // read-only only for the multi-account value and are made editable otherwise.
            if (GoodsBillState.BillOpenState == BillOpenState.PrintPreview)
            {
                Form.VipCard.IsEnabled = false;
                // 【现金银行多账户】 实收款、优惠不可修改
                Form.Atype.IsReadOnly = Form.GatherTotal.IsReadOnly = (Form.Atype.Text.Trim() == "现金银行多账户" ? true : false);
            }

            VchType[] vchtypes = new VchType[] { VchType.AssetDisposal, VchType.FixedDispose };
            // NotAllowEtype locks Etype for everyone except super admins, quote types, the two
            // asset-disposal types and VipAdjustOrder.
            if (SysCon.NotAllowEtype
                && !UserInfo.IsSuperAdmin
                && !VchTypeHelper.AskQuoteVchtypes(VchModel.VchType)
                && !VchTypeHelper.CheckExists(VchModel.VchType, vchtypes)
                && VchModel.VchType != VchType.VipAdjustOrder)
            {
                Form.Etype.IsReadOnly = true;
            }

            // Full promotion is toggled only on bill types that support it, following the
            // read-only flag.
            if (VchTypeHelper.FullPromoVchTypes(VchModel.VchType))
            {
                Form.FullPromo.IsEnabled = !GoodsBillState.BillReadOnlyFlag;

            }

            // Read-only bills default to 1 grid row instead of 500, on both grids.
            Form.Grid.DefaultRowCount = Form.Grid2.DefaultRowCount = GoodsBillState.BillReadOnlyFlag ? 1 : 500;
            
        }
        #endregion
        #region SetRed

        /// <summary>
        /// true red，false black;
        /// </summary>
        public void SetRed(bool bred = false)
        {
            // Only copied bills are recoloured; any other open state leaves the colours unchanged.
            if (GoodsBillState.BillOpenState != BillOpenState.Copy) return;
            string textcolor = "Black";
            if (bred) textcolor = "Red";
            List<string> namelist = new List<string>();
            namelist.Add("BillNumber");
            namelist.Add("Btype");
            namelist.Add("Etype");
            namelist.Add("Dtype");
            namelist.Add("Ktype");
            namelist.Add("Ktype2");
            namelist.Add("Summary");
            namelist.Add("Mtype");
            namelist.Add("DefDiscount");
            namelist.Add("PreferenTotal");
            namelist.Add("Atype");
            namelist.Add("GatherTotal");
            namelist.Add("Money");
            namelist.Add("GatherBtype");
            namelist.Add("FeeAtype");
            namelist.Add("FeeBtype");
            namelist.Add("FeeAccount");
            namelist.Add("FeePayTotal");
            namelist.Add("FeeTotal");
            namelist.Add("FeeType");
            namelist.Add("ProcessingFeeTotal");
            namelist.Add("PriceType");
            // Controls in the list are treated as EditBase. Every GraspDynamicEdit is also
            // coloured, whatever its name.
            foreach (var control in Form.Controls)
            {
                if (namelist.Contains(control.Name))
                {
                    (control as EditBase).TextColor = textcolor;
                }
                if (control is GraspDynamicEdit)
                {
                    (control as GraspDynamicEdit).TextColor = textcolor;
                }
            }
            
            {
                // These controls are treated as labels and get both their label colour and their
                // text colour set.
                List<string> namelist1 = new List<string>();
                namelist1.Add("DivideTotal");
                namelist1.Add("ChangeQty3");
                namelist1.Add("ChangeTotal3");
                namelist1.Add("ChangeQty2");
                namelist1.Add("ChangeTotal2");
                namelist1.Add("ChangeQty1");
                namelist1.Add("ChangeTotal1");
                namelist1.Add("Part");
                foreach (var control in Form.Controls)
                {
                    if (namelist1.Contains(control.Name))
                    {
                        (control as Label).LabelTextColor = textcolor;
                        (control as Label).TextColor = textcolor;
                    }
                }
            }
        }
        #endregion

        #region GridRowRendering
        /// <summary>
        /// Applies to every row of a copied bill. Rows turn red when VchModel.RedWord is "T" and
        /// black for any other value, while other open states keep the default colour.
        /// </summary>
        private void GridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            if (GoodsBillState.BillOpenState != BillOpenState.Copy)
            {
                return;
            }
            string textcolor = "Black";
            if (VchModel.RedWord == "T")
            {
                textcolor = "Red";
            }
            e.TextColor = textcolor;
        }

        #endregion

        #region ShowTooltips

        private void ShowTooltips(GraspExpressionTextColumn column)
        {
        }
        #endregion

        #endregion
    }
}
