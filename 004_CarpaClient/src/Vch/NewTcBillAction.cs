// Written after its form (NewTcBillForm), its callers (SetCommissionRuleAction: add, edit with billindexid, view with ischeck 1; refresh on Ok and close; rule states 1 未审核 / 2 已审核 / 3 禁用, usestate 2 已引用), its twin NewTcBillDataAction (the 提成单 of the same kind; their shared members are in NewTcBillActionBase), the commission bill whose details are kept per salesperson (CommissionPlanSettingAction), the selector that fills its grids (ReportSelector: products under the chosen 提成人 Etypeobj, 提成基准 5/6 only 全选, tcmode 1 maxregion, tcetype 1 no proportion), its proxy (NewTcBillServiceProxy) and the rule list's proxy for delete and audit (SetCommissionRuleServiceProxy).
using System;
using System.Collections;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.AdvancedCommission.Proxy;
using CarpaServer.Vch.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    public class NewTcBillAction : NewTcBillActionBase<NewTcBillForm, NewTcBillServiceProxy>
    {
        /// <summary>
        /// 当前提成人行（商品明细属于它）与当前商品行（区间明细属于它）
        /// </summary>
        private IHashObject currentEtype;
        private IHashObject currentPtype;

        public NewTcBillAction(NewTcBillForm form) : base(form) { }

        public NewTcBillAction() { }

        protected override NewTcBillForm CreateForm()
        {
            return GamlReader.LoadForm<NewTcBillForm>("Vch/NewTcBill.gaml");
        }

        /// <summary>
        /// 商品明细存于提成人行、区间明细存于商品行，键为各自表格的数据字段
        /// </summary>
        private string PtypeField
        {
            get { return Form.Grid.DataField; }
        }

        private string RegionField
        {
            get { return Form.GridTcRuleRegionListTab.DataField; }
        }

        private bool IsView
        {
            get { return PageParams.GetValue<string>("ischeck", "") == "1"; }
        }

        #region 载入
        internal void doFormLoaded(object sender, EventArgs e)
        {
            int billnumberid = PageParams.GetValue<int>("billindexid", -1);
            if (billnumberid != -1)
                Service.LoadBill(billnumberid, ShowBill);
            else
                Service.NewBill(ShowBill);
        }

        private void ShowBill(IHashObject bill)
        {
            if (bill == null) return;
            currentEtype = null;
            currentPtype = null;
            Form.DataSource = bill;
            Form.Etypeobj.Value = null;
            Form.Ptypeobj.Value = null;
            Form.Grid.DataSource = null;
            Form.GridTcRuleRegionListTab.DataSource = null;
            DoTcChange(null, null);
            doTcEtypeChange(null, null);
            doTcModesChange(null, null);
            SetBillState(bill.GetValue<int>("billstate", 1));
        }

        /// <summary>
        /// 已审核、已禁用或查看时只读；按钮按提成规则的权限
        /// </summary>
        private void SetBillState(int billstate)
        {
            bool saved = Convert.ToInt32(Form.BillNumberId.Value ?? -1) != -1;
            bool readOnly = IsView || billstate == 2 || billstate == 3;
            Form.BillHeader.IsEnabled = !readOnly;
            Form.GridTcEtypeListTab.IsReadOnly = readOnly;
            Form.GridTcUpListTab.IsReadOnly = readOnly;
            Form.Grid.IsReadOnly = readOnly;
            Form.GridTcRuleRegionListTab.IsReadOnly = readOnly;
            Form.EtypeListSame.IsEnabled = !readOnly;
            Form.PtypeListSame.IsEnabled = !readOnly;
            Form.NewBill.IsEnabled = !IsView && Limit.LIMIT_INCENTIVE_RULE_ADD;
            Form.VaildataDraft.IsEnabled = !readOnly && (saved ? Limit.LIMIT_INCENTIVE_RULE_EDIT : Limit.LIMIT_INCENTIVE_RULE_ADD);
            Form.DeleteBill.IsEnabled = !IsView && saved && billstate == 1 && Limit.LIMIT_INCENTIVE_RULE_DEL;
            Form.CheckBill.IsEnabled = !readOnly && Limit.LIMIT_INCENTIVE_RULE_AUDIT;
            Form.ReturnCheckBill.IsEnabled = !IsView && billstate == 2 && Limit.LIMIT_INCENTIVE_RULE_UNAUDIT;
        }
        #endregion

        #region 表头
        /// <summary>
        /// 提成基准=回款额(本位币)或者维修费时，商品明细只能全选：其余商品行移去
        /// </summary>
        internal void doTcBaseChange(object sender, EventArgs e)
        {
            string tcBase = Convert.ToString(Form.TcBase.Value);
            if (tcBase != "5" && tcBase != "6") return;
            StorePtypes();
            foreach (IHashObject etype in Form.GridTcEtypeListTab.SaveData())
            {
                IList ptypes = etype.GetValue<IList>(PtypeField);
                if (ptypes == null) continue;
                for (int i = ptypes.Count - 1; i >= 0; i--)
                    if (((IHashObject)ptypes[i]).GetValue<string>("typeid", "") != "00000")
                        ptypes.RemoveAt(i);
            }
            ShowPtypes();
        }

        /// <summary>
        /// tcetype 为 1 时商品明细不录提成比例
        /// </summary>
        internal void doTcEtypeChange(object sender, EventArgs e)
        {
            Column proportion = Form.Grid.FindColumn("proportion");
            if (proportion != null)
                proportion.IsVisible = Convert.ToString(Form.TcEtype.Value) != "1";
        }

        /// <summary>
        /// tcmode 为 1 时按区间(maxregion)提成，否则按比例(proportion)
        /// </summary>
        internal void doTcModesChange(object sender, EventArgs e)
        {
            bool region = Convert.ToString(Form.TcModes.Value) == "1";
            foreach (DataGrid grid in new DataGrid[] { Form.GridTcEtypeListTab, Form.GridTcUpListTab, Form.Grid, Form.GridTcRuleRegionListTab })
            {
                Column proportion = grid.FindColumn("proportion");
                if (proportion != null) proportion.IsVisible = !region;
                Column maxregion = grid.FindColumn("maxregion");
                if (maxregion != null) maxregion.IsVisible = region;
            }
            doTcEtypeChange(sender, e);
        }

        /// <summary>
        /// 勾选提成时才有提成等级
        /// </summary>
        internal void DoTcChange(object sender, EventArgs e)
        {
            Form.lblsj.IsVisible = Form.Tc.IsChecked;
            Form.GridTcUpListTab.IsVisible = Form.Tc.IsChecked;
        }
        #endregion

        #region 提成人
        internal void doTcUpSelectionBeforeChanged(object sender, EventArgs e)
        {
            if (sender != Form.GridTcEtypeListTab) return;
            StorePtypes();
            dotypeSelectionBeforeChanged(sender, e);
        }

        /// <summary>
        /// 选中提成人：显示其商品明细
        /// </summary>
        internal void doEtypeListSelectChange(object sender, EventArgs e)
        {
            StorePtypes();
            IHashObject row = Form.GridTcEtypeListTab.SelectedRowData;
            currentEtype = row != null && !string.IsNullOrEmpty(row.GetValue<string>("typeid")) ? row : null;
            Form.Etypeobj.Value = currentEtype == null ? null : currentEtype["typeid"];
            ShowPtypes();
        }

        internal void onRowDelete(object sender, RowDeleteColumnClickEventArgs e)
        {
            if (e.RowData == null || e.RowData != currentEtype) return;
            currentEtype = null;
            Form.Etypeobj.Value = null;
            ShowPtypes();
        }

        /// <summary>
        /// 所有提成人用当前提成人的商品明细
        /// </summary>
        internal void doLetAllEtypeToPtype(object sender, EventArgs e)
        {
            UIUtils.CheckError(currentEtype == null, "请先选择对应的提成人否则填写的商品设置无效！");
            StorePtypes();
            IList ptypes = currentEtype.GetValue<IList>(PtypeField);
            foreach (IHashObject etype in Form.GridTcEtypeListTab.SaveData())
                if (etype != currentEtype)
                    etype[PtypeField] = CopyRows(ptypes);
        }
        #endregion

        #region 提成等级
        internal void GridTcUpBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (!Form.Tc.IsChecked) e.Cancel = true;
        }

        /// <summary>
        /// 提成比例不能为负
        /// </summary>
        internal void doProportionChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.GridTcUpListTab.SelectedRowData;
            if (row == null || row.GetValue<decimal>("proportion", 0) >= 0) return;
            row["proportion"] = 0m;
            Form.GridTcUpListTab.ModifySelectedRowData(row);
        }
        #endregion

        #region 商品
        internal void doTcPtypeSelectionBeforeChanged(object sender, EventArgs e)
        {
            StoreRegions();
            dotypeSelectionBeforeChanged(sender, e);
        }

        internal void doPtypeListChange(object sender, EventArgs e)
        {
            StorePtypes();
        }

        /// <summary>
        /// 选中商品：显示其区间明细
        /// </summary>
        internal void doPtypeSelectChange(object sender, EventArgs e)
        {
            StoreRegions();
            IHashObject row = Form.Grid.SelectedRowData;
            currentPtype = row != null && !string.IsNullOrEmpty(row.GetValue<string>("typeid")) ? row : null;
            Form.Ptypeobj.Value = currentPtype == null ? null : currentPtype["typeid"];
            Form.GridTcRuleRegionListTab.DataSource = currentPtype == null ? null : currentPtype.GetValue<IList>(RegionField);
        }

        internal void doPtypeSelected(object sender, SelectorSelectedEventArgs e)
        {
            StorePtypes();
        }

        /// <summary>
        /// 文本未改或为空时回车不弹选择框
        /// </summary>
        internal void doPtypeEnterSelected(object sender, SelectorEnterPressEventArgs e)
        {
            if (e.Edit.Text == "" || !e.Edit.IsTextChanged)
                e.Cancel = true;
        }

        internal void onPtypeRowDelete(object sender, RowDeleteColumnClickEventArgs e)
        {
            IHashObject row = e.RowData;
            e.Cancel = true;
            Form.Grid.DeleteRow(e.RowIndex, () =>
            {
                if (row != null && row == currentPtype)
                {
                    currentPtype = null;
                    Form.Ptypeobj.Value = null;
                    Form.GridTcRuleRegionListTab.DataSource = null;
                }
                StorePtypes();
            });
        }

        internal void doRegionListChange(object sender, EventArgs e)
        {
            StoreRegions();
        }

        /// <summary>
        /// 当前提成人的所有商品用当前商品的区间明细
        /// </summary>
        internal void doLetAllPtypeToRagion(object sender, EventArgs e)
        {
            if (currentPtype == null) return;
            StoreRegions();
            IList regions = currentPtype.GetValue<IList>(RegionField);
            foreach (IHashObject ptype in Form.Grid.SaveData())
                if (ptype != currentPtype)
                    ptype[RegionField] = CopyRows(regions);
            StorePtypes();
        }
        #endregion

        #region 明细存取
        private void StorePtypes()
        {
            if (currentEtype != null)
                currentEtype[PtypeField] = Form.Grid.SaveData();
        }

        private void StoreRegions()
        {
            if (currentPtype == null) return;
            currentPtype[RegionField] = Form.GridTcRuleRegionListTab.SaveData();
            StorePtypes();
        }

        private void ShowPtypes()
        {
            currentPtype = null;
            Form.Ptypeobj.Value = null;
            Form.GridTcRuleRegionListTab.DataSource = null;
            Form.Grid.DataSource = currentEtype == null ? null : currentEtype.GetValue<IList>(PtypeField);
        }

        private static IList CopyRows(IList rows)
        {
            HashObjectList copy = new HashObjectList();
            if (rows != null)
                foreach (IHashObject row in rows)
                    copy.Add(row.Clone());
            return copy;
        }

        /// <summary>
        /// 表头与提成人明细（各带商品、区间明细）、提成等级
        /// </summary>
        private IHashObject CollectBill()
        {
            StoreRegions();
            StorePtypes();
            IHashObject bill = Form.SaveData(false, true);
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("billcode")), "单据编号不能为空！");
            UIUtils.CheckError(Form.BillDate.Value == null, "业务日期不能为空！");
            IList etypes = Form.GridTcEtypeListTab.SaveData();
            UIUtils.CheckError(etypes.Count == 0, "表体明细不能为空！");
            bill.Remove(PtypeField);
            bill.Remove(RegionField);
            bill[Form.GridTcEtypeListTab.DataField] = etypes;
            bill[Form.GridTcUpListTab.DataField] = Form.GridTcUpListTab.SaveData();
            return bill;
        }
        #endregion

        #region 单据
        internal void doNewBill(object sender, EventArgs e)
        {
            Service.NewBill(ShowBill);
        }

        /// <summary>
        /// 保存草稿，得到单据号后 then
        /// </summary>
        private void SaveDraft(Action<IHashObject> then)
        {
            IHashObject bill = CollectBill();
            bill["flag"] = (int)SAVEBILLFLAG.DRAFT;
            Service.SaveBill(bill, result =>
            {
                IHashObject saved = (IHashObject)result[0];
                if (saved.GetValue<string>("type").ToLower() == "ok")
                {
                    Form.BillNumberId.Value = saved.GetValue<int>("billnumberid");
                    bill["billnumberid"] = Form.BillNumberId.Value;
                    then(bill);
                }
                else
                {
                    MessageBox.Show(saved.GetValue<string>("message"));
                }
            });
        }

        internal void doVaildata(object sender, EventArgs e)
        {
            SaveDraft(bill => MessageBox.Show("编号为：" + bill.GetValue<string>("billcode") + "的单据保存成功!", () => Form.DoOk()));
        }

        internal void doDeleteBill(object sender, EventArgs e)
        {
            IHashObject bill = Form.SaveData(false, true);
            if (UIUtils.CheckAlert(Convert.ToInt32(Form.BillNumberId.Value ?? -1) == -1, "单据不存在，请稍候重试！"))
                return;
            bill["billnumberid"] = Form.BillNumberId.Value;
            var tip = "提成规则单据：【" + bill.GetValue<string>("billcode") + "】删除后无法找回,是否继续？";
            MessageBoxConfirm.ConfirmOk(tip, () =>
            {
                new SetCommissionRuleServiceProxy().Del(bill, () =>
                {
                    MessageBox.Show("删除成功!", () => Form.DoOk());
                });
            });
        }

        /// <summary>
        /// 审核：先存草稿，再审核
        /// </summary>
        internal void doCheckBill(object sender, EventArgs e)
        {
            SaveDraft(bill =>
            {
                bill["auditState"] = 0;             //审核
                new SetCommissionRuleServiceProxy().Audit(bill, () =>
                {
                    MessageBox.Show("审核成功!", () => Form.DoOk());
                });
            });
        }

        /// <summary>
        /// 反审核：已引用的规则不能反审核；成功后重新载入单据
        /// </summary>
        internal void doReturnCheckBill(object sender, EventArgs e)
        {
            IHashObject bill = Form.SaveData(false, true);
            UIUtils.CheckError(bill.GetValue<string>("usestate") == "2", "该单据已引用，不能反审核！");
            bill["billnumberid"] = Form.BillNumberId.Value;
            bill["auditState"] = 1;             //反审核
            new SetCommissionRuleServiceProxy().Audit(bill, () =>
            {
                MessageBox.Show("反审核成功!", () => Service.LoadBill(Convert.ToInt32(Form.BillNumberId.Value), ShowBill));
            });
        }
        #endregion
    }
}
