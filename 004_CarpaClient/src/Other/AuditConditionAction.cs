/*
 * Collects audit filter conditions for a voucher type and turns the form's checkboxes and range
 * inputs into one hash of settings plus a readable summary. Initialize reads the voucher type and
 * level, wires every option checkbox to ck_Click, and hides or sizes the inputs for that voucher
 * type. ck_Click, CheckAllSeled and DoAll keep the "all" checkbox in step with the individual
 * options, so that "all" is checked exactly when no option is. DoLoaded restores saved dropdown
 * choices, and DoOK validates the checked ranges, fills data and conText, then calls the form's
 * DoOk.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaServer.Other.Proxy;
using CarpaClient;

namespace CarpaClient.Other
{
    public class AuditConditionAction : PageAction<AuditConditionForm, AuditConditionServiceProxy>
    {
        /// <summary>
        /// Required page parameter, cast straight from its integer value; it decides which options
        /// are shown and which ones DoOK may send as true.
        /// </summary>
        VchType vchType;
        int level;
        public IHashObject formData;
        /// <summary>
        /// Filled by DoOK just before Form.DoOk: one boolean per checkbox DataField, the selected
        /// ranges, and the vchtype, level and conditiontext entries.
        /// </summary>
        public IHashObject data;
        /// <summary>
        /// Human-readable list of the chosen conditions, rebuilt from empty on every DoOK call and
        /// also stored under "conditiontext".
        /// </summary>
        public string conText;
        public override void Initialize()
        {
            base.Initialize();
            vchType =(VchType)PageParams.GetValue<int>("vchtype");
            // Level is optional and falls back to 0 when the page parameter is missing.
            level = PageParams.GetValue<int>("level", 0);
            BindClick();
            // Previously saved conditions, if any; DoLoaded only uses them when this is non-null
            // and non-empty.
            formData = ServerContext["obj"] as IHashObject;
            Form.total1.DecimalScale = Form.total2.DecimalScale = DitDefInfo.DitTotal;
            Form.qty1.DecimalScale = Form.qty2.DecimalScale = DitDefInfo.DitQty;
            // Precision is 10 integer digits plus the scale, so with DitQty = 4 the quantity boxes
            // allow a precision of 14 with 4 decimals.
            Form.qty1.DecimalPrecision = Form.qty2.DecimalPrecision = 10 + DitDefInfo.DitQty;
            Form.total1.DecimalPrecision = Form.total2.DecimalPrecision = 10 + DitDefInfo.DitTotal;
            // Physical stock vouchers show only the quantity range; price, total, cost-price,
            // margin and the CkXy/CkYs options are hidden.
            if (VchTypeHelper.PhysicalStocksVchtypes(vchType))
            {
                Form.CkCostPrice.IsVisible = false;
                Form.PricePanel.IsVisible = false;
                Form.TotalPanel.IsVisible = false;
                Form.QtyPanel.IsVisible = true;
                Form.MlPanel.IsVisible = false;
                Form.CkXy.IsVisible = false;
                Form.CkYs.IsVisible = false;
            }
            if (vchType == VchType.interphaseVchtypes || vchType == VchType.interorderVchtypes)
            {
                // These two voucher types allow negative amount ranges, down to -999999999.
                Form.total1.MinValue = new decimal(-999999999);
                Form.total2.MinValue = new decimal(-999999999);
            }
        }
        /// <summary>
        /// Hooks ck_Click to every checkbox directly on the form except CkAll, so changing any
        /// single option re-evaluates the "all" box.
        /// </summary>
        private void BindClick()
        {
            foreach (IControl control in Form.Controls)
            {
                if (control is CheckBox)
                {
                    CheckBox filename = control as CheckBox;
                    if (filename.Name != Form.CkAll.Name)
                    {
                        filename.Click += ck_Click;
                    }
                }
            }
        }
        /// <summary>
        /// A newly checked option always clears CkAll first; CheckAllSeled then recomputes CkAll
        /// from the options that are both visible and checked.
        /// </summary>
        internal void ck_Click(object sender, EventArgs e)
        {
            CheckBox CK = sender as CheckBox;
            if (CK.IsChecked)
            {
                Form.CkAll.IsChecked = false;
            }
            CheckAllSeled();
        }
        private void CheckAllSeled()
        {
            // Set when at least one counted option is checked; CkAll ends up as its inverse, so
            // with nothing selected CkAll becomes checked again.
            bool isAll = false;

            if (Form.PricePanel.IsVisible && Form.CkPrice.IsChecked)
            {
                isAll = true;
            }
            if (Form.CkCostPrice.IsVisible && Form.CkCostPrice.IsChecked)
            {
                isAll = true;
            }
            if (Form.TotalPanel.IsVisible && Form.CkPrice.IsChecked)
            {
                isAll = true;
            }
            // Unlike the other tests, this one counts CkTotal whether or not its panel is visible.
            if (Form.CkTotal.IsChecked)
            {
                isAll = true;
            }
            if (Form.QtyPanel.IsVisible && Form.CkQty.IsChecked)
            {
                isAll = true;
            }
            if (Form.MlPanel.IsVisible && Form.CkMl.IsChecked)
            {
                isAll = true;
            }
            if (Form.CkXy.IsVisible && Form.CkXy.IsChecked)
            {
                isAll = true;
            }
            if (Form.CkYs.IsVisible && Form.CkYs.IsChecked)
            {
                isAll = true;
            }
            if (!isAll)
            {
                Form.CkAll.IsChecked = true;
            }
            else
            {
                Form.CkAll.IsChecked = false;
            }
        }
        /// <summary>
        /// Checking CkAll unchecks every other checkbox. Unchecking it sets it back to checked
        /// unless some other checkbox is already checked, so CkAll can only stay cleared while a
        /// specific condition is selected.
        /// </summary>
        internal void DoAll(object sender, EventArgs e)
        {
            if (Form.CkAll.IsChecked)
            {
                foreach (IControl control in Form.Controls)
                {
                    if (control is CheckBox)
                    {
                        if (control.Name != "CkAll")
                        {
                            ((control as CheckBox)).IsChecked = false;
                        }
                    }
                }
            }
            else
            {
                bool IsAll = true;
                foreach (IControl control in Form.Controls)
                {
                    if (control is CheckBox)
                    {
                        if (control.Name != "CkAll")
                        {

                            if (((control as CheckBox)).IsChecked == true)
                            {
                                IsAll = false;
                                // A single checked option is enough to decide, so the scan stops
                                // there.
                                break;
                            }
                        }

                    }
                }
                Form.CkAll.IsChecked = IsAll;
                
            }
        }

        internal void DoOK(object sender, EventArgs e)
        {
            data = new HashObject();
            data["vchtype"] = (int)vchType;
            data["level"] = level;
            // Snapshot of the "all" state: an option that is not ticked is still sent as true when
            // CkAll is checked. For example, with CkAll checked and CkQty unticked, CkQty's
            // DataField is stored as true.
            bool Cks = Form.CkAll.IsChecked;
            conText = string.Empty;
            foreach (IControl control in Form.Controls)
            {
                if (control is CheckBox)
                {
                    CheckBox filename = control as CheckBox;
                    // Each checkbox is matched by name against the known controls; checkboxes with
                    // no matching branch add nothing to data.
                    if (control.Name == Form.CkAll.Name)
                    {
                        data[filename.DataField] = Form.CkAll.IsChecked;
                        if (Form.CkAll.IsChecked)
                        {
                            conText += "全部审核；";
                        }
                    }
                    if (control.Name == Form.CkCostPrice.Name)
                    {
                        //只有销售出库调拨出库有此选项
                        if (VchTypeHelper.CheckSalePLiCostPVchTypes(vchType))
                        {
                            data[filename.DataField] = filename.IsChecked ? true : Cks;
                            if (Form.CkCostPrice.IsChecked)
                            {
                                conText += "售价≤成本价；";
                            }
                        }
                        else
                        {
                            // Voucher types without this option always send false, even when CkAll
                            // is checked.
                            data[filename.DataField] = false;
                        }
                    }

                    if (control.Name == Form.CkPrice.Name)
                    {
                        data[filename.DataField] = filename.IsChecked ? true : Cks;
                        // An unselected dropdown (SelectedIndex -1) falls back to its first item.
                        // The comparison sends the item's Text and the price type sends its Value,
                        // while the summary uses both Texts.
                        data[filename.DataField + "dx"] = Form.drpDx.Items[Form.drpDx.SelectedIndex == -1 ? 0 : Form.drpDx.SelectedIndex].Text;
                        data[filename.DataField + "price"] = Form.drpPrice.Items[Form.drpPrice.SelectedIndex == -1 ? 0 : Form.drpPrice.SelectedIndex].Value;
                        if (Form.CkPrice.IsChecked)
                        {
                            conText += "价格" + Form.drpDx.Items[Form.drpDx.SelectedIndex == -1 ? 0 : Form.drpDx.SelectedIndex].Text + Form.drpPrice.Items[Form.drpPrice.SelectedIndex == -1 ? 0 : Form.drpPrice.SelectedIndex].Text + "；";
                        }
                    }
                    if (control.Name == Form.CkTotal.Name)
                    {
                        data[filename.DataField] = filename.IsChecked ? true : Cks;
                        // Range values are stored first, then replaced with 0 in the else branch
                        // when the box is unticked, so an unticked range always reaches data as 0
                        // to 0.
                        data[filename.DataField + "total1"] = Form.total1.Value;
                        data[filename.DataField + "total2"] = Form.total2.Value;
                        if (Form.CkTotal.IsChecked)
                        {
                            // Empty input fails before Convert.ToDecimal runs on the text in the
                            // next two checks.
                            UIUtils.CheckError((Galbenia.Windows.Common.CustomString.Empty(Form.total1.Text) || Galbenia.Windows.Common.CustomString.Empty(Form.total2.Text)), "请输入金额！");
                            //出错先判断等于（和下一条顺序不要变）
                            AppUtilsClient.CheckMessageAndForcus((Convert.ToDecimal(Form.total1.Text) == Convert.ToDecimal(Form.total2.Text)), "起始金额必须小于终止金额！", Form.total1);
                            AppUtilsClient.CheckMessageAndForcus((Convert.ToDecimal(Form.total1.Text) > Convert.ToDecimal(Form.total2.Text)), "起始金额不能大于终止金额！", Form.total1);
                            // Uses the raw text of the boxes, so the summary shows the values
                            // exactly as typed.
                            conText += "单据金额从" + Form.total1.Text + "到" + Form.total2.Text + "审核；";
                        }
                        else
                        {
                            data[filename.DataField + "total1"] = 0;
                            data[filename.DataField + "total2"] = 0;
                        }
                    }
                    if (control.Name == Form.CkQty.Name)
                    {
                        data[filename.DataField] = filename.IsChecked ? true : Cks;
                        data[filename.DataField + "qty1"] = Form.qty1.Value;
                        data[filename.DataField + "qty2"] = Form.qty2.Value;
                        if (Form.CkQty.IsChecked)
                        {
                            UIUtils.CheckError((Galbenia.Windows.Common.CustomString.Empty(Form.qty1.Text) || Galbenia.Windows.Common.CustomString.Empty(Form.qty2.Text)), "请输入数量！");
                            //出错先判断等于（和下一条顺序不要变）
                            AppUtilsClient.CheckMessageAndForcus((Convert.ToDecimal(Form.qty1.Text) == Convert.ToDecimal(Form.qty2.Text)), "起始数量必须小于终止数量！", Form.qty1);
                            AppUtilsClient.CheckMessageAndForcus((Convert.ToDecimal(Form.qty1.Text) > Convert.ToDecimal(Form.qty2.Text)), "起始数量不能大于终止数量！", Form.qty1);
                            conText += "单据数量从" + Form.qty1.Text + "到" + Form.qty2.Text + "审核；";
                        }
                        else
                        {
                            data[filename.DataField + "qty1"] = 0;
                            data[filename.DataField + "qty2"] = 0;
                        }
                    }
                    if (filename.Name == Form.CkMl.Name)
                    {
                        //只有销售出库调拨出库有此选项
                        if (VchTypeHelper.CheckSalePLiCostPVchTypes(vchType) && !VchTypeHelper.OrderVchtypes(vchType) && vchType != VchType.CVACTION_321)
                        {
                            data[filename.DataField] = filename.IsChecked ? true : Cks;
                            // The margin inputs have no scale or precision settings in Initialize,
                            // unlike the total and quantity inputs.
                            data[filename.DataField + "ml1"] = Form.ml1.Value;
                            data[filename.DataField + "ml2"] = Form.ml2.Value;
                            if (Form.CkMl.IsChecked)
                            {
                                UIUtils.CheckError((Galbenia.Windows.Common.CustomString.Empty(Form.ml1.Text) || Galbenia.Windows.Common.CustomString.Empty(Form.ml2.Text)), "请输入毛利值！");
                                //出错先判断等于（和下一条顺序不要变）
                                AppUtilsClient.CheckMessageAndForcus((Convert.ToDecimal(Form.ml1.Text) == Convert.ToDecimal(Form.ml2.Text)), "起始毛利必须小于终止毛利！", Form.ml1);
                                AppUtilsClient.CheckMessageAndForcus((Convert.ToDecimal(Form.ml1.Text) > Convert.ToDecimal(Form.ml2.Text)), "起始毛利不能大于终止毛利！", Form.ml1);
                                conText += "单据毛利从" + Form.ml1.Text + "到" + Form.ml2.Text + "审核；";
                            }
                            else
                            {
                                data[filename.DataField + "ml1"] = 0;
                                data[filename.DataField + "ml2"] = 0;
                            }
                        }
                        else
                        {
                            data[filename.DataField] = false;
                        }
                    }

                    if (filename.Name == Form.CkXy.Name)
                    {
                        //只有销售出库调拨出库有此选项
                        if (VchTypeHelper.CheckSalePLiCostPVchTypes(vchType) && !VchTypeHelper.OrderVchtypes(vchType) && vchType != VchType.CVACTION_321)
                        {
                            data[filename.DataField] = filename.IsChecked ? true : Cks;
                            if (Form.CkXy.IsChecked)
                            {
                                // The checkbox's own caption is used as its summary entry.
                                conText += Form.CkXy.Text + "；";
                            }
                        }
                        else
                        {
                            data[filename.DataField] = false;
                        }
                    }

                    if (filename.Name == Form.CkYs.Name)
                    {
                        //只有销售出库调拨出库有此选项
                        if (VchTypeHelper.CheckSalePLiCostPVchTypes(vchType) && !VchTypeHelper.OrderVchtypes(vchType) && vchType != VchType.CVACTION_321)
                        {
                            data[filename.DataField] = filename.IsChecked ? true : Cks;
                            if (Form.CkYs.IsChecked)
                            {
                                conText += Form.CkYs.Text + "；";
                            }
                        }
                        else
                        {
                            data[filename.DataField] = false;
                        }
                    }
                }
            }
            // The summary keeps the order of Form.Controls, with each entry ending in the
            // full-width separator.
            data["conditiontext"] = conText;
            // data and conText are fully built before the form is told the dialog is accepted.
            Form.DoOk();
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            // With no saved conditions the dialog opens with CkAll checked and leaves the
            // dropdowns untouched.
            if (formData == null || formData.Count == 0)
            {
                Form.CkAll.IsChecked = true;
                return;
            }
            //联动选择框体
            this.Form.drpDx.Value = this.formData.GetValue<string>("ckpricedx");
            // Only the two price dropdowns are restored here; checkbox and range values are not
            // set from formData in this method.
            this.Form.drpPrice.Value = this.formData.GetValue<string>("ckpriceprice");
        }

        public AuditConditionAction(AuditConditionForm form)
            : base(form)
        {
        }

        public AuditConditionAction()
        {
        }

        protected override AuditConditionForm CreateForm()
        {
            // The form layout is loaded from the GAML resource at this relative path.
            return GamlReader.LoadForm<AuditConditionForm>("Other/AuditCondition.gaml");
        }
    }
}
