// Written after WxStockInitEditGridAction, whose members both opening-entry grids share (the repair stock and the commission opening pages): the unit and switch reading, the header sums over the rows, the checks before saving and the serial panel; each page gives its form's controls.
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.LendBorrow;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;

using SelneFen.Common;
using CarpaClient.Plug;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace SelneFen.Repair
{
    public abstract class InitEditGridAction<TForm, TProxy> : PageAction<TForm, TProxy>
        where TForm : Form
        where TProxy : PageServiceProxy
    {
        protected abstract XWGrid Grid { get; }
        protected abstract NumberEdit Qty { get; }
        protected abstract NumberEdit NQty { get; }
        protected abstract HiddenField Rate { get; }
        protected abstract HiddenField PTypeId { get; }
        protected abstract HiddenField KTypeId { get; }
        protected abstract HPanel NUnitPanel { get; }
        protected abstract ExpandablePageControl SerialPanel { get; }
        protected abstract Run SerialPanelRunner { get; }
        protected virtual Button SerialButton { get { return null; } }
        protected abstract Button OkButton { get; }

        protected InitEditGridAction(TForm form)
            : base(form)
        {
        }

        protected InitEditGridAction()
        {
        }

        protected decimal unitRate = 0;
        protected bool isUseGoodsNum = false;
        protected bool hasFreeItem = false;
        protected bool isGoodsNumEnable;
        protected bool isFreeItemEnable;
        protected bool initSflag;
        protected bool hasFloatUnit = false;
        protected bool isGridVisible;
        public override void Initialize()
        {
            base.Initialize();
            IHashObject data = Form.DataSource as IHashObject;

            // An empty rate becomes 1. unitRate later divides base quantities to get
            // secondary-unit quantities: with rate 12, a qty of 24 gives an nqty of 2.
            unitRate = Convert.ToDecimal(Rate.Value ?? 1);

            isUseGoodsNum = data.GetValue<bool>("ifusegoodsnum", false);

            // A product counts as having custom attributes only when its custom item id, name and
            // source are all non-empty. If any one is missing, the feature is off for this form.
            hasFreeItem = !(string.IsNullOrEmpty(data.GetValue<string>("customitemid", string.Empty))
             || string.IsNullOrEmpty(data.GetValue<string>("customitemname", string.Empty))
             || string.IsNullOrEmpty(data.GetValue<string>("customitemfrom", string.Empty)));

            string assistantunitid = data.GetValue<string>("assistantunitid", string.Empty);
            // An assistant unit id of "0" means the same as no secondary unit.
            hasFloatUnit = !(string.IsNullOrEmpty(assistantunitid) || assistantunitid == "0");

            initSflag = data.GetValue<bool>("initSflag");

            isGridVisible = true;

            isGoodsNumEnable = UserConfig.IfUseGoodsNumber;
            isFreeItemEnable = SysData.IsFreeItem;

            #region 合计计算
            // Header totals start from the rows already on the form. For example, rows with qty 5
            // and 7 give a header qty of 12.
            IList details = (Form.DataSource as IHashObject)["details"] as IList;
            if (details != null)
            {

                decimal sumXQty = 0;
                decimal sumNQty = 0;
                foreach (IHashObject item in details)
                {
                    if (data != null)
                    {
                        sumXQty = sumXQty + item.GetValue<decimal>("qty", 0);
                        sumNQty = sumNQty + item.GetValue<decimal>("nqty", 0);
                    }
                }
                NQty.Value = sumNQty;
                Qty.Value = sumXQty;
            }
            #endregion

            //初始化客户化自由项选择框
            RegisterCustomSelectorEvent(Grid, data);

            //开关控制
            ControllerSwitch();

            #region 移除可能带入的表体属性
            // Drop row fields for features that are off, so values carried in from earlier data
            // are not shown or saved.
            if (!isUseGoodsNum || !isGoodsNumEnable || !isFreeItemEnable || !hasFreeItem || !hasFloatUnit)
            {
                foreach (IHashObject detail in details)
                {
                    if (!isUseGoodsNum || !isGoodsNumEnable)
                        detail.Remove("goodsnumber");

                    if (!isFreeItemEnable || !hasFreeItem)
                    {
                        detail.Remove("itemid");
                        detail.Remove("iscombined");
                    }
                    if (!hasFloatUnit)
                        detail.Remove("nqty");
                }
            }
            #endregion
            // The serial panel starts collapsed, whichever layout branch made it visible.
            SerialPanel.IsExpanded = false;
        }

        /// <summary>
        /// 初始化客户化自由项选择框
        /// </summary>
        private void RegisterCustomSelectorEvent(DataGrid grid, IHashObject data)
        {
            // Hook up the selector only when the row has an itemid column of the itemselector
            // type. In that case it is given the grid and the product's custom attribute settings.
            if (grid.FindColumn("itemid") == null)
                return;
            XWSelectorColumn c = grid.Columns["itemid"] as XWSelectorColumn;
            if (c.TypeName != "itemselector")
                return;
            ItemSelectorInit init = c.Selector as ItemSelectorInit;
            init.grid = grid;
            init.CustomItemId = data.GetValue<string>("customitemid", string.Empty);
            init.CustomItemName = data.GetValue<string>("customitemname", string.Empty);
            init.CustomItemFrom = data.GetValue<string>("customitemfrom", string.Empty);
        }
        /// <summary>
        /// 界面控制
        /// </summary>
        private void ControllerSwitch()
        {
            //是否显示浮动单位
            if (!hasFloatUnit)
            {
                NUnitPanel.IsVisible = false;
                XWNumberColumn c = (Grid.Columns["nqty"] as XWNumberColumn);
                c.IsVisible = false;
                XWNumberColumn c2 = (Grid.Columns["qty"] as XWNumberColumn);
                // The qty column takes over the space of the hidden nqty column: 272 - 64 = 208.
                c2.Width = new DataGridLength(272 - 64);
            }

            //若启用了批次, 但没有启用自由项, 序列号从明细再录入
            if (isUseGoodsNum && isGoodsNumEnable && (!isFreeItemEnable || !hasFreeItem))
            {
                XWSelectorColumn itemColumn = (Grid.Columns["itemid"] as XWSelectorColumn);
                itemColumn.IsVisible = false;

                TextColumn nunitColumn = (Grid.Columns["goodsnumber"] as TextColumn);
                nunitColumn.Width = new DataGridLength(280);

                if (SerialButton != null) SerialButton.IsVisible = false;
                SerialPanel.IsVisible = true;
            }
            //若没有启用批次, 但启用了自由项, 序列号从明细再录入
            else if ((!isUseGoodsNum || !isGoodsNumEnable) && (isFreeItemEnable && hasFreeItem))
            {
                TextColumn goodsNumberColumn = (Grid.Columns["goodsnumber"] as TextColumn);
                goodsNumberColumn.IsVisible = false;

                XWSelectorColumn itemColumn = (Grid.Columns["itemid"] as XWSelectorColumn);
                itemColumn.Width = new DataGridLength(280);

                if (SerialButton != null) SerialButton.IsVisible = false;
                SerialPanel.IsVisible = true;
            }
            //若启用了批次, 也启用了自由项, 序列号从明细再录入
            else if (isUseGoodsNum && isGoodsNumEnable && isFreeItemEnable && hasFreeItem)
            {
                TextColumn goodsNumberColumn = (Grid.Columns["goodsnumber"] as TextColumn);
                XWSelectorColumn itemColumn = (Grid.Columns["itemid"] as XWSelectorColumn);
                // Batch number and custom attribute columns share the row width equally, 200 each.
                goodsNumberColumn.Width = new DataGridLength(176 + 24);
                itemColumn.Width = new DataGridLength(176 + 24);

                if (SerialButton != null) SerialButton.IsVisible = false;
                SerialPanel.IsVisible = true;
            }
            //若没有启用批次, 也没有启用自由项, 序列号放到表头录入
            else if ((!isUseGoodsNum || !isGoodsNumEnable) && (!isFreeItemEnable || !hasFreeItem))
            {
                // With neither batch numbers nor custom attributes, rows are not used. SaveCheck
                // is skipped, details are not sent, and quantities are typed in the header. Header
                // editing is opened only when saving is allowed.
                isGridVisible = false;
                Grid.IsVisible = false;

                if (SerialButton != null) SerialButton.IsVisible = true;
                SerialPanel.IsVisible = false;

                if (OkButton.IsEnabled)
                {
                    NQty.IsReadOnly = false;
                    Qty.IsReadOnly = false;
                }
            }

            //若配置文件设置不可用, 则序列号界面不可用
            if (ServerContext["ifshowserial"] != null && bool.Parse(ServerContext["ifshowserial"].ToString()) == false)
            {
                SerialPanel.IsVisible = false;
                if (SerialButton != null) SerialButton.IsVisible = false;
            }
        }
        /// <summary>
        /// 保存前字段验证
        /// </summary>
        protected void SaveCheck(IHashObject data)
        {
            if (!isGridVisible)
                return;

            System.Collections.ArrayList details = (System.Collections.ArrayList)data["details"];

            List<string> deleteFieldNames = new List<string>() { "qty" };
            if (NQty.IsVisible)
                deleteFieldNames.Add("nqty");
            if (isFreeItemEnable && hasFreeItem)
                deleteFieldNames.Add("itemid");
            if (isUseGoodsNum && isGoodsNumEnable)
                deleteFieldNames.Add("goodsnumber");

            // Rows that are empty in every listed field are dropped before validation, so blank
            // rows left in the grid do not raise errors.
            CommonUtils.DelNullRow(details, deleteFieldNames);

            foreach (IHashObject detail in details)
            {
                UIUtils.CheckError(string.IsNullOrEmpty(detail.GetValue<string>("qty", string.Empty))
                      || detail.GetValue<string>("qty", string.Empty) == "0", String.Format("第【{0}】行商品基本单位数量不能为空或为零！", detail.GetValue<int>("__rowIndex") + 1));

                UIUtils.CheckError(hasFloatUnit && string.IsNullOrEmpty(detail.GetValue<string>("nqty", string.Empty)), String.Format("第【{0}】行商品浮动单位数量不能为空！", detail.GetValue<int>("__rowIndex") + 1));

                if (isUseGoodsNum && isGoodsNumEnable)
                    UIUtils.CheckError(string.IsNullOrEmpty(detail.GetValue<string>("goodsnumber", string.Empty)), string.Format("商品启用了批号控制, 第【{0}】行没有填写批号！", detail.GetValue<int>("__rowIndex") + 1));

                if (isFreeItemEnable && hasFreeItem)
                    UIUtils.CheckError(string.IsNullOrEmpty(detail.GetValue<string>("iscombined", string.Empty)) || string.IsNullOrEmpty(detail.GetValue<string>("itemid", string.Empty)), String.Format("商品使用了自由项, 第【{0}】行没有选择自由项!", detail.GetValue<int>("__rowIndex") + 1));

                // Each row is compared with every other row. Two rows clash when they match on
                // batch number (if used) and on custom attribute (if used). Each clashing pair is
                // reported with both row numbers.
                foreach (HashObject item in details)
                {
                    if (!detail.Equals(item))
                        UIUtils.CheckError((isUseGoodsNum ? detail.GetValue<string>("goodsnumber")
                            == item.GetValue<string>("goodsnumber") : true) && (hasFreeItem ? detail.GetValue<string>("itemid") == item.GetValue<string>("itemid") : true), string.Format("第【{0}】行与【{1}】行存在相同的{2} {3}", detail.GetValue<int>("__rowIndex") + 1, item.GetValue<int>("__rowIndex") + 1, isUseGoodsNum ? "批号" : "", hasFreeItem ? "自由项" : ""));
                }
            }
        }
        /// <summary>
        ///  验证序列号数量
        /// </summary>
        protected void ValidateSerialCount()
        {
            IList details = (Form.SaveData())["details"] as IList;
            foreach (var item in details)
            {
                int seriallen;
                IHashObject detail = item as IHashObject;

                string serial = detail.GetValue<string>("serial", string.Empty);

                if (!string.IsNullOrEmpty(serial))
                {
                    // Serial numbers are stored as one string joined by the 'я' character. Empty
                    // pieces are not counted, so "AяBя" gives 2.
                    string[] names = serial.Split(new char[] { 'я' });

                    seriallen = names.Where(x => !string.IsNullOrEmpty(x)).Count();
                }
                else
                    seriallen = 0;

                int rownum = detail.GetValue<int>("__rowIndex") + 1;

                // The row's base quantity is read as a whole number and must equal the count of
                // serial numbers in that row.
                UIUtils.CheckError(seriallen != detail.GetValue<int>("qty"), string.Format("第{0}行基本单位期初数量与序列号数量不一致", rownum));
            }
        }
        /// <summary>
        /// 基本单位数量变化时重新计算合计
        /// </summary>
        public virtual void doChangeQty(object sender, EventArgs e)
        {
            int index = Grid.SelectedRowIndex;
            IHashObject data = Grid.GetRowData(index);

            decimal qtyValue = data.GetValue<decimal>("qty", 0);
            // A negative quantity is set to 0 and written back so the grid shows the corrected
            // value.
            if (qtyValue < 0)
            {
                qtyValue = 0;
                data["qty"] = 0m;
                Grid.ModifyRowData(index, data, true);
            }

            // Totals are recomputed over all rows rather than adjusted by the change, so they stay
            // right after any edit.
            decimal sumQty = 0;
            for (int i = 0; i < Grid.RecordCount; i++)
            {
                IHashObject rowData = Grid.GetRowData(i);
                if (rowData != null)
                    sumQty += rowData.GetValue<decimal>("qty", 0);
            }
            Qty.Value = sumQty;

            if (hasFloatUnit)
            {
                // The secondary quantity is always derived from the base quantity and replaces
                // whatever was typed. For example, qty 30 at rate 12 gives nqty 2.5. A zero qty
                // gives 0 directly, without dividing.
                data["nqty"] = qtyValue == 0 ? 0 : qtyValue / unitRate;
                Grid.ModifyRowData(index, data, true);

                decimal sumNQty = 0;
                for (int i = 0; i < Grid.RecordCount; i++)
                {
                    IHashObject rowData = Grid.GetRowData(i);
                    if (rowData != null)
                        sumNQty += rowData.GetValue<decimal>("nqty", 0);
                }
                NQty.Value = sumNQty;
            }
            else
            {
                // Without a secondary unit, the header secondary total is held at 0.
                NQty.Value = 0;
            }
        }
        /// <summary>
        /// 浮动单位数量变化时
        /// </summary>
        public void doChangeNQty(object sender, ColumnChangeEventArgs e)
        {
            int index = Grid.SelectedRowIndex;
            IHashObject data = Grid.GetRowData(index);

            decimal nqtyValue = data.GetValue<decimal>("nqty", 0);
            if (nqtyValue < 0)
            {
                nqtyValue = 0;
                data["nqty"] = 0m;
                Grid.ModifyRowData(index, data, true);
            }

            // Only the secondary total changes here; the base quantity and base total are left as
            // entered.
            decimal sumNQty = 0;
            for (int i = 0; i < Grid.RecordCount; i++)
            {
                IHashObject rowData = Grid.GetRowData(i);
                if (rowData != null)
                    sumNQty += rowData.GetValue<decimal>("nqty", 0);
            }
            NQty.Value = sumNQty;
        }
        /// <summary>
        /// 商品基本单位数量改变时，相应的浮动单位数量也随着改变
        /// </summary>
        public virtual void doChangeQtyTotal(object sender, EventArgs e)
        {
            // The header secondary total follows the header base total at the same rate. With the
            // grid hidden, this keeps both header fields consistent: qty 36 at rate 12 shows 3.
            NQty.Value = Convert.ToDecimal(Qty.Value ?? 0) / unitRate;
        }
        /// <summary>
        /// 合计显示
        /// </summary>
        public virtual void doAfterRowDelete(object sender, EventArgs e)
        {
            #region 实时更新主数量
            // After a delete, both totals are rebuilt from the remaining rows; with no rows left,
            // both become 0.
            decimal sumXQty = 0;
            for (int i = 0; i < Grid.RecordCount; i++)
            {
                IHashObject rowData = Grid.GetRowData(i);
                if (rowData != null)
                    sumXQty += rowData.GetValue<decimal>("qty", 0);
            }
            Qty.Value = sumXQty;
            decimal sumNQty = 0;
            for (int i = 0; i < Grid.RecordCount; i++)
            {
                IHashObject rowData = Grid.GetRowData(i);
                if (rowData != null)
                    sumNQty += rowData.GetValue<decimal>("nqty", 0);
            }
            NQty.Value = sumNQty;
            #endregion
        }
        /// <summary>
        /// 该方法在序列号实时变更才需要
        /// </summary>
        internal void OnGridSelectionChanged(object sender, EventArgs args)
        {
            IHashObject serialParam = new HashObject();
            serialParam["ptypeid"] = PTypeId.Value;
            serialParam["ktypeid"] = KTypeId.Value;

            // The serial panel may not have loaded a serial page yet; in that case there is
            // nothing to refresh.
            var serialAction = SerialPanelRunner.ChildForm.Action as IniSerialPanelAction;
            if (serialAction == null)
                return;
            serialAction.OnLoadSerial(sender, serialParam);
        }
        /// <summary>
        /// 显示自定义列文本
        /// </summary>
        internal void OnGetDisplayText(object sender, ColumnGetDisplayTextEventArgs args)
        {
            IHashObject rowData = args.RowData as IHashObject;
            if (rowData == null)
                return;
            string strSerial = rowData.GetValue<string>("serial");

            if (string.IsNullOrEmpty(strSerial))
                return;

            // A row with any serial numbers shows a check mark instead of the raw serial string.
            args.Text = "√";
        }
        /// <summary>
        /// 在序列号界面按enter键，表头自动添加一个序列号
        /// </summary>
        internal void OnEnterPress(object sender, SelectorEnterPressEventArgs args)
        {
            var serialAction = SerialPanelRunner.ChildForm.Action as IniSerialPanelAction;
            if (serialAction == null)
                return;
            // The typed text is passed to the serial panel as a new serial number; nothing happens
            // if the panel has no serial page.
            serialAction.AddNewSerial(args.Edit.Text);
        }
    }
}
