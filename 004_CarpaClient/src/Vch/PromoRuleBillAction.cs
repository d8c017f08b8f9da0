using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using MessageBoxConfirm = Galbenia.Windows.Controls.MessageBoxConfirm;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 促销政策单 (written after its callers, the menus LIMIT_CX and LIMIT_PRICE_PROMOTIONALRULEADD and
    /// ShowSalesPromotionAction, which pass "promoruleid" and "copy"; its form's handlers; its proxy
    /// PromoRuleBillServiceProxy; and its twins, the price rule ComplexRuleForPriceAction and the
    /// promotion query SelectSalesPromotionAction). BillState: 0 new, 1 not audited, 2 audited,
    /// 3 void (as ShowSalesPromotionAction reads the rows).
    /// </summary>
    public class PromoRuleBillAction : PageAction<PromoRuleBillForm, PromoRuleBillServiceProxy>
    {
        /// <summary>
        /// The rule's header and grids can be edited (a new rule, or a rule under Modify).
        /// </summary>
        private bool editing = true;

        public PromoRuleBillAction(PromoRuleBillForm form)
            : base(form)
        {
        }

        public PromoRuleBillAction()
        {
        }

        protected override PromoRuleBillForm CreateForm()
        {
            return GamlReader.LoadForm<PromoRuleBillForm>("Vch/PromoRuleBill.gaml");
        }

        #region 加载

        public void doFormLoaded(object sender, EventArgs e)
        {
            string promoRuleID = PageParams.GetValue<string>("promoruleid", string.Empty);
            if (string.IsNullOrEmpty(promoRuleID))
                NewRule();
            else
                LoadRule(promoRuleID);
        }

        /// <summary>
        /// A rule opened with "copy" = "1" keeps the copied content as a new, unsaved rule.
        /// </summary>
        private void LoadRule(string promoRuleID)
        {
            Service.GetPromoRuleBillData(promoRuleID, result =>
            {
                if (result == null) return;
                Form.DataSource = result;
                if (PageParams.GetValue<string>("copy", string.Empty) == "1")
                {
                    Form.PromoRuleID.Value = null;
                    Form.BillCode.Text = string.Empty;
                    Form.BillState.Value = 0;
                }
                editing = State == 0;
                RefreshUI();
            });
        }

        private void NewRule()
        {
            Form.DataSource = null;
            Form.PromoRuleID.Value = null;
            Form.BillState.Value = 0;
            editing = true;
            RefreshUI();
        }

        private int State
        {
            get { return Form.BillState.Value == null || Form.BillState.Value.ToString() == "" ? 0 : Convert.ToInt32(Form.BillState.Value); }
        }

        /// <summary>
        /// Header and grids follow the editing state, each config's tab its drop-down, and the
        /// buttons the rule's state: save and audit while editing; modify and delete for a rule
        /// not audited; return-check for an audited one; stop for one not yet void.
        /// </summary>
        private void RefreshUI()
        {
            IControl[] controls = new IControl[]
            {
                Form.BillCode, Form.FullName, Form.Subsite, Form.PromoStylePtype, Form.PromoStyleDiscount,
                Form.VipConfig, Form.Kconfig, Form.EmployeeConfig, Form.PtypeConfig, Form.BtypeConfig,
                Form.CalculateStyle, Form.BindType, Form.ReachCondition, Form.GiftsType, Form.AccumulatedProfits,
                Form.DoubleDiscount, Form.StartDate, Form.EndDate, Form.StartTime, Form.EndTime, Form.Comment,
                Form.rad1, Form.rad2, Form.rad3
            };
            foreach (IControl item in controls)
            {
                if (item is ITextEditControl && !(item is NumberEdit))
                    (item as ITextEditControl).IsReadOnly = !editing;
                else
                    item.IsEnabled = editing;
            }
            RefreshPeriod();
            foreach (DataGrid grid in Grids)
                grid.IsReadOnly = !editing;
            RefreshTabs();

            int state = State;
            Form.Save.IsEnabled = editing;
            Form.SaveClose.IsEnabled = editing;
            Form.Aduit.IsEnabled = editing;
            Form.Add.IsEnabled = !editing || state != 0;
            Form.Modify.IsEnabled = !editing && state == 1;
            Form.Delete.IsEnabled = !editing && state == 1;
            Form.BtnReturnCheck.IsEnabled = !editing && state == 2;
            Form.Stop.IsEnabled = !editing && (state == 1 || state == 2);
        }

        private DataGrid[] Grids
        {
            get { return new DataGrid[] { Form.GridVipTab, Form.GridKTab, Form.GridEmployeeTab, Form.GridPtypeTab, Form.GridPromoTab, Form.GridBtypeTab }; }
        }

        /// <summary>
        /// A config's tab shows when its drop-down limits the rule to some members, stocks,
        /// employees, goods or units (any value but 0, as the price rule's tabs); a hidden tab's
        /// rows are not kept.
        /// </summary>
        private void RefreshTabs()
        {
            ShowTab(Form.VipConfig, Form.VipConfigTab, Form.GridVipTab);
            ShowTab(Form.Kconfig, Form.KConfigTab, Form.GridKTab);
            ShowTab(Form.EmployeeConfig, Form.EmployeeConfigTab, Form.GridEmployeeTab);
            ShowTab(Form.PtypeConfig, Form.PtypeConfigTab, Form.GridPtypeTab);
            ShowTab(Form.BtypeConfig, Form.BtypeConfigTab, Form.GridBtypeTab);
        }

        private static void ShowTab(DropDownEdit config, TabPage tab, DataGrid grid)
        {
            tab.IsVisible = (config.Value ?? "0").ToString() != "0";
            if (!tab.IsVisible)
                grid.DataSource = null;
        }

        /// <summary>
        /// The period radios: rad2 enables the weekdays, rad3 the month choices (rad31 a day of
        /// the month, rad32 a week number and weekday); rad1 needs neither.
        /// </summary>
        private void RefreshPeriod()
        {
            bool byWeek = editing && Form.rad2.IsChecked == true;
            bool byMonth = editing && Form.rad3.IsChecked == true;
            for (int i = 1; i <= 7; i++)
                ((CheckBox)Form.FindControl("PriceDay" + i)).IsEnabled = byWeek;
            Form.rad31.IsEnabled = byMonth;
            Form.rad32.IsEnabled = byMonth;
            Form.monthdays.IsEnabled = byMonth && Form.rad31.IsChecked == true;
            Form.rad32no.IsEnabled = byMonth && Form.rad32.IsChecked == true;
            Form.rad21weekday.IsEnabled = byMonth && Form.rad32.IsChecked == true;
        }

        /// <summary>
        /// PriceDay holds the ticked weekdays as digits ("135": Monday, Wednesday, Friday), as the
        /// price rule stores them.
        /// </summary>
        public void doPriceDayBind(object sender, EventArgs e)
        {
            string priceday = Form.PriceDay.Value == null ? string.Empty : Form.PriceDay.Value.ToString();
            for (int i = 1; i <= 7; i++)
                ((CheckBox)Form.FindControl("PriceDay" + i)).IsChecked = priceday.Contains(i.ToString());
        }

        private string PriceDayValue()
        {
            string priceday = string.Empty;
            for (int i = 1; i <= 7; i++)
            {
                if (((CheckBox)Form.FindControl("PriceDay" + i)).IsChecked)
                    priceday += i.ToString();
            }
            return priceday;
        }

        #endregion

        #region 表头

        public void doPromotConfigChange(object sender, EventArgs e)
        {
            PromoStyleLists.Refresh(sender as DropDownEdit, Form.PromoStylePtype, Form.PromoStyleDiscount);
        }

        public void doConfigChange(object sender, EventArgs e)
        {
            RefreshTabs();
        }

        public void doCalculateStyleChange(object sender, EventArgs e)
        {
            RefreshUI();
        }

        public void doRad1Checked(object sender, EventArgs e)
        {
            RefreshPeriod();
        }

        public void doRad2Checked(object sender, EventArgs e)
        {
            RefreshPeriod();
        }

        public void doRad3checked(object sender, EventArgs e)
        {
            RefreshPeriod();
        }

        #endregion

        #region 表格

        /// <summary>
        /// A grid whose rows were reset keeps the rule's editing state.
        /// </summary>
        public void doAfterRestGrid(object sender, EventArgs e)
        {
            ((DataGrid)sender).IsReadOnly = !editing;
        }

        public void doAfterRest(object sender, EventArgs e)
        {
            ((DataGrid)sender).IsReadOnly = !editing;
        }

        /// <summary>
        /// 选择规则时不能重复选择同一种卡类型 (as the price rule's card types).
        /// </summary>
        public void doVipTypeChange(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()))
                return;
            int count = 0;
            foreach (IHashObject item in e.Column.OwningGrid.SaveData())
            {
                if (item.GetValue<string>(e.Column.DataField, string.Empty) == e.Value.ToString())
                    count++;
            }
            if (count > 1)
            {
                Galbenia.Windows.Common.MessageBox.Show(string.Format("卡类型{0}不能重复选择", ((DropDownColumn)e.Column).GetListItemText(e.Value)));
                e.Cancel = true;
            }
        }

        public void doSelectionBeforeKC(object sender, EventArgs e)
        {
            CheckRepeat((DataGrid)sender);
        }

        public void doSelectionBeforeEC(object sender, EventArgs e)
        {
            CheckRepeat((DataGrid)sender);
        }

        public void doSelectionBeforeChangedpPC(object sender, EventArgs e)
        {
            CheckRepeat((DataGrid)sender);
        }

        public void doSelectionBeforeChanged(object sender, EventArgs e)
        {
            CheckRepeat((DataGrid)sender);
        }

        public void doSelectionBeforeBC(object sender, EventArgs e)
        {
            CheckRepeat((DataGrid)sender);
        }

        /// <summary>
        /// Before the selection leaves a row, the row's choice (the grid's first selector column)
        /// may not be one that another row already holds.
        /// </summary>
        private static void CheckRepeat(DataGrid grid)
        {
            IHashObject row = grid.SelectedRowData;
            if (row == null) return;
            XWSelectorColumn column = null;
            foreach (Column item in grid.Columns)
            {
                column = item as XWSelectorColumn;
                if (column != null) break;
            }
            if (column == null) return;
            string value = row.GetValue<string>(column.DataField, string.Empty);
            if (string.IsNullOrEmpty(value)) return;
            int count = 0;
            foreach (IHashObject item in grid.SaveData())
            {
                if (item.GetValue<string>(column.DataField, string.Empty) == value)
                    count++;
            }
            UIUtils.CheckError(count > 1, string.Format("{0}不能重复选择", row.GetValue<string>(column.DisplayField, value)));
        }

        /// <summary>
        /// A promotion's discount may not be below the operator's lowest discount.
        /// </summary>
        public void doChangeDiscount(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()))
                return;
            decimal minDiscount = Service.GetMinDiscountByEmployee(UserInfo.UserID);
            if (Convert.ToDecimal(e.Value) < minDiscount)
            {
                e.Cancel = true;
                UIUtils.CheckError(true, string.Format("折扣值小于您的最低折扣{0},不能保存,请确认后重试!", minDiscount.ToDiscountDisplay()));
            }
        }

        #endregion

        #region 打印

        /// <summary>
        /// The drop-downs print their texts, not their codes.
        /// </summary>
        public void DoGetMaster(object sender, ReportGetMasterDataEventArgs e)
        {
            foreach (var field in e.MasterFields)
            {
                DropDownEdit edit = string.IsNullOrEmpty(field.dataField) ? null : Form.FindControl(field.dataField) as DropDownEdit;
                if (edit == null) continue;
                field.value = edit.Text;
                field.hasValue = true;
            }
        }

        #endregion

        #region 按钮

        /// <summary>
        /// 调出: a rule chosen in the promotion rule selector is loaded.
        /// </summary>
        public void doLoadBill(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<SelectPromoRuleBillAction>(typeof(SelectPromoRuleBillAction), new object[0]);
            action.ExecuteModal();
            action.Form.Ok += (s, e1) =>
            {
                if (action.rowdata == null) return;
                LoadRule(action.rowdata.GetValue<string>("id", string.Empty));
            };
        }

        public void doAdd(object sender, EventArgs e)
        {
            NewRule();
        }

        /// <summary>
        /// Save, SaveClose and Aduit: flag 0 saves, 1 saves and audits (as the price rule's);
        /// SaveClose closes the page after a save.
        /// </summary>
        public void doSave(object sender, EventArgs e)
        {
            string startdate = Form.StartDate.Value == null ? "" : Form.StartDate.Value.ToString();
            string enddate = Form.EndDate.Value == null ? "" : Form.EndDate.Value.ToString();
            UIUtils.CheckError(!string.IsNullOrEmpty(enddate) && startdate.CompareTo(enddate) > 0, "开始日期大于结束日期，请重新设置日期！");
            Form.PriceDay.Value = PriceDayValue();
            IHashObject data = Form.SaveData(false, true);
            data["flag"] = sender == Form.Aduit ? 1 : 0;
            bool close = sender == Form.SaveClose;
            Service.Save(data, result =>
            {
                IHashObject answer = result == null || result.Count == 0 ? null : (IHashObject)result[0];
                if (answer == null) return;
                UIUtils.CheckError(answer.GetValue<string>("type", string.Empty) == "error", answer.GetValue<string>("message", string.Empty));
                if (close)
                    Form.Close();
                else
                    LoadRule(answer.GetValue<string>("billnumberid", string.Empty));
                UIUtils.CheckError(answer.GetValue<string>("type", string.Empty) == "ok", "保存成功！");
            });
        }

        /// <summary>
        /// A rule not audited becomes editable, once the server allows the branch to change it.
        /// </summary>
        public void doModify(object sender, EventArgs e)
        {
            Service.CheckStypeLimitByModify(Form.PromoRuleID.Value.ToString(), () =>
            {
                editing = true;
                RefreshUI();
            });
        }

        public void doDelete(object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk("促销政策将被删除，确定继续？", () =>
            {
                Service.Delete(Convert.ToInt32(Form.PromoRuleID.Value), result =>
                {
                    UIUtils.CheckError(!result, "删除数据失败！");
                    Galbenia.Windows.Common.MessageBox.Show("删除成功！");
                    NewRule();
                });
            });
        }

        public void doReturnCheck(object sender, EventArgs e)
        {
            HashObjectList list = new HashObjectList();
            list.Add(new HashObject(new string[] { "id", "billstate" }, new object[] { Form.PromoRuleID.Value, Form.BillState.Value }));
            MessageBoxConfirm.ConfirmOk("将对当前行的促销政策进行反审核，确定继续？", () =>
            {
                Service.ReturnCheckAllPromotionData(list, result =>
                {
                    UIUtils.CheckError(result == 0, "反审核数据失败！");
                    Galbenia.Windows.Common.MessageBox.Show("反审核成功！");
                    LoadRule(Form.PromoRuleID.Value.ToString());
                });
            });
        }

        public void doStop(object sender, EventArgs e)
        {
            Service.Stop(Convert.ToInt32(Form.PromoRuleID.Value), result =>
            {
                UIUtils.CheckError(!result, "作废数据失败！");
                Galbenia.Windows.Common.MessageBox.Show("作废成功！");
                LoadRule(Form.PromoRuleID.Value.ToString());
            });
        }

        #endregion
    }
}
