using CarpaClient;
using CarpaClient.Common;
using CarpaClient.LendBorrow;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;

using CarpaServer.Repair.Proxy;

using SelneFen.Common;
using SelneFen.LendBorrow;
using CarpaClient.Plug;
using CarpaClient.Repair;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace SelneFen.Repair
{
    public class WxStockInitEditGridAction : PageAction<WxStockInitEditGridForm, WxStockInitEditGridServiceProxy>
    {
        private decimal unitRate = 0;
        private bool isUseGoodsNum = false;
        private bool hasFreeItem = false;
        private bool isGoodsNumEnable;
        private bool isFreeItemEnable;
        private bool initSflag;
        private bool hasFloatUnit = false;
        private bool isGridVisible;

        public WxStockInitEditGridAction(WxStockInitEditGridForm form)
            : base(form)
        {
        }

        public WxStockInitEditGridAction()
        {
        }

        protected override WxStockInitEditGridForm CreateForm()
        {
            return GamlReader.LoadForm<WxStockInitEditGridForm>("Repair/WxStockInitEditGrid.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            IHashObject data = Form.DataSource as IHashObject;

            // An empty rate becomes 1. unitRate later divides base quantities to get
            // secondary-unit quantities: with rate 12, a qty of 24 gives an nqty of 2.
            unitRate = Convert.ToDecimal(Form.rate.Value ?? 1);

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
                Form.nqty.Value = sumNQty;
                Form.qty.Value = sumXQty;
            }
            #endregion

            //初始化客户化自由项选择框
            RegisterCustomSelectorEvent(Form.grid, data);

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
            Form.SerialPanel.IsExpanded = false;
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
                Form.nunitPanel.IsVisible = false;
                XWNumberColumn c = (Form.grid.Columns["nqty"] as XWNumberColumn);
                c.IsVisible = false;
                XWNumberColumn c2 = (Form.grid.Columns["qty"] as XWNumberColumn);
                // The qty column takes over the space of the hidden nqty column: 272 - 64 = 208.
                c2.Width = new DataGridLength(272 - 64);
            }

            //若启用了批次, 但没有启用自由项, 序列号从明细再录入
            if (isUseGoodsNum && isGoodsNumEnable && (!isFreeItemEnable || !hasFreeItem))
            {
                XWSelectorColumn itemColumn = (Form.grid.Columns["itemid"] as XWSelectorColumn);
                itemColumn.IsVisible = false;

                TextColumn nunitColumn = (Form.grid.Columns["goodsnumber"] as TextColumn);
                nunitColumn.Width = new DataGridLength(280);

                Form.btnSerial.IsVisible = false;
                Form.SerialPanel.IsVisible = true;
            }
            //若没有启用批次, 但启用了自由项, 序列号从明细再录入
            else if ((!isUseGoodsNum || !isGoodsNumEnable) && (isFreeItemEnable && hasFreeItem))
            {
                TextColumn goodsNumberColumn = (Form.grid.Columns["goodsnumber"] as TextColumn);
                goodsNumberColumn.IsVisible = false;

                XWSelectorColumn itemColumn = (Form.grid.Columns["itemid"] as XWSelectorColumn);
                itemColumn.Width = new DataGridLength(280);

                Form.btnSerial.IsVisible = false;
                Form.SerialPanel.IsVisible = true;
            }
            //若启用了批次, 也启用了自由项, 序列号从明细再录入
            else if (isUseGoodsNum && isGoodsNumEnable && isFreeItemEnable && hasFreeItem)
            {
                TextColumn goodsNumberColumn = (Form.grid.Columns["goodsnumber"] as TextColumn);
                XWSelectorColumn itemColumn = (Form.grid.Columns["itemid"] as XWSelectorColumn);
                // Batch number and custom attribute columns share the row width equally, 200 each.
                goodsNumberColumn.Width = new DataGridLength(176 + 24);
                itemColumn.Width = new DataGridLength(176 + 24);

                Form.btnSerial.IsVisible = false;
                Form.SerialPanel.IsVisible = true;
            }
            //若没有启用批次, 也没有启用自由项, 序列号放到表头录入
            else if ((!isUseGoodsNum || !isGoodsNumEnable) && (!isFreeItemEnable || !hasFreeItem))
            {
                // With neither batch numbers nor custom attributes, rows are not used. SaveCheck
                // is skipped, details are not sent, and quantities are typed in the header. Header
                // editing is opened only when saving is allowed.
                isGridVisible = false;
                Form.grid.IsVisible = false;

                Form.btnSerial.IsVisible = true;
                Form.SerialPanel.IsVisible = false;

                if (Form.btnOk.IsEnabled)
                {
                    Form.nqty.IsReadOnly = false;
                    Form.qty.IsReadOnly = false;
                }
            }

            //若配置文件设置不可用, 则序列号界面不可用
            if (bool.Parse(ServerContext["ifshowserial"].ToString()) == false)
            {
                Form.SerialPanel.IsVisible = false;
                Form.btnSerial.IsVisible = false;
            }
        }
        /// <summary>
        /// 保存前字段验证
        /// </summary>
        private void SaveCheck(IHashObject data)
        {
            if (!isGridVisible)
                return;

            System.Collections.ArrayList details = (System.Collections.ArrayList)data["details"];

            List<string> deleteFieldNames = new List<string>() { "qty" };
            if (Form.nqty.IsVisible)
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
        /// 保存动作
        /// </summary>
        public void doSave(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();

            SaveCheck(data);

            IHashObject validData = new HashObject();

            validData.Add("ptypeid", data.GetValue<string>("ptypeid", string.Empty) ?? string.Empty);
            validData.Add("ktypeid", data.GetValue<string>("ktypeid", string.Empty) ?? string.Empty);
            // Production date is always sent empty; the valid date comes from usefullifeday.
            validData.Add("producedate", "");
            validData.Add("validdate", data.GetValue<string>("usefullifeday", string.Empty) ?? string.Empty);
            validData.Add("qty", data.GetValue<decimal>("qty", 0));
            validData.Add("nqty", data.GetValue<decimal>("nqty", 0));
            validData.Add("ifserial", data.GetValue<int>("ifserial", 0));

            if (isGridVisible)
            {
                // Serial counts are checked only when both user serial settings are on and the
                // product itself is marked as serial-tracked (ifserial 1).
                if (UserConfig.mngSerial && UserConfig.serialRelation && validData.GetValue<int>("ifserial", 0) == 1)
                {
                    ValidateSerialCount();
                }
                validData.Add("details", data["details"]);
            }

            // The service is told whether rows were included, so it can decide between saving
            // header quantities and saving the detail rows.
            Service.Save(validData, isGridVisible, result =>
            {
                if (result == true)
                    Galbenia.Windows.Common.MessageBox.Show("期初保存成功", () => Form.DoOk());
            });
        }

        /// <summary>
        ///  验证序列号数量
        /// </summary>
        private void ValidateSerialCount()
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
        public void doChangeQty(object sender, EventArgs e)
        {
            int index = Form.grid.SelectedRowIndex;
            IHashObject data = Form.grid.GetRowData(index);

            decimal qtyValue = data.GetValue<decimal>("qty", 0);
            // A negative quantity is set to 0 and written back so the grid shows the corrected
            // value.
            if (qtyValue < 0)
            {
                qtyValue = 0;
                data["qty"] = 0m;
                Form.grid.ModifyRowData(index, data, true);
            }

            // Totals are recomputed over all rows rather than adjusted by the change, so they stay
            // right after any edit.
            decimal sumQty = 0;
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                IHashObject rowData = Form.grid.GetRowData(i);
                if (rowData != null)
                    sumQty += rowData.GetValue<decimal>("qty", 0);
            }
            Form.qty.Value = sumQty;

            if (hasFloatUnit)
            {
                // The secondary quantity is always derived from the base quantity and replaces
                // whatever was typed. For example, qty 30 at rate 12 gives nqty 2.5. A zero qty
                // gives 0 directly, without dividing.
                data["nqty"] = qtyValue == 0 ? 0 : qtyValue / unitRate;
                Form.grid.ModifyRowData(index, data, true);

                decimal sumNQty = 0;
                for (int i = 0; i < Form.grid.RecordCount; i++)
                {
                    IHashObject rowData = Form.grid.GetRowData(i);
                    if (rowData != null)
                        sumNQty += rowData.GetValue<decimal>("nqty", 0);
                }
                Form.nqty.Value = sumNQty;
            }
            else
            {
                // Without a secondary unit, the header secondary total is held at 0.
                Form.nqty.Value = 0;
            }
        }
        /// <summary>
        /// 浮动单位数量变化时
        /// </summary>
        public void doChangeNQty(object sender, ColumnChangeEventArgs e)
        {
            int index = Form.grid.SelectedRowIndex;
            IHashObject data = Form.grid.GetRowData(index);

            decimal nqtyValue = data.GetValue<decimal>("nqty", 0);
            if (nqtyValue < 0)
            {
                nqtyValue = 0;
                data["nqty"] = 0m;
                Form.grid.ModifyRowData(index, data, true);
            }

            // Only the secondary total changes here; the base quantity and base total are left as
            // entered.
            decimal sumNQty = 0;
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                IHashObject rowData = Form.grid.GetRowData(i);
                if (rowData != null)
                    sumNQty += rowData.GetValue<decimal>("nqty", 0);
            }
            Form.nqty.Value = sumNQty;
        }
        /// <summary>
        /// 商品基本单位数量改变时，相应的浮动单位数量也随着改变
        /// </summary>
        public void doChangeQtyTotal(object sender, EventArgs e)
        {
            // The header secondary total follows the header base total at the same rate. With the
            // grid hidden, this keeps both header fields consistent: qty 36 at rate 12 shows 3.
            Form.nqty.Value = Convert.ToDecimal(Form.qty.Value ?? 0) / unitRate;
        }
        /// <summary>
        /// 合计显示
        /// </summary>
        public void doAfterRowDelete(object sender, EventArgs e)
        {
            #region 实时更新主数量
            // After a delete, both totals are rebuilt from the remaining rows; with no rows left,
            // both become 0.
            decimal sumXQty = 0;
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                IHashObject rowData = Form.grid.GetRowData(i);
                if (rowData != null)
                    sumXQty += rowData.GetValue<decimal>("qty", 0);
            }
            Form.qty.Value = sumXQty;
            decimal sumNQty = 0;
            for (int i = 0; i < Form.grid.RecordCount; i++)
            {
                IHashObject rowData = Form.grid.GetRowData(i);
                if (rowData != null)
                    sumNQty += rowData.GetValue<decimal>("nqty", 0);
            }
            Form.nqty.Value = sumNQty;
            #endregion
        }
        /// <summary>
        /// 编辑序列号
        /// </summary>
        public void DoEditSerial(object sender, EventArgs args)
        {
            string ptypeId = Form.PTypeId.Value.ToString();
            string kTypeId = Form.KTypeId.Value.ToString();

            IHashObject validData = new HashObject();
            validData["ptypeid"] = ptypeId;
            validData["ktypeid"] = kTypeId;
            validData["dxType"] = "165";
            validData["btypeName"] = validData["toKtypeid"] = validData["querySerial"] = string.Empty;

            WxStockInitBaseServiceProxy service = new WxStockInitBaseServiceProxy();
            service.GetSerial(validData, result =>
                {
                    // The current serial count is shown first, and the serial entry page opens
                    // only after the user confirms.
                    MessageBoxConfirm.ConfirmOk("当前序列号共 " + result["serialCount"] + " 个\n\n是否继续？", () =>
                    {
                        var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Service.SerialStartAction), new object[0]);
                        // The query parameters go to the serial entry page as they are. toKtypeid,
                        // sent empty to the query, is then set to this warehouse.
                        validData.CopyTo(action.PageParams);
                        action.PageParams["toKtypeid"] = kTypeId;
                        action.PageParams["stypeid"] = service.GetStypeid(kTypeId);
                        action.PageParams["state"] = SearchState.Repair;
                        action.ExecuteModal();
                    });
                });
        }
        /// <summary>
        /// 该方法在序列号实时变更才需要
        /// </summary>
        internal void OnGridSelectionChanged(object sender, EventArgs args)
        {
            IHashObject serialParam = new HashObject();
            serialParam["ptypeid"] = Form.PTypeId.Value;
            serialParam["ktypeid"] = Form.KTypeId.Value;

            // The serial panel may not have loaded a serial page yet; in that case there is
            // nothing to refresh.
            var serialAction = Form.SerialPanelRunner.ChildForm.Action as IniSerialPanelAction;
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
            var serialAction = Form.SerialPanelRunner.ChildForm.Action as IniSerialPanelAction;
            if (serialAction == null)
                return;
            // The typed text is passed to the serial panel as a new serial number; nothing happens
            // if the panel has no serial page.
            serialAction.AddNewSerial(args.Edit.Text);
        }
    }
}
