/*
 * Runs barcode printing, barcode preview, settlement-account filling and selection checks for the
 * goods bill form passed to the constructor. BarCodePrint and BarCodeSetting both go through
 * CanBarcodePrint, which checks the operator's barcode-print permission, the ubarcode column and
 * that some row has a barcode and a quantity rounding up to at least 1. On a failed check it shows
 * a message, closes the selection action's form when one is given, and calls UIUtils.CheckError.
 * Printing turns grid rows into a '$'-separated string with GetBarcodePrintInfo, and that string
 * is split into cells for the form's XWBarcodePrint control. SetMultAccout fills the fee or main
 * settlement fields from a payment list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using GraspControls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Bill;
using CarpaServer;

namespace CarpaClient.BillRunner
{
    using Math = System.Math;
    /// <summary>
    /// 商品单据的所有操作仅限于商品表格（例如条码打印，再单等）
    /// 方法都必须以DataGrid为参数
    /// </summary>
    public class GoodsBillRunner
    {
        /// <summary>
        /// The bill form supplies the voucher type, the barcode print control and the settlement
        /// fields used by every method here.
        /// </summary>
        private CarpaClient.Bill.GoodsBasePageForm Form; 

        public GoodsBillRunner(CarpaClient.Bill.GoodsBasePageForm form)
        {
            this.Form = form; 
        }

        public void BarCodePrint(XWGrid grid,GridSelectAction selectAction = null)
        {
            grid.Focus();//保证grid的数据及时修改，避免数据溢出

            // The checks run before the question is asked, so the user is only asked when
            // something is printable.
            if (!this.CanBarcodePrint(grid, selectAction))
            {
                return;
            }

            // The handler runs after the box closes; button index 0 is "是(Y)" and index 1 is
            // "否(N)".
            CarpaClient.GraspMessageBox.Ask("是否打印条码？",
                new string[]
                {
                    "是(Y)",
                    "否(N)"
                },
                true,
                 new Galbenia.Windows.Common.MessageBoxAskClosedHandler(
                    (result) =>
                    {
                        // Index 1 is the "否(N)" button, and -1, which is not a button index, is
                        // also treated as a refusal.
                        if (result == 1 || result == -1)
                        {
                            return;
                        }
                        // The rows are read again, because the grid may have changed while the
                        // question was open.
                        System.Collections.IList ilist = grid.SaveData();
                        if (ilist.Count == 0)
                        {
                            string msg = string.Empty;
                            // For 进仓, Grid holds the outbound side and Grid2 the inbound side; 退仓
                            // swaps them. Any other grid name leaves the message empty.
                            if ((VchType)Form.VchType.Value == VchType.进仓)
                            {
                                if (grid.Name.Equals("Grid"))
                                {
                                    msg = "出库的所有商品都没有条码，无法打印条码！";
                                }
                                else if (grid.Name.Equals("Grid2"))
                                {
                                    msg = "入库的所有商品都没有条码，无法打印条码！";
                                }
                            }
                            else if ((VchType)Form.VchType.Value == VchType.退仓)
                            {
                                if (grid.Name.Equals("Grid"))
                                {
                                    msg = "入库的所有商品都没有条码，无法打印条码！";
                                }
                                else if (grid.Name.Equals("Grid2"))
                                {
                                    msg = "出库的所有商品都没有条码，无法打印条码！";
                                }
                            }
                            else
                            {
                                msg = "单据上的商品没有条码，无法打印条码！";
                            }

                            CarpaClient.GraspMessageBox.Show(msg);

                            if (selectAction != null)//这里的判断很重要，不然条码打印会导致单据关闭
                            {
                                selectAction.Form.Close();
                            }
                            return;
                        }
                        // A count of 1 makes each row also carry its rounded-up quantity.
                        string value = this.GetBarcodePrintInfo(ilist, grid, 1);
                        IHashObject printObj = CarpaClient.AppUtilsClient.GetBarcodePrintTitles(grid,1);
                        // The titles and widths come from the same grid. Empty values were written
                        // as a single space, so RemoveEmptyEntries does not drop them and the
                        // cells stay aligned with the columns.
                        this.Form.XWBarcodePrint.WriteData(printObj.GetValue<string[]>("colTitles"), printObj.GetValue<string[]>("colWidths"), value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries));
                        this.Form.XWBarcodePrint.Print(1);//按照表格顺序，打印表格容量
                        CarpaClient.GraspMessageBox.Show("商品条码打印完毕！");
                    }
                )
            );
        }

        public void BarCodeSetting(XWGrid grid,GridSelectAction gridSelectAction = null)
        {
            // The preview needs the same barcode-print browse permission as printing.
            if (!LimitUtils.Limit((int)Auth.条码打印, OperatorLimit.浏览, 1))
            {
                return;
            }

            // This column check comes before CanBarcodePrint so that the preview-specific message
            // appears instead of the print message.
            if (grid.FindColumn("ubarcode") == null)
            {
                CarpaClient.GraspMessageBox.Show("单据没有配置条码，无法预览！");
                if (gridSelectAction != null)//这里的判断很重要，不然条码打印会导致单据关闭
                {
                    gridSelectAction.Form.Close();
                }
                return;
            }
            if (!this.CanBarcodePrint(grid, gridSelectAction))
            {
                return;
            }
            // Only the selected row is previewed, not the whole grid.
            IHashObject carrentObj = grid.SelectedRowData;

            // Passes 0 as the count argument, where BarCodePrint passes 1 to the title helper.
            string value = CarpaClient.AppUtilsClient.GetBarcodePrintStr(grid, carrentObj, 0);
       
           IHashObject printObj = CarpaClient.AppUtilsClient.GetBarcodePrintTitles(grid, 0);
           this.Form.XWBarcodePrint.WriteData(printObj.GetValue<string[]>("colTitles"), printObj.GetValue<string[]>("colWidths"), value.Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries));
            // Calls Config instead of Print, so nothing is printed here.
            this.Form.XWBarcodePrint.Config();
        }

        public bool CanBarcodePrint(XWGrid grid, GridSelectAction selectAction = null)
        {
            // b becomes true only at the early return inside the row loop; every other path ends
            // false.
            bool b = false;
            if (!LimitUtils.Limit((int)Auth.条码打印, OperatorLimit.浏览, 1))
            { 
                return b;
            }
            // The message prefix depends on both the voucher type and the grid. For 进仓, Grid gives
            // "出库" and any other grid gives "入库". For 退仓, Grid2 gives "出库" and any other grid
            // gives "入库". Other types get no prefix.
            if (grid.FindColumn("ubarcode") == null)
            {
                string msg = string.Empty;
                if ((VchType)Form.VchType.Value == VchType.进仓)
                {
                    msg = grid.Name == "Grid" ? "出库" : "入库";
                }
                else if ((VchType)Form.VchType.Value == VchType.退仓)
                {
                    msg = grid.Name == "Grid2" ? "出库" : "入库";
                }

                CarpaClient.GraspMessageBox.Show(msg + "单据没有配置条码，无法打印条码！");

                if (selectAction != null)//这里的判断很重要，不然条码打印会导致单据关闭
                {
                    selectAction.Form.Close();
                }

                UIUtils.CheckError(true);
            }
            // A column that exists but is hidden is rejected with its own message.
            if (grid.FindColumn("ubarcode").IsVisible == false)
            {
                CarpaClient.GraspMessageBox.Show("单据没有条码列，无法打印条码！");

                if (selectAction != null)//这里的判断很重要，不然条码打印会导致单据关闭
                {
                    selectAction.Form.Close();
                }

                UIUtils.CheckError(true);
            }

            System.Collections.IList ilist = grid.SaveData();
            bool isHasBarcode = false;
            // This stops at the first row with a non-empty barcode whose quantity rounds up to 1
            // or more. For example, qty 0.2 rounds up to 1 and passes, while qty 0 or -0.5 rounds
            // up to 0 and does not.
            foreach (IHashObject item in ilist)
            {
                if (!CustomString.Empty(item.GetValue<string>("ubarcode", string.Empty)))
                {
                    isHasBarcode = true;
                    if (Math.Ceiling(item.GetValue<double>("qty", 0)) >= 1.0)
                    {
                        b = true;
                        return b;
                    }
                }
            }
            // isHasBarcode being true here means barcodes exist but every such row has a quantity
            // that rounds up below 1.
            if (isHasBarcode)
            {
                CarpaClient.GraspMessageBox.Show("单据上有条码的商品无数量，无法打印条码！");

                if (selectAction != null)//这里的判断很重要，不然条码打印会导致单据关闭
                {
                    selectAction.Form.Close();
                }

                UIUtils.CheckError(true);
            }
            // No row has a barcode; the message follows the same voucher-type and grid mapping as
            // in BarCodePrint.
            if (!isHasBarcode)
            {
                string msg = string.Empty;
                if ((VchType)Form.VchType.Value == VchType.进仓)
                {
                    if (grid.Name.Equals("Grid"))
                    {
                        msg = "出库的所有商品都没有条码，无法打印条码！";
                    }
                    else if (grid.Name.Equals("Grid2"))
                    {
                        msg = "入库的所有商品都没有条码，无法打印条码！";
                    }
                }
                else if ((VchType)Form.VchType.Value == VchType.退仓)
                {
                    if (grid.Name.Equals("Grid"))
                    {
                        msg = "入库的所有商品都没有条码，无法打印条码！";
                    }
                    else if (grid.Name.Equals("Grid2"))
                    {
                        msg = "出库的所有商品都没有条码，无法打印条码！";
                    }
                }
                else
                {
                    msg = "单据上的商品没有条码，无法打印条码！";
                }

                CarpaClient.GraspMessageBox.Show(msg);//没有条码

                if (selectAction != null)//这里的判断很重要，不然条码打印会导致单据关闭
                {
                    selectAction.Form.Close();
                }
                UIUtils.CheckError(true);

            }
            return b;
        }

        /// <summary>
        /// Builds one '$'-separated string: for each row, every visible column value, then the copy
        /// count, then that row's own text with '$' turned into '&amp;'.
        /// </summary>
        private string GetBarcodePrintInfo(System.Collections.IList ilist, XWGrid grid, int nPrintBarCount = 0)
        {
            // Rows are appended one after another into this single string.
            string printTemplate = string.Empty;

            foreach (IHashObject value in ilist)
            {
                // rowStart marks where the current row begins, so the copy taken after the columns
                // covers only this row.
                int rowStart = printTemplate.Length;
                foreach (Column col in grid.Columns)
                {
                    if (col.IsVisible)
                    {
                        // Only the first comma-separated barcode is printed; for example, "A1,A2"
                        // becomes "A1$".
                        if (col.DataField == "ubarcode")
                        {
                            if (CustomString.Empty(value.GetValue<string>(col.DataField, " ")))
                            {
                                printTemplate += " $";
                            }
                            else
                            {
                                printTemplate += value.GetValue<string>(col.DataField, " ").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)[0] + "$";
                            }
                        }
                        else
                        {
                            // For config-visible columns named like ptypeid_fullname, the part
                            // after the prefix ("fullname") is read from the cached ptype or ktype
                            // entry of the row's ptypeid or ktypeid. The value is written back
                            // into the row itself, so the caller's row data changes.
                            if (col.ConfigVisible == true)
                            {
                                if (col.DataField.Contains("ptypeid_"))
                                {
                                    IHashObject o = CarpaClient.AppUtilsClient.GetbaseInfoCach("ptype", value.GetValue<string>("ptypeid"));
                                    value[col.DataField] = o.GetValue<string>(col.DataField.Replace("ptypeid_", ""), " ");
                                }
                                if (col.DataField.Contains("ktypeid_"))
                                {
                                    IHashObject o = CarpaClient.AppUtilsClient.GetbaseInfoCach("ktype", value.GetValue<string>("ktypeid"));
                                    value[col.DataField] = o.GetValue<string>(col.DataField.Replace("ktypeid_", ""), " ");
                                 }
                            }

                            // Empty values become " $" rather than "$", so the later split keeps
                            // one cell per column.
                            if (CustomString.Empty(value.GetValue<string>(col.DataField, " ")))
                            {
                                printTemplate += " $";
                            }
                            else
                            {
                                printTemplate += value.GetValue<string>(col.DataField, " ") + "$";
                            }
                        }
                    }
                }
                if (nPrintBarCount > 0)
                {
                    // The quantity is rounded up; qty 2.3 becomes "3$".
                    printTemplate += CarpaClient.FormatData.ToInt32(Math.Ceiling(value.GetValue<double>("qty", 0)), 0).ToString() + "$";
                }
                // This copies only the current row's text, so each row carries its own fields.
                string temp = printTemplate.Substring(rowStart).Replace('$', '&');
                // Trace with visible columns barcode "A1,A2" and name "Pen", qty 2.3 and count 1:
                // "A1$Pen$3$" is followed by the copy "A1&Pen&3&" and then "$".
                printTemplate += temp + "$";
            }
            return printTemplate;
        }

        /// <summary>
        /// 设置多账户
        /// </summary>
        /// <param name="list"></param>
        /// <param name="controlName"></param>
        public void SetMultAccout(System.Collections.IList list, string controlName)
        {
            if (list == null)
            {
                return;
            }

            //结算金额
            GraspNumberEdit gatherText = (!VchTypeHelper.CheckExists((CarpaServer.Common.Proxy.VchType)(this.Form.VchType.Value), VchType.采购退仓, VchType.销售退仓, VchType.报损单))
                ? this.Form.GatherTotal : this.Form.Money;
            IHashObjectList validMultiDatas = new HashObjectList();
            foreach (IHashObject od in list)
            {
                // A row counts only if its total text is non-empty and is not exactly "0"; this is
                // a string comparison, so "0.00" still counts.
                if (!CustomString.Empty(od.GetValue<string>("total", string.Empty)) && od.GetValue<string>("total", string.Empty) != "0")
                {
                    validMultiDatas.Add(od);
                }
            }
            // When no row counts, the chosen total and account fields are reset to 0 and empty and
            // left editable.
            if (validMultiDatas.Count == 0)
            {
                if (controlName == "FeeMultPay")
                {
                    this.Form.FeePayTotal.IsEnabled = this.Form.FeeAccount.IsEnabled = true;
                    this.Form.FeePayTotal.Value = 0;
                    this.Form.FeePayTotal.DecimalScale = DitDefInfo.DitTotal;
                    this.Form.FeePayTotal.DecimalPrecision = DitDefInfo.DitTotal + 10;

                    this.Form.FeeAccount.Text = string.Empty;
                }
                else
                {
                    gatherText.IsEnabled = this.Form.Atype.IsEnabled = true;
                    gatherText.Value = 0;
                    gatherText.DecimalScale = DitDefInfo.DitTotal;
                    gatherText.DecimalPrecision = DitDefInfo.DitTotal + 10;

                    this.Form.Atype.Text = string.Empty;
                }

                return;
            }
            else if (validMultiDatas.Count == 1)
            {
                if (controlName == "FeeMultPay")
                {
                    this.Form.FeePayTotal.Value = validMultiDatas[0]["total"];
                    this.Form.FeePayTotal.DecimalScale = DitDefInfo.DitTotal;
                    this.Form.FeePayTotal.DecimalPrecision = DitDefInfo.DitTotal + 10;
                    this.Form.FeeAccount.Value = validMultiDatas[0].GetValue<string>("atypeid", string.Empty);
                    this.Form.FeeAccount.Text = validMultiDatas[0].GetValue<string>("afullname", string.Empty);
                    this.Form.FeePayTotal.IsEnabled = this.Form.FeeAccount.IsEnabled = true;
                    this.Form.FeeAccount.Focus(true);
                }
                else
                {
                    gatherText.Value = validMultiDatas[0]["total"];
                    gatherText.DecimalScale = DitDefInfo.DitTotal;
                    gatherText.DecimalPrecision = DitDefInfo.DitTotal + 10;
                    string atypeId = validMultiDatas[0].GetValue<string>("atypeid", string.Empty);
                    string afullname = validMultiDatas[0].GetValue<string>("afullname", string.Empty);
                    bool flage = true;
                    // When the account id equals this fixed value and its name contains "多卡", both
                    // fields are disabled; any other single account leaves them enabled.
                    if (atypeId == "0000200006" && afullname.Contains("多卡"))
                    {
                        flage = false;
                    }
                    this.Form.Atype.Value = atypeId;
                    this.Form.Atype.Text = afullname;
                    gatherText.IsEnabled = this.Form.Atype.IsEnabled = flage;
                    this.Form.Atype.Focus(true);
                }
                return;
            }

            // With two or more rows, the totals are summed (for example 30 + 20.5 gives 50.5) and
            // a placeholder multi-account id and text are shown.
            decimal total = 0;
            foreach (IHashObject od in validMultiDatas)
            {
                total += od.GetValue<decimal>("total", 0);
            }
            if (controlName == "FeeMultPay")
            {
                this.Form.FeePayTotal.Value = total;
                this.Form.FeePayTotal.DecimalScale = DitDefInfo.DitTotal;
                this.Form.FeePayTotal.DecimalPrecision = DitDefInfo.DitTotal + 20;
                this.Form.FeeAccount.Value = "00001Multi";
                this.Form.FeeAccount.Text = "现金银行多账户";
                // Both fields are disabled in the multi-account case, and the precision margin
                // here is 20 instead of the 10 used in the other cases.
                this.Form.FeePayTotal.IsEnabled = this.Form.FeeAccount.IsEnabled = false;
            }
            else
            {
                gatherText.Value = total;
                gatherText.DecimalScale = DitDefInfo.DitTotal;
                gatherText.DecimalPrecision = DitDefInfo.DitTotal + 20;
                this.Form.Atype.Value = "00001Multi";
                this.Form.Atype.Text = "现金银行多账户";
                gatherText.IsEnabled = this.Form.Atype.IsEnabled = false;
            }
        }
        /// <summary>
        /// 检查选择的商品是否可售卖(商品类型为商品)
        /// </summary>
        /// <param name="list"></param>
        public void CheckTcSelectPtype(System.Collections.IList list)
        {
            // A null or empty selection returns without any error.
            if (list == null || list.Count == 0)
            {
                return;
            }
            bool b = false;
            foreach (IHashObject item in list)
            {
                // One row with sonnum 0 is enough for the whole selection to pass.
                if (item.GetValue<int>("sonnum") == 0)
                {
                    b = true;
                    break;
                }
            }
            if (!b)
            {
                // IsKeyPressed is reset before the error is reported.
                this.Form.IsKeyPressed.Value = false;
                UIUtils.CheckError(true, "没有选择合法的记录！");
            }
        }
    }
}
