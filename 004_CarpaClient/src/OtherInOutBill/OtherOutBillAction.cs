/*
 * Interaction logic for the other-outbound goods bill. It switches the header and grid between
 * edit and read-only modes and validates the header and detail rows before saving. It also
 * recomputes row prices whenever quantity, serial selection, warehouse, password stock or currency
 * changes. When SysData.Costing is 3, a row's price comes from its serial price
 * ("goodsnumberprice"). Otherwise prices come from the service's LoadPrice or LoadListPrice,
 * sometimes synchronously and sometimes through callbacks that write rows back by index. Several
 * button handlers only forward to base-class actions when the matching control is visible and
 * enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.OtherInOutBill.Proxy;
using Carpa.Net;
using CarpaClient.Vch.PriceRules;
using CarpaClient.Vch;

namespace CarpaClient.OtherInOutBill
{
    using Math = System.Math;
    /// <summary>
    /// 其他出库单的交互逻辑类
    /// </summary>
    public class OtherOutBillAction : GoodsBillAction<OtherOutBillForm, OtherOutBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The sale price handler is built after base initialization because it needs the Pack
            // and GridCalcRunner that the base sets up.
            PriceHandler = SalePriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);
        }
        /// <summary>
        /// 按只读或编辑模式刷新界面,创建单据时、查看单据时当前模式下操作表头、表体、保存、关闭按钮、生成分支
        /// </summary>
        public override void _refreshUI()
        {

            #region 只读刷新

            OtherOutBillForm form = Form;
            // hdnGridReadOnly holds "1" for read-only. Any other value, including an empty one, is
            // treated as edit mode.
            string readonlyPatt = form.hdnGridReadOnly.Value.ToString();
            //是否是编辑状态
            bool isEdit = readonlyPatt != "1";
            // These header fields and tool buttons are all enabled in edit mode and disabled in
            // read-only mode together.
            IControl[] controls = new IControl[]{
                form.BillDate,
                form.BillCode,
                form.Employee,
                form.Subsite,
                form.Btype, 
                form.Department,
                form.Denominated, 
                form.Stock , 
                form.Explain , 
                form.btnSendMessage , 
                form.Comment, 
                form.UserCodeOrFullName, 
                form.QueryFilter, 
                form.QueryPtype ,
                form.LoadAuditBill ,
                form.LoadDraft ,
                form.VaildataDraft ,
                form.VaildataSave ,
                form.entryCode,
                form.RefreashAccountQty,
                form.warehouseoutday ,
                form.linkAddr, 
                form.linkMan ,
                form.linkTel, 
                form.IsNeedTransport
            };
            BatchEnabled(controls, isEdit);
            // The close and audit controls work the other way round: they are only available while
            // viewing, not while editing.
            form.btnClose.IsEnabled = !isEdit;
            form.auditBill.IsVisible = !isEdit;
            form.OtherOperationSort.IsEnabled = isEdit;
            form.Grid.IsReadOnly = !isEdit;
            
            #endregion

        }

        #region 重写父类的方法
        /// <summary>
        /// 如果是省略价格及以下权限
        /// </summary>
        /// <param name="loadBill">当前单据</param>
        protected override void doSetRelaceText(IHashObject loadBill)
        {
            // Users who may see cost prices keep the normal footers. For everyone else, the price
            // and total column footers show "****" instead of their sums.
            if (Limit.LIMIT_CHECKCOSTPRICE)
                return;
            DataGrid grid = base.Form.Grid;
            grid.FindColumn("total").FooterReplaceText
                = grid.FindColumn("price").FooterReplaceText = "****";
        }
        /// <summary>
        /// 如果商品是固定售价。查找价格时，把固定售价反射到批发价
        /// </summary>
        /// <param name="rowData">主表数据</param>
        /// <param name="selectedData">选中的数据</param>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            base._doPtypeSelectorFillData(rowData, selectedData);
            // The base fill runs first so the selected goods' fields are already on the row when
            // its price is computed.
            ComputePtypePrice(rowData, selectedData);
        }

        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // The checks short-circuit in order: base rules, then header, then rows. Only the
            // first failure is shown to the user.
            return base.doSaveCheck(data) && CheckHeadData(data) && CheckDetailsData(data);
        }

        private bool CheckHeadData(CarpaClient.Vch.Bill data)
        {
            // Each UIUtils.CheckAlert shows its message when the condition is true, and the first
            // hit ends the check. An empty details list is also rejected here, which
            // CheckDetailsData relies on.
            if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.dealbtypeid),
                "往来单位不能为空！"))
            { return false; }
            else if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.btypeid),
                 "结算单位不能为空！"))
            {
                return false;
            }
            else if (UIUtils.CheckAlert(String.IsNullOrEmpty(data.ktypeid),
                "出库仓库不能为空！"))
            {
                return false;
            }
            else if (UIUtils.CheckAlert(
                data.details == null || data.details.Count == 0,
                "没有填写商品！"))
            {
                return false;
            }
            else if (UIUtils.CheckAlert(String.IsNullOrEmpty(Convert.ToString(Form.OtherOperationSort.Value)), "业务类别不能为空"))
            {
                return false;
            }
            return true;
        }

        private bool CheckDetailsData(CarpaClient.Vch.Bill data)
        {
            // The row number in each message is __rowIndex + 1, so grid row 0 is reported as row
            // 1.
            for(int i=0;i<data.details.Count;i++)
            {
                BillDetail details = new BillDetail();
                details = data.details[i];
                string x = string.Format("第{0}行商品没有填写数量！",details.__rowIndex + 1);
                // Fails when qty has no value or equals zero. A true result from
                // CheckGridNunitRate also stops the save, without an alert from this method.
                if (UIUtils.CheckAlert(!details.qty.HasValue||details.qty == 0 && details.qty != null, x))
                { return false; }
                else if (ClientBillUtils.CheckGridNunitRate(details, 0))
                { return false; }
            }
            return true;
        }

        //业务类别的查找带回
        public void doSelectOperationSort(object sender, EventArgs e)
        {
            // When branches are in use (SysData.IfSType), a branch must be chosen first, because
            // the category list is filtered by that branch's stypeid.
            UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(Form.Subsite.Text), "请先选择分支机构！");
            OtherOperationSortListAction action = Plug.ObjectFactory.Create<OtherOperationSortListAction>(typeof(OtherOperationSortListAction));
            action.PageParams["Serch"] = "";
            action.PageParams["BillType"] = "OUTTYPE";
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.ExecuteModal();
            // Lets the category list push a later rename back into this form through
            // afterEditDataHanlder.
            action.afterEditDataHanlder = afterEditDataHanlder;
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject rowData = action.ReturnRowData;
                // Value and Text are blanked before the new pair is written, so the control never
                // keeps text from the previous category.
                Form.OtherOperationSort.Value = "";
                Form.OtherOperationSort.Text = "";
                Form.OtherOperationSort.Value = rowData["id"].ToString();
                Form.OtherOperationSort.Text = rowData["fullname"].ToString();
            };
        }
        //编辑后处理
        public void afterEditDataHanlder(string fullname, string id)
        {
            // Only renames the chosen category when the edited record is the one currently
            // selected; other edits are ignored.
            if (Form.OtherOperationSort.Value == null)
                return;
            string value = Convert.ToString(Form.OtherOperationSort.Value);
            if (value == id)
            {
                Form.OtherOperationSort.Text = fullname;
            }
        }
        public void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // The row index is taken before the base handler runs, and the same index is used to
            // write the row back afterwards.
            int selectedRowIndex = Form.Grid.SelectedRowIndex;
            // 取不出来e中的data数据,修改之后的需要使用GetRowData取得数据
            IHashObject set = Form.Grid.GetRowData(selectedRowIndex);
            base.doQtyChange(sender, e);
            // With no quantity the row is written back unchanged and no price is computed.
            if (String.IsNullOrEmpty(set.GetValue<string>("qty")))
            {
                Form.Grid.ModifyRowData(selectedRowIndex, set);
                return;
            }



            if (SysData.Costing == 3)
            {
                //成本方式为商品成本时取“商品成本”
                //取成本时默认为无辅助单位，所以辅助系数为1
                decimal costRate = set.GetValue<string>("isunittwo") == "1" ? set.GetValue<decimal>("unitrate", 1) : 1;
                // Example: unitrate 12, goodsnumberprice 5 and qty 3 give price 60 and total 180.
                // Without a "goodsnumber" key, or with a goodsnumberprice of zero or less, the
                // price is 0.
                set["price"] = costRate * (set.ContainsKey("goodsnumber") && set.GetValue<decimal>("goodsnumberprice", 0) > 0 ? set.GetValue<decimal>("goodsnumberprice") : 0);
                set["total"] = set.GetValue<decimal>("price", 0) * set.GetValue<decimal>("qty", 0);
                new GridCalcRunnerNew(Pack).SetAssistantUnit(set);
                Form.Grid.ModifyRowData(selectedRowIndex, set);
            }
            else
            {
                //判断选择商品价格策略
                IHashObject result = Service.LoadPrice(set);
                result.CopyTo(set);
                Form.Grid.ModifyRowData(selectedRowIndex, set);
            }

        }
        /// <summary>
        /// Rounds down through double, so 2.7 gives 2 and -2.3 gives -3.
        /// </summary>
        private static decimal parseInt(decimal p)
        {
            return (decimal)Math.Floor((double)p);
        }

        public void doXxxx(object sender, EventArgs e)
        {
            // doXxxx and the three wrappers below only run their action while its button is
            // visible and enabled. doStockInTimeQty checks visibility only.
            if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
            {
                doShowHeadDetail(sender, e);
            }
        }

        public void doRedWord1(object sender, System.EventArgs e)
        {
            if (Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
                doRedWord(sender, e);
        }

        public void doModiBill1(object sender, EventArgs e)
        {
            if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
                doModiBill(sender, e);
        }

        public void dobtnBillLog1(object sender, EventArgs e)
        {
            if (Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
                base.dobtnBillLog(sender, e);
        }

        public void doStockInTimeQty(object sender, EventArgs e)
        {
            if (Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTime(sender, e);
            }
        }

        public void DoSerialselected(object sender, SelectorSelectedEventArgs e)
        {
            // SaveData returns every grid row. Each row is repriced and written back to the grid
            // at its own __rowIndex.
            IList list = Form.Grid.SaveData();
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject data = new HashObject();
                data = (IHashObject)list[i];
                AssistantUnitRunner.Run(data);
                //成本方式为商品成本时取“商品成本”
                if (SysData.Costing == 3)
                {
                    // Here a missing goodsnumberprice is read as the decimal default rather than
                    // being checked for a positive value as in doQtyChange.
                    data["price"] = data.ContainsKey("goodsnumber") ? data.GetValue<decimal>("goodsnumberprice") : 0;
                    data["total"] = data.GetValue<decimal>("price", 0) * data.GetValue<decimal>("qty", 0);
                    AssistantUnitRunner.Run(data);
                    dealUnitrate(data);
                    Form.Grid.ModifyRowData(int.Parse(data["__rowIndex"].ToString()), data);
                }
                else
                    Service.LoadPrice(data, result =>
                    {
                        result.CopyTo(data);
                        AssistantUnitRunner.Run(data);
                        dealUnitrate(data);
                        Form.Grid.ModifyRowData(int.Parse(data["__rowIndex"].ToString()), data);
                    });
            }

        }
        public void dealUnitrate(IHashObject rowData)
        {
            // A row without an auxiliary unit (nunit) must not keep a unitrate, so the key is set
            // to null when present.
            if (rowData.GetValue<string>("nunit", null) == null
                && rowData.ContainsKey("unitrate"))
                rowData["unitrate"] = null;
        }

        /// <summary>
        /// 这个方法用于串号商品选择,方法是在列计算引擎中配置select引擎配合from：Grid触发
        /// 能够带出串号及串货选择的价格
        /// </summary>
        /// <param name="sender"> 事件源 </param>
        /// <param name="e">事件参数 </param>
        public void doGridChange(object sender, EventArgs e)
        {
            int row = Form.Grid.SelectedRowIndex;
            IHashObject data = Form.Grid.SelectedRowData;
            // Rows without a quantity field are ignored.
            if (data == null || !data.ContainsKey("qty"))
                return;
            // Rows not flagged by a serial selection (ischangeserialsel not "1") or with a null
            // qty keep their price. Only the modified flag is set.
            if (data["qty"] == null||
                data.GetValue<string>("ischangeserialsel", "0") != "1")
            {
                //自卖自奖这个选择的价格是公式带出的价格无需重新计算
                _modified = true;
                return;
            }

            // A zero quantity sets the total to 0 and clears the flag without repricing.
            if (data.GetValue<int>("qty", 0) == 0)
            {
                //自卖自奖选择时会把数量设置为0，导致总金额计算不稳定
                //先把金额处理为0
                data["total"] = 0;
                data["ischangeserialsel"] = 0;
                Form.Grid.ModifyRowData(row, data);
                return;
            }
            // Clearing ischangeserialsel after repricing keeps the next change to the row from
            // being repriced again as a serial selection.
            if (SysData.Costing == 3)
            {
                //成本方式为商品成本时取“商品成本”
                data["price"] = data.ContainsKey("goodsnumber") ? data.GetValue<decimal?>("goodsnumberprice") : 0;
                new GridCalcRunnerNew(Pack).PriceChange(data);
                data["ischangeserialsel"] = 0;
                Form.Grid.ModifyRowData(row, data);
            }
            else
            {
                //判断选择商品价格策略
                IHashObject result = Service.LoadPrice(data);
                result.CopyTo(data);
                data["ischangeserialsel"] = 0;
                Form.Grid.ModifyRowData(row, data);
            }
        }

        /// <summary>
        /// Dochange is another entry point that runs the same quantity logic.
        /// </summary>
        public void Dochange(object sender, ColumnChangeEventArgs e)
        {
            doQtyChange(sender, e);
        }

        //当为价格表下推时重置表体价格
        public void doKtypeChange(object sender, System.EventArgs e)
        {
            base.doKtypeChange(sender, e);
            IList rowList = Form.Grid.SaveData();
            //检测是不是一个空表再进行重置表体价格
            if (SysData.Costing == 3 || rowList.Count == 0 || !((IHashObject)rowList[0]).ContainsKey("typeid"))
                return;
            // The whole grid is replaced with the repriced list when the callback arrives.
            Service.LoadListPrice(rowList, result =>
            {
                Form.Grid.DataSource = result;
            });
        }

        public void doGridStockChange(object sender, ColumnChangeEventArgs e)
        {
            int row = Form.Grid.SelectedRowIndex;
            base.doGridStockChange(sender, e);
            //需要根据密码判断得出的typeid重置表体价格
            IHashObject rowDate = Form.Grid.SelectedRowData;
            // The row must carry the "typeid" resolved from the password before it can be
            // repriced.
            if (!rowDate.ContainsKey("typeid"))
                return;
            if (SysData.Costing == 3 || rowDate.Count == 0)
                return;
            Service.LoadPrice(rowDate, result =>
            {
                result.CopyTo(rowDate);
                //通过密码选择修改价格、数量后会自动弹出串号选择列表
                //而值不修改
                //增加一个判断
                rowDate["ischangeserialsel"] = 0;
                Form.Grid.ModifyRowData(row, rowDate);
            });
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            if (Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled)
            {
                //生成卡片传入参数
                IHashObject data = new HashObject();
                // billindextype is always sent as 0, and the bill's guid links uploaded files to
                // this bill.
                data["readonly"] = Form.hdnGridReadOnly.Value.ToString();
                data["billtype"] = Form.BillType.Value;
                //识别码
                data["billindextype"] = 0;
                //单据类型ID
                data["billnumberid"] = Form.BillNumberId.Value;
                data["guid"] = Pack.BillGuid;
                var upAction = Plug.ObjectFactory.Create<QP.Vch.QP_BillUpFileAction>(typeof(QP.Vch.QP_BillUpFileAction));
                //抄送参数
                data.CopyTo(upAction.PageParams);
                upAction.ExecuteModal();
                upAction.Form.Ok += (s1, e1) =>
                {
                    //当确定查看后无论是否选中都关闭弹出的选人界面
                    FloatingControlImplement.ClearInCludeFilePopup(Form);
                    //获得附件管理提交的返回值
                    IHashObject updata = upAction.GetUpData;
                    //赋值
                    if (updata.GetValue<int>("count", 0) > 0)
                    {
                        base.doFormChange(Form, null);

                        //当单据中有附件时会弹出“包含附件”窗口
                        FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, CarpaServer.Common.Proxy.BillState.P);
                    }

                };
            }
        }
        #endregion

        public void CurrencyChange(object sender, EventArgs e)
        {

            SetCurrencyIsSelect();

            // The old rate is captured before it is overwritten. Rows are recalculated only when a
            // row has a curmsaleprice and both the old and the new rate are non-empty.
            string oldExchangeRate = Form.ExchangeRate.Text;

            IHashObject currency = (IHashObject)Form.Currency.SelectedItem;

            if (currency != null)
            {
                Form.ExchangeRate.Text = currency["rate"].ToString().Trim();
            }

            IList listHobj = Form.Grid.SaveData();
            for (int i = 0; i < listHobj.Count; i++)
            {
                IHashObject ho = (HashObject)listHobj[i];
                if (ho == null) { continue; }
                if (!String.IsNullOrEmpty(ho.GetValue<string>("curmsaleprice")) && !String.IsNullOrEmpty(oldExchangeRate) && !String.IsNullOrEmpty(Form.ExchangeRate.Text))
                {
                    // The row is selected before recalculation so the grid's selected row matches
                    // the row being changed.
                    Form.Grid.SetSelectedRowIndex(i);
                    GridCalcRunner.CurmSalePriceChange(ho);
                    Form.Grid.ModifyRowData(i, ho);
                }
            }
        }

        public override void ClearFullData(IHashObject newData, IHashObject fullData)
        {
            base.ClearFullData(newData, fullData);
            if (newData == null || fullData == null )
            {
                return;
            }
            // The cargo id and cargofullname are copied from newData only when fullData has no
            // cargo yet. An existing cargo is kept.
            if (!fullData.ContainsKey("cargoid") && newData.ContainsKey("cargoid"))
            { 
                fullData["cargoid"] = newData["cargoid"];
                fullData["cargofullname"] = newData["cargofullname"];
            }
        }

        public void doMQtyChange(object sender, ColumnChangeEventArgs e)
        {
            base.doMQtyChange(sender, e);
            doQtyChange(sender, e);
        }

        protected override void StypeChangeHandle(object sender, EventArgs e)
        {
            base.StypeChangeHandle(sender, e);
            // Business categories are listed per branch, so changing the branch clears the chosen
            // category.
            Form.OtherOperationSort.Text = null;
            Form.OtherOperationSort.Value = null;
        }

        public OtherOutBillAction(OtherOutBillForm form) : base(form) { }

        public OtherOutBillAction() { }

        protected override OtherOutBillForm CreateForm()
        {
            return GamlReader.LoadForm<OtherOutBillForm>("OtherInOutBill/OtherOutBill.gaml");
        }




    }
}
