// Written after its form (CommissionInitEditGridForm), its twin WxStockInitEditGridAction (the opening grid of a product: units, sums over the rows, serial panel, save; their shared members are in InitEditGridAction), the commission opening editor beside it (Js_EditStartBaseAction: type 140 委托 / 144 受托, price and cost totals) and the page service its proxy calls (CommissionInitEditGridService: baseInfo, IsEnabled, IsReadOnly, QueryCommissionInitPtypeBaseInfo, QueryCommissionInitDetail, QueryDefaultCargo, Save).
using System;
using System.Collections;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Commission.Proxy;
using SelneFen.Repair;

namespace CarpaClient.Commission
{
    public class CommissionInitEditGridAction : InitEditGridAction<CommissionInitEditGridForm, CommissionInitEditGridServiceProxy>
    {
        private bool calculating;

        protected override XWGrid Grid { get { return Form.grid; } }
        protected override NumberEdit Qty { get { return Form.qty; } }
        protected override NumberEdit NQty { get { return Form.nqty; } }
        protected override HiddenField Rate { get { return Form.rate; } }
        protected override HiddenField PTypeId { get { return Form.ptypeid; } }
        protected override HiddenField KTypeId { get { return Form.ktypeid; } }
        protected override HPanel NUnitPanel { get { return Form.nunitPanel; } }
        protected override ExpandablePageControl SerialPanel { get { return Form.SerialPanel; } }
        protected override Galbenia.Windows.Controls.Run SerialPanelRunner { get { return Form.SerialPanelRun; } }
        protected override Galbenia.Windows.Controls.Button OkButton { get { return Form.btnConfirm; } }

        public CommissionInitEditGridAction(CommissionInitEditGridForm form)
            : base(form)
        {
        }

        public CommissionInitEditGridAction()
        {
        }

        protected override CommissionInitEditGridForm CreateForm()
        {
            return GamlReader.LoadForm<CommissionInitEditGridForm>("Commission/CommissionInitEditGrid.gaml");
        }

        public override void Initialize()
        {
            // 委托代销期初(140)或受托代销期初(144)
            string title = Convert.ToString(Form.type.Value) == "144" ? "受托代销期初" : "委托代销期初";
            Form.Title = title;
            Form.commissionLabel.Text = title;
            // 期初已开账或没有查看成本权限时只读
            Form.btnConfirm.IsEnabled = ServerContext.GetValue<bool>("IsEnabled", true);
            Form.grid.IsReadOnly = ServerContext.GetValue<bool>("IsReadOnly", false);
            Form.hid_state.Value = Form.drp_state.Value;
            Form.oldstate.Value = Form.drp_state.Value;

            base.Initialize();
        }

        #region 表头数量金额
        /// <summary>
        /// 表头数量改变：浮动单位数量、金额、成本金额随之改变
        /// </summary>
        public override void doChangeQtyTotal(object sender, EventArgs e)
        {
            base.doChangeQtyTotal(sender, e);
            CalcTotals();
        }

        public void doChangePrice(object sender, EventArgs e)
        {
            Calc(() => Form.total.Value = Round(Value(Form.qty) * Value(Form.price)));
        }

        public void doChangeTotal(object sender, EventArgs e)
        {
            decimal qty = Value(Form.qty);
            if (qty != 0)
                Calc(() => Form.price.Value = Value(Form.total) / qty);
        }

        public void doChangeCostPrice(object sender, EventArgs e)
        {
            Calc(() => Form.costtotal.Value = Round(Value(Form.qty) * Value(Form.costprice)));
        }

        public void doChangeCostTotal(object sender, EventArgs e)
        {
            decimal qty = Value(Form.qty);
            if (qty != 0)
                Calc(() => Form.costprice.Value = Value(Form.costtotal) / qty);
        }

        /// <summary>
        /// 金额 = 数量 × 单价，成本金额 = 数量 × 成本单价
        /// </summary>
        private void CalcTotals()
        {
            Calc(() =>
            {
                Form.total.Value = Round(Value(Form.qty) * Value(Form.price));
                Form.costtotal.Value = Round(Value(Form.qty) * Value(Form.costprice));
            });
        }

        /// <summary>
        /// 代码改写的单价、金额不再触发反算
        /// </summary>
        private void Calc(Action calc)
        {
            if (calculating) return;
            calculating = true;
            try { calc(); }
            finally { calculating = false; }
        }

        private static decimal Value(NumberEdit edit)
        {
            return Convert.ToDecimal(edit.Value ?? 0);
        }

        private static decimal Round(decimal value)
        {
            return System.Math.Round(value, 2);
        }
        #endregion

        #region 明细
        /// <summary>
        /// 基本单位数量变化时重新计算合计与金额
        /// </summary>
        public override void doChangeQty(object sender, EventArgs e)
        {
            base.doChangeQty(sender, e);
            CalcTotals();
        }

        public override void doAfterRowDelete(object sender, EventArgs e)
        {
            base.doAfterRowDelete(sender, e);
            CalcTotals();
        }

        /// <summary>
        /// 明细改变：表头数量合计与金额跟着明细
        /// </summary>
        public void DoRowDataChanged(object sender, EventArgs e)
        {
            doAfterRowDelete(sender, e);
        }

        /// <summary>
        /// 批号、自由项、货位、日期等列改变：写回所选行
        /// </summary>
        public void doChangeData(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            Form.grid.ModifySelectedRowData(row);
        }

