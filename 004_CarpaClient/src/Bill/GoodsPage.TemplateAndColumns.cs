/*
 * Fills the bill's two detail grids from a chosen production template, spreads an entered fee
 * total across grid rows in proportion to one column, and manages which grid columns are shown and
 * how custom xw_dsf columns are built. SelectTemplate loads templates through a callback and opens
 * a dialog whose two buttons call LoadDataGrid. LoadDataGrid asks the server for two lists and
 * passes them to SetGridData, which appends one row per call and then calls itself for the next
 * index, so a message box's callback can resume the remaining rows. The column methods share
 * configColumnName, specialAddColumn and isAddAllColumn to decide which columns are admitted, and
 * ClearAll resets all three.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaClient.Bill;
using CarpaClient;

using CarpaServer.Bill.Proxy;


using CarpaServer.Common.Proxy;

using CarpaClient.Custom;
using CarpaClient.Other;
using SelneFen.Other;
using GraspControls;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
using DSFDesignfmServiceProxy = CarpaServer.Custom.Proxy.DSFDesignfmServiceProxy;


namespace CarpaClient.Bill
{
    using Math = System.Math;
    public abstract partial class GoodsPage<S> : BillPage<S> where S : WebServiceProxy
    {
        #region 出入库调整单 选择模板生成区 出入库调整单专用方法 2016-08-03

        /// <summary>
        /// 生产调整单用户选择模板
        /// </summary>
        private void SelectTemplate()
        {
            // The dialog is only built inside this callback, after the template list has arrived;
            // an empty list is reported through CheckError before any dialog is created.
            Service.LoadPRGridData("", list =>
            {
                UIUtils.CheckError(list.Count == 0, "没有可供选择的生产模板，请先制作生产模板。");
                SelectProductTempleAction productAction = new SelectProductTempleAction();
                productAction.goodsPageAction = this.Action;
                productAction.Form.Grid.DataSource = list;
                productAction.ExecuteModal();
                // Both buttons call LoadDataGrid with the same dialog, and only the flag differs:
                // 1 for BtnZz and 2 for BtnCf. The flag is passed unchanged to ProductZuZhuang.
                productAction.Form.BtnZz.Click += (sender1, e1) =>
                    {
                        LoadDataGrid(1, productAction);
                    };
                productAction.Form.BtnCf.Click += (sender1, e1) =>
                    {
                        LoadDataGrid(2, productAction);
                    };
            });
        }

        /// <summary>
        /// 加载组装或拆分的数据
        /// </summary>
        /// <param name="flag"></param>
        /// <param name="action"></param>
        private void LoadDataGrid(int flag, SelectProductTempleAction action)
        {
            // The template id comes from whichever row is selected in the dialog grid at the
            // moment a button is clicked.
            IHashObject selectData = action.Form.Grid.SelectedRowData;
            action.Service.ProductZuZhuang(selectData.GetValue<int>("id"), flag, delegate(IHashObject data)
            {
                if (data == null) return;
                // The quantity typed in edtProQty multiplies every template quantity; text that
                // cannot be converted is given a default of 0.
                decimal qty = FormatData.StringToDecimal(action.Form.edtProQty.Text, 0);
                IList list1 = data.GetValue<IList>("list1");
                // If list1 is missing, neither grid is filled and the dialog stays open.
                if (list1 == null)
                {
                    return;
                }
                SetGridData(list1, qty, this.Form.Grid, 0);
                IList list2 = data.GetValue<IList>("list2");
                // If list2 is missing, Grid has already been filled, but Grid2 is left untouched,
                // the dialog is not closed and isTcChangeCell is not set.
                if (list2 == null)
                {
                    return;
                }
                SetGridData(list2, qty, this.Form.Grid2, 0);
                // When SetGridData stops at a message box, it returns and leaves the remaining
                // rows of that list to the box's callback. Because of this, these later steps do
                // not wait for those rows to be appended.
                action.Form.DoOk();
                GoodsBill.isTcChangeCell = true;
            });
        }

        /// <summary>
        /// 设置明细表格结果集
        /// </summary>
        /// <param name="list"></param>
        /// <param name="zQty"></param>
        /// <param name="grid"></param>
        /// <param name="i"></param>
        private void SetGridData(IList list, decimal zQty, Galbenia.Windows.Controls.DataGrid grid, int i)
        {
            // Each call handles only list[i] and then continues with i + 1; the chain ends when i
            // reaches list.Count. isXplOver marks that a message box's callback, not this call,
            // will continue the chain.
            bool isXplOver = false;
            if (i >= list.Count)
            {
                return;
            }
            IHashObject IWork = list[i] as HashObject;

            //子件金额（生产调整单用到）
            bool priceVsTotla = false;

            // The template's price and quantity are read before ToRowData because they later
            // overwrite the converted row's qty and, for most bill types, its price.
            var recePrice = IWork.GetValue<decimal>("recprice", 0);//采购价
            var getQty = IWork.GetValue<decimal>("qty", 0);
            // The name and user code are looked up by ptypeid in the "ptype" base-info cache.
            IWork["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", IWork.GetValue<string>("ptypeid", string.Empty), "pfullname");
            IWork["pusercode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", IWork.GetValue<string>("ptypeid", string.Empty), "pusercode");
            IWork["databind_gridname"] = grid.Name;
            // The flag is 1 only while ToRowData converts the row and is set back to 0 straight
            // after.
            IWork["get_lastunit_flag"] = 1;
            // The warehouse keys produced by the conversion are removed before SetMuTiKtype is
            // called on the row.
            IHashObject newWork = ToRowData(IWork, false, true);
            newWork.Remove("ktypeid");
            newWork.Remove("kfullname");
            newWork.Remove("kusercode");
            newWork.Remove("ktypeid2");
            newWork.Remove("ktypeid2usercode");
            newWork.Remove("ktypeid2name");
            SetMuTiKtype(newWork);
            newWork["qty"] = getQty;
            IWork["get_lastunit_flag"] = 0;
            // For every type except 生产调整单, the template's purchase price replaces the price from
            // ToRowData.
            if (VchModel.VchType != VchType.生产调整单)
            {
                newWork["price"] = recePrice;
            }
            // For 出入库调整单, a parameter object is passed to GetCommissionTotal together with the
            // row. It holds the product, the bill's btypeid, the unit rate for the row's unit, a
            // zero total and the template quantity.
            if (VchModel.VchType == VchType.出入库调整单)
            {
                IHashObject iHashObject = new HashObject();
                string ptypeid = newWork.GetValue<string>("ptypeid", "");
                int unit = newWork.GetValue<int>("unit");
                iHashObject["ptypeid"] = ptypeid;
                iHashObject["btypeid"] = VchModel.BtypeID;
                iHashObject["urate"] = Convert.ToDecimal(ClientBillUtils.GetUnitBaseInfo("urate", ptypeid, unit));
                iHashObject["total"] = 0;
                iHashObject["qty"] = getQty;
                this.GetCommissionTotal(iHashObject, newWork);

            }
            //出入库调整单 计算数量
            bool isMaxError = false;
            // For example, a template qty of 2 with 5 entered gives 10, after FormatQty.
            var qty = FormatData.FormatQty(getQty * zQty);

            //数量绝对值检查， 触发公式列导致这里失败(导致计算溢出闪退)
            if (qty > 1000000000 || qty < -1000000000)
            {
                // For example, 1,500,000,000 becomes 1,000,000,000, and -2,000,000,000 becomes
                // -1,000,000,000.
                qty = qty > 1000000000 ? 1000000000 : -1000000000;
            }
            newWork["qty"] = qty;
            // After recomputing the row from qty, a non-empty maxerrorvalue is taken as the sign
            // of a calculation error for this row.
            ClientBillUtils.SetRowComput(newWork, "qty", qty);
            if (newWork.GetValue<string>("maxerrorvalue", string.Empty) != string.Empty)
            {
                isMaxError = true;
                //检查子件合计金额是否溢出,生产调整单需要特殊处理，仅还原金额数量
                if (VchModel.VchType == VchType.生产调整单)
                {
                    var vQty = newWork.GetValue<decimal>("qty", 0);
                    var vPrice = newWork.GetValue<decimal>("price", 0);
                    if (vQty * vPrice > 1000000000)
                    {
                        priceVsTotla = true;
                        newWork["price"] = 0;
                        newWork["total"] = 0;
                        ClientBillUtils.SetRowComput(newWork, "qty", qty);
                    }
                }
                else
                {
                    // For other bill types the product name and error text are shown. The row is
                    // still appended below, and the next row is appended only from the box's
                    // callback.
                    string content = newWork.GetValue<string>("pfullname", string.Empty) + " " +
                                     newWork.GetValue<string>("maxerrorvalue", string.Empty);
                    GraspMessageBox.Show(content, delegate
                    {
                        this.SetGridData(list, zQty, grid, i + 1);
                    });
                    isXplOver = true;
                }
            }
            else
            {
                //基准价格为0的时候，价格需要赋值，不能为0
                ClientBillUtils.SetRowComput(newWork, "price", newWork.GetValue<decimal>("price", 0));
                // The same error handling as above, except that for non-production types this
                // message box has no callback. Recursion therefore continues directly at the end
                // of the method.
                if (newWork.GetValue<string>("maxerrorvalue", string.Empty) != string.Empty)
                {
                    if (VchModel.VchType == VchType.生产调整单)
                    {
                        var vQty = newWork.GetValue<decimal>("qty", 0);
                        var vPrice = newWork.GetValue<decimal>("price", 0);
                        if (vQty * vPrice > 1000000000)
                        {
                            priceVsTotla = true;
                            newWork["price"] = 0;
                            newWork["total"] = 0;
                            ClientBillUtils.SetRowComput(newWork, "qty", qty);
                        }
                    }
                    else
                    {
                        GraspMessageBox.Show(newWork.GetValue<string>("pfullname", string.Empty) + " " +
                                          newWork.GetValue<string>("maxerrorvalue", string.Empty));
                    }

                    isMaxError = true;
                    
                }
            }
            // Rows for Grid2 take the selected Ktype2 data copied into them, which overwrites any
            // keys the two share.
            if (grid.Name == "Grid2")
            {
                var value1 = Form.Ktype2.Selector.SelectedData as HashObject;
                if (value1 != null)
                    value1.CopyTo(newWork);
                //出入库调整单 因为价格改为成本价计算 这里赋值为零
                if (VchModel.VchType == VchType.出入库调整单)
                {
                    newWork["price"] = 0;
                    newWork["total"] = 0;
                }
            }
            //出入库调整单 计算数量 end 

            grid.AppendRowData(newWork);
            if (isXplOver)
            {
                return;
            }
            // isXplOver and priceVsTotla are set in different bill-type branches, so at most one
            // of these two continuations applies to a row.
            if (priceVsTotla)
            {
                GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值。", delegate
                {
                    this.SetGridData(list, zQty, grid, i + 1);
                });
                return;
            }
            SetGridData(list, zQty, grid, i + 1);
        }

        #endregion

        #region 自动分配子类模板

        /// <summary>
        /// 费用分配
        /// </summary>
        public override void FeeAutoAllot(string fieldName)
        {
            // The amount to distribute; text that cannot be converted gives 0.
            decimal feeTotal = FormatData.StringToDecimal(this.Form.FeeTotal.Text, 0);		// 分配金额
            Column column = Form.Grid.FindColumn(fieldName);
            UIUtils.CheckError(column == null, "列不存在，请重新选择分配方式。");
            decimal? sumTotal = column.SummaryValue;
            string total = column.Caption;

            // The column's summary is formatted as a quantity when distributing by qty, and as an
            // amount otherwise. A zero sum stops the method at the check below.
            decimal total1 = fieldName == "qty" ? FormatData.FormatQty(sumTotal) : FormatData.FormatTotal(sumTotal);		// 汇总金额

            // The code stores index + 1 of the last row with a non-zero value in fieldName, not a
            // count. For example, rows 0 to 4 with non-zero values at 1 and 3 give 4, so the
            // second loop runs through row 3.
            decimal sumNull = 0;				// 记录汇总为0条数
            decimal itemFeeTotal = 0;			// 每条分配金额
            decimal sumFeeTotal = 0;			// 汇总 分配金额
            decimal residueFeeTotal = 0;		// 剩余分配金额
            decimal lastFeeTotal = 0;			// 最后一条分配金额

            UIUtils.CheckError(total1 == 0, "请输入" + total + "，再进行自动分配。");

            // 费用分配最后一条剩余金额算法
            // （非汇总或非或为0条列）金额 = 本条列金额 / 总列金额 * 费用总金额； 最后合计金额就可能存在偏差;
            // 可以算出偏差金额，如果是最后一条则直接取最后金额; 其他条数则 统一
            // 如果前面 out : forloop 则跳出

            IList list = Form.Grid.SaveData();
            // First pass: every row with a product has feetotal reset to 0 and recalculated. It is
            // written back here only when the fee or its own value is 0, because the other rows
            // are written in the second pass.
            for (int j = 0; j < list.Count; j++)
            {
                IHashObject rowData = list[j] as IHashObject;
                if (!CustomString.Empty(rowData.GetValue<string>("ptypeid", string.Empty)))
                {
                    decimal columnValue = rowData.GetValue<decimal>(fieldName, 0);

                    // 为了不让表格的值验证，每次先修改为0
                    rowData["feetotal"] = 0;
                    if (columnValue != 0)
                    {
                        sumNull = j + 1;
                    }
                    GridRowCalculateHandler.ChangeCloumn("feetotal", rowData);
                    // IsFeeEdit is true only during the ModifyRowData call, and only for 费用调整单.
                    if (VchModel.VchType == VchType.费用调整单)
                        IsFeeEdit = true;
                    if (feeTotal == 0 || columnValue == 0)
                    {
                        Form.Grid.ModifyRowData(rowData.GetValue<int>("__rowIndex"), rowData, true);
                    }
                    if (IsFeeEdit)
                    {
                        IsFeeEdit = false;  
                    }
                }
            }

            // Each share is value × fee ÷ column sum, truncated with Math.Floor to DitTotal
            // decimals, and the last counted row takes the remainder. For example, with a fee of
            // 100, values 1, 1, 1 and DitTotal 2, the rows get 33.33, 33.33 and 100 − 66.66 =
            // 33.34.
            for (int j = 0; j < sumNull; j++)
            {
                IHashObject rowData = list[j] as IHashObject;
                if (!CustomString.Empty(rowData.GetValue<string>("ptypeid", string.Empty)))
                {

                    itemFeeTotal = rowData.GetValue<decimal>(fieldName, 0);
                    double total11 = Math.Floor(AppUtilsClient.GettuncDit(Convert.ToDouble((itemFeeTotal * feeTotal) / total1)) * Math.Pow(10, DitDefInfo.DitTotal)) / Math.Pow(10, DitDefInfo.DitTotal);
                    lastFeeTotal = j == (sumNull - 1) ? feeTotal - sumFeeTotal : FormatData.FormatTotal(Convert.ToDecimal(total11));
                    sumFeeTotal += lastFeeTotal;

                    // 出现差异 最后一条记录直接取
                    if (residueFeeTotal == feeTotal)
                    {
                        break;
                    }
                    rowData["feetotal"] = lastFeeTotal;
                    residueFeeTotal += lastFeeTotal;
                    GridRowCalculateHandler.ChangeCloumn("feetotal", rowData);
                    if (VchModel.VchType == VchType.费用调整单)
                        IsFeeEdit = true;
                    Form.Grid.ModifyRowData(rowData.GetValue<int>("__rowIndex"), rowData, true);
                    if (IsFeeEdit)
                    {
                        IsFeeEdit = false;
                    }
                }
            }
        }

        #endregion

        #region personalized config

        /// <summary>
        /// When true, Add admits every column except xw_dsf ones, while AddGrid2 and
        /// AddColConIsVisible admit all columns. ClearAll sets it back to false.
        /// </summary>
        public bool IsAddAllColumn
        {
            get
            {
                return isAddAllColumn;
            }
            set
            {
                isAddAllColumn = value;
            }
        }

        /// <summary>
        /// Does nothing when the grid has no column with this data field.
        /// </summary>
        public void Remove(string dataField, string gridName = "Grid")
        {
            XWGrid grid = (XWGrid)this.Form.FindControl<XWGrid>(gridName);
            Column column = grid.FindColumn(dataField);
            if (column == null)
            {
                return;
            }
            if (grid.Columns.Contains(column))
            {
                grid.Columns.Remove(column);
            }
        }

        /// <summary>
        /// A column is added when its data field is configured, listed in specialAddColumn,
        /// admitted by IsAddAllColumn (non-xw_dsf only), or when isadd forces it. xw_dsf columns
        /// are replaced by the column AddCustomColumn builds, and SetFormateColumn runs before the
        /// column is inserted.
        /// </summary>
        public void Add(Column column, string gridName = "Grid", bool isadd = false)
        {
            if (configColumnName.Contains(column.DataField) || IsAddColumn(column) || (IsAddAllColumn && !column.DataField.Contains("xw_dsf")) || isadd)
            {
                if (column.DataField.Contains("xw_dsf"))
                {
                    column = AddCustomColumn(column);
                }
                XWGrid grid = (XWGrid)this.Form.FindControl<XWGrid>(gridName);
                if (grid == null)
                {
                    throw new Exception("表格" + gridName + "保存在！");
                }
                SetFormateColumn(column, grid);
                grid.Columns.Add(column);
            }
        }

        /// <summary>
        /// Unlike Add, IsAddAllColumn here also admits xw_dsf columns, there is no isadd override,
        /// and AddCustomColumn receives 1 as vchMode.
        /// </summary>
        public void AddGrid2(Column column, string gridName = "Grid2")
        {
            if (configColumnName.Contains(column.DataField) || IsAddColumn(column) || IsAddAllColumn)
            {
                if (column.DataField.Contains("xw_dsf"))
                {
                    column = AddCustomColumn(column, 1);
                }
                XWGrid grid = (XWGrid)this.Form.FindControl<XWGrid>(gridName);
                if (grid == null)
                {
                    throw new Exception("表格" + gridName + "保存在！");
                }
                SetFormateColumn(column, grid);
                grid.Columns.Add(column);
            }
        }

        /// <summary>
        /// Only number columns marked as formula columns are changed. Bill types rejected by
        /// CanNotSetFormateColumn lose the formula flag. The others get grid-driven cell values,
        /// keep user input once editing starts, and fetch their expression from the server.
        /// </summary>
        public void SetFormateColumn(Column column, XWGrid grid)
        {
            if (column is XWNumberColumn)
            {
                XWNumberColumn numcol = column as XWNumberColumn;
                if (numcol.IsFormulaColumn)
                {
                    if (CanNotSetFormateColumn(column, grid))
                    {
                        numcol.IsFormulaColumn = false;
                        return;
                    }
                    // The cast requires the grid to be a GraspGrid.
                    GraspGrid gg = (GraspGrid)grid;
                    numcol.GetCellValue += gg.DoGetCellValue;
                    numcol.InitEdit += (sender, e) =>
                        {
                            numcol.KeepUserInput = true;
                        };
                    int vchMode = 0;
                    int biiltype = (int)VchModel.BillType;
                    if (biiltype != 0)
                    {
                        vchMode = biiltype;
                    }
                    DSFDesignfmServiceProxy proxy = new DSFDesignfmServiceProxy();
                    // The expression is looked up by bill type, data field and the bill's BillType
                    // as an int; no result leaves an empty expression.
                    var para = proxy.GetExpression((int)VchModel.VchType, column.DataField, vchMode);
                    numcol.Expression = para == null ? "" : para.GetValue<string>("expression", "");
                }
            }
        }


        /// <summary>
        /// Returns true for both rental bill types on any grid, and for 采购订单 and 采购到货 only on the
        /// main Grid, so their Grid2 formula columns are kept.
        /// </summary>
        public bool CanNotSetFormateColumn(Column column, XWGrid grid)
        {
            if (VchModel.VchType == VchType.租赁预订单 || VchModel.VchType == VchType.租赁订单)
            {
                return true;
            }
            if (VchModel.VchType == VchType.采购订单 || VchModel.VchType == VchType.采购到货)
            {
                if (grid.Name == "Grid")
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the replacement column from the custom-field definition that InitField fetches.
        /// Any non-zero BasicTypeOther gives a selector column whose TypeName is the name from
        /// CustomHelper.GetTypeName with "type" appended.
        /// </summary>
        public Column AddCustomColumn(Column column, int vchMode = 0)
        {
            FDSFField field = InitField(column.DataField);
            int btid = 0;
            if (field.BasicTypeOther != 0 || (field.BasicTypeOther > 100000 && field.BasicTypeOther < 190000))
            {
                btid = field.BasicTypeOther;
                string typeName = CustomHelper.GetTypeName(btid);
                return new GraspXWSelectorColumn()
                {
                    TypeName = typeName + "type",
                    ModeName = "dsfmode",
                    ColumnName = column.DataField,
                    Caption = column.Caption,
                    DataField = column.DataField,
                    Width = 120.0,
                    DisplayField = column.DataField,
                    ListType = "F1",
                    SelfBtID = field.BasicTypeOther
                };
            }
            else if (field.FieldDataType == 1)
            {
                // Fields with no stored definition reach this branch, because InitField's defaults
                // give FieldDataType 1. They become 120-wide text columns limited to 256
                // characters.
                btid = 0;
                return new TextColumn()
                {
                    Caption = column.Caption,
                    DataField = column.DataField,
                    IsVisible = true,
                    IsReadOnly = false,
                    Width = 120.0,
                    MaxLength = field.Length,
                };
            }
            else if (field.FieldDataType == 6)
            {
                var numberData = CustomHelper.GetNumberTypeData(field.NumberType);

                // xw_dsf9 and xw_dsf10 become formula columns, and both data fields are listed in
                // notAddField. Other numeric fields get fixed bounds, no calculator and the two
                // Change handlers below.
                if (column.DataField == "xw_dsf9" || column.DataField == "xw_dsf10")
                {
                    GraspExpressionTextColumn addColumn = new GraspExpressionTextColumn()
                    {
                        Caption = column.Caption,
                        DataField = column.DataField,
                        DecimalScale = field.Digit,
                        DecimalPrecision = field.Length,
                        TextAlign = numberData.GetValue<HorizontalAlignment>("textalign"),
                        Width = 100.0,
                        IsReadOnly = false,
                        IsVisible = column.IsVisible
                    };
                    // TypeName is taken from the number-type data only for NumberType 0 to 5.
                    if (field.NumberType >= 0 && field.NumberType <= 5)
                    {
                        addColumn.TypeName = numberData.GetValue<String>("typename");
                    }
                    addColumn.IsFormulaColumn = true;
                    addColumn.notAddField = new List<string> { "xw_dsf9", "xw_dsf10" };
                    return addColumn;
                }
                else
                {
                    GraspExpressionTextColumn addColumn = new GraspExpressionTextColumn()
                    {
                        Caption = column.Caption,
                        DataField = column.DataField,
                        DecimalScale = field.Digit,
                        DecimalPrecision = field.Length,
                        TextAlign = numberData.GetValue<HorizontalAlignment>("textalign"),
                        Width = 100.0,
                        IsReadOnly = false,
                        IsVisible = column.IsVisible,
                        ShowCalculator = false,
                        MaxValue = 10000000000000000000m,
                        MinValue = -1000000000000000000m
                    };
                    if (field.NumberType >= 0 && field.NumberType <= 5)
                    {
                        addColumn.TypeName = numberData.GetValue<String>("typename");
                    }
                    addColumn.Change += (sender, e) =>
                    {
                        //如果公式字段可编辑状态发生改变 则删除字段保存
                        CustomHelper.RemoveTag(sender, e);
                    };
                    // Runs after the RemoveTag handler and writes the grid's selected row back
                    // with ModifyRowData.
                    addColumn.Change += (sender1, e1) =>
                    {
                        addColumn.OwningGrid.ModifyRowData(addColumn.OwningGrid.SelectedRowIndex,
                                                           addColumn.OwningGrid.SelectedRowData
                                                           , true);
                    };
                    return addColumn;
                }
            }
            // Other FieldDataType values give an empty Column that carries none of the passed
            // column's caption or data field.
            return new Column();
        }

        /// <summary>
        /// Reads the field definition with a direct proxy call. When nothing is found, it fills in
        /// defaults that make AddCustomColumn produce a text column of length 256.
        /// </summary>
        public FDSFField InitField(string dataField)
        {
            FDSFField field = new FDSFField();
            DSFDesignfmServiceProxy proxy = new DSFDesignfmServiceProxy();
            IHashObject form = proxy.GetDSFCustomFields(dataField);
            if (form == null)
            {
                field.GroupID = 0;
                field.FieldDataType = 1;
                field.Length = 256;
                field.Digit = 0;
                field.NumberType = 0;
                field.BasicType = 11;
                field.FieldsList = 16;
                field.BasicTypeOther = 0;
                field.ColumnName = "";
                field.UseClassName = "";
                return field;
            }

            // Each property falls back to 0 or an empty string when its key is absent. ColumnName
            // and UseClassName come from the "columnname" and "classname" keys.
            field.GroupID = form.GetValue("groupid", 0);
            field.FieldDataType = form.GetValue("fielddatatype", 0);
            field.Length = form.GetValue("length", 0);
            field.Digit = form.GetValue("digit", 0);
            field.NumberType = form.GetValue("numbertype", 0);
            field.BasicType = form.GetValue("basictype", 0);
            field.FieldsList = form.GetValue("fieldslist", 0);
            field.BasicTypeOther = form.GetValue("basictypeother", 0);
            field.ColumnName = form.GetValue<string>("columnname", "");
            field.UseClassName = form.GetValue<string>("classname", "");

            return field;
        }

        public void ClearAll(string gridName = "Grid", bool isRemoveXw = false)
        {
            XWGrid grid = (XWGrid)this.Form.FindControl<XWGrid>(gridName);
            if (grid == null)
            {
                throw new Exception("表格" + gridName + "保存在！");
            }
            // Without isRemoveXw every column is cleared. With it, only XWBaseInfoColumn instances
            // are kept.
            if (!isRemoveXw)
            {
                grid.Columns.Clear();
            }
            else
            {
                DataGridColumnCollection colums = grid.Columns;
                // The loop walks backward so that removing a column does not shift the indexes
                // still to be visited.
                for (int i = colums.Count - 1; i >= 0; i--)
                {
                    if (!(colums[i] is XWBaseInfoColumn))
                    {
                        grid.Columns.Remove(colums[i]);
                    }
                }
            }
            // Once these lists are cleared and the flag is reset, Add admits only columns forced
            // with isadd until the configuration is filled again.
            configColumnName.Clear();
            specialAddColumn.Clear();
            IsAddAllColumn = false;
        }

        /// <summary>
        /// Adds the column unconditionally, without the xw_dsf replacement or the formula setup
        /// that Add performs.
        /// </summary>
        public void AddColCon(Column column, string gridName = "Grid")
        {
            XWGrid grid = (XWGrid)this.Form.FindControl<XWGrid>(gridName);
            if (grid == null)
            {
                throw new Exception("表格" + gridName + "不存在！");
            }
            grid.Columns.Add(column);
        }

        public void AddColConIsVisible(Column column, string gridName = "Grid")
        {
            // The column always goes into "Grid", whatever gridName is. It is made visible by the
            // same test that AddGrid2 uses and is hidden otherwise.
            AddColCon(column, "Grid");
            if (configColumnName.Contains(column.DataField) || IsAddColumn(column) || IsAddAllColumn)
            {
                column.IsVisible = true;
                return;
            }
            column.IsVisible = false;
        }

        public void AddColConGrid2(Column column, string gridName = "Grid2")
        {
            XWGrid grid = (XWGrid)this.Form.FindControl<XWGrid>(gridName);
            if (grid == null)
            {
                throw new Exception("表格" + gridName + "保存在！");
            }
            grid.Columns.Add(column);
        }

        /// <summary>
        /// Matches on the column's DataField against the specialAddColumn entries.
        /// </summary>
        private bool IsAddColumn(Column column)
        {
            return specialAddColumn.Contains(column.DataField);
        }

        #endregion
    }
}