        /// <summary>
        /// 仓库改变：取该仓库的默认货位
        /// </summary>
        public void doChangeKty(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            int index = Form.grid.SelectedRowIndex;
            string ktypeid = row.GetValue<string>("ktypeid", string.Empty);
            if (string.IsNullOrEmpty(ktypeid)) return;
            Service.QueryDefaultCargo(ktypeid, cargo =>
            {
                if (cargo == null) return;
                cargo.CopyTo(row);
                Form.grid.ModifyRowData(index, row, true);
            });
        }

        /// <summary>
        /// 录入生产日期或效期至：按保质期天数推算，效期至不能早于生产日期
        /// </summary>
        public void doProduceDateOrValidDateEnter(object sender, EventArgs e)
        {
            Column column = sender as Column;
            if (column == null) return;
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null || row.Count == 0) return;
            string dataField = column.DataField.ToLower();
            DateTime? validDate = string.IsNullOrEmpty(row.GetValue<string>("validdate")) ? (DateTime?)null : row.GetValue<DateTime?>("validdate");
            DateTime? prodDate = string.IsNullOrEmpty(row.GetValue<string>("producedate")) ? (DateTime?)null : row.GetValue<DateTime?>("producedate");
            int lifeDay = Convert.ToInt32(Form.usefullifeday.Value ?? 0);

            if (lifeDay == 0 && validDate.HasValue && prodDate.HasValue && prodDate > validDate)
            {
                UIUtils.CheckAlert(true, "生产日期只能小于等于效期至，请修改后再试！");
                column.Focus();
                return;
            }
            if (lifeDay != 0 && prodDate.HasValue && !dataField.Equals("validdate") && UserConfig.IfUseValidDate)
                row["validdate"] = prodDate.Value.AddDays(lifeDay);
            else if (lifeDay != 0 && validDate.HasValue && !dataField.Equals("producedate") && UserConfig.IfUseProduceDate)
                row["producedate"] = validDate.Value.AddDays(-lifeDay);
            Form.grid.ModifySelectedRowData(row);
        }

        /// <summary>
        /// 序列号数量与基本单位数量不一致的行，数量显示为红色
        /// </summary>
        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject row = e.RowData;
            if (row == null || e.Column.DataField != "qty") return;
            if (!(UserConfig.mngSerial && UserConfig.serialRelation && Form.SaveData().GetValue<int>("ifserial", 0) == 1)) return;
            string serial = row.GetValue<string>("serial", string.Empty) ?? string.Empty;
            int serialCount = 0;
            foreach (string s in serial.Split('я'))
                if (!string.IsNullOrEmpty(s)) serialCount++;
            if (serialCount != row.GetValue<int>("qty", 0))
                e.TextColor = "red";
        }
        #endregion

        #region 序列号
        public void OnSelectionChanged(object sender, EventArgs e)
        {
            OnGridSelectionChanged(sender, e);
        }

        public void doGetSNDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            OnGetDisplayText(sender, e);
        }

        /// <summary>
        /// 序列号列按钮：展开序列号面板并载入所选行的序列号
        /// </summary>
        public void doButtonClick(object sender, SelectorButtonClickEventArgs e)
        {
            Form.SerialPanel.IsExpanded = true;
            OnGridSelectionChanged(sender, e);
        }

        /// <summary>
        /// 选好序列号后：重新载入序列号面板，合计跟着明细
        /// </summary>
        public void doSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            OnGridSelectionChanged(sender, e);
            doAfterRowDelete(sender, e);
        }
        #endregion

        /// <summary>
        /// 状态改变：按新状态重新读取商品期初信息和明细
        /// </summary>
        public void doStateChange(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            int state = Convert.ToInt32(Form.drp_state.Value ?? 0);
            Form.oldstate.Value = Form.hid_state.Value;
            Form.hid_state.Value = state;

            string ptypeid = data.GetValue<string>("ptypeid", string.Empty);
            string btypeid = data.GetValue<string>("btypeid", string.Empty);
            string type = data.GetValue<string>("type", string.Empty);
            string stypeid = data.GetValue<string>("stypeid", string.Empty);
            Service.QueryCommissionInitPtypeBaseInfo(ptypeid, btypeid, type, stypeid, state, baseInfo =>
            {
                Service.QueryCommissionInitDetail(ptypeid, btypeid, stypeid, type, state, details =>
                {
                    if (baseInfo != null) baseInfo.CopyTo(data);
                    data["details"] = details;
                    Form.DataSource = data;
                    doAfterRowDelete(null, null);
                });
            });
        }

        /// <summary>
        /// 确定：保存期初
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();

            SaveCheck(data);

            IHashObject validData = new HashObject();
            foreach (string key in new string[] { "ptypeid", "ktypeid", "btypeid", "stypeid", "type", "explain" })
                validData.Add(key, data.GetValue<string>(key, string.Empty) ?? string.Empty);
            foreach (string key in new string[] { "qty", "nqty", "price", "total", "costprice", "costtotal" })
                validData.Add(key, data.GetValue<decimal>(key, 0));

            if (isGridVisible)
            {
                if (UserConfig.mngSerial && UserConfig.serialRelation && data.GetValue<int>("ifserial", 0) == 1)
                {
                    ValidateSerialCount();
                }
                validData.Add("details", data["details"]);
            }

            Service.Save(validData, isGridVisible, result =>
            {
                if (result == true)
                    Galbenia.Windows.Common.MessageBox.Show("期初保存成功", () => Form.DoOk());
            });
        }
    }
}
