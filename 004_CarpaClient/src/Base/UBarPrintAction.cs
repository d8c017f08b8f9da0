/*
 * Drives a barcode printing page: the grid holds chosen product rows, and the action turns them
 * into a flat list of cell values that a BarcodePrint control receives, along with column titles
 * taken from the first row's keys. When serial printing is on and the bar type is "系统码", each
 * row's "条码" cell is replaced by its barcode plus a running serial number. Counters for these
 * numbers are kept per barcode prefix in a HashObject, which doPrint hands to Service.AddPrintNo
 * before printing. The static xtno carries the current product's serial length from
 * GetDataBodyString into GetTreatyNo and NoStringAddOne, so those must run in that order for each
 * row. Parameter changes, serial-code edits and an export that submits a hidden browser form make
 * up the rest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows;
using Carpa.Collections;
using Galbenia.Web.Ajax;
using System.Windows.Browser;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
	public class UBarPrintAction : PageAction<UBarPrintForm, UBarPrintServiceProxy>
	{    
        private IHashObject ptypeid = new HashObject();
        /// <summary>
        /// Serial length for the product being processed, shared by every instance because it is
        /// static. A negative value blocks serial generation, and zero means the length is taken
        /// from the row's own "流水码". NoStringAddOne raises it by one when a counter outgrows it.
        /// </summary>
        private static int xtno;
	    public UBarPrintAction(UBarPrintForm form) : base(form) { }
		public UBarPrintAction() { }
        /// <summary>
        /// Separator placed after every cell value in the body string; GetBodyData strips the final
        /// one and splits on it, so each array element is one cell.
        /// </summary>
        private static string BOX_STRING_SPLIT = "πππ";
        protected override UBarPrintForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UBarPrintForm>("Base/UBarPrint.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
            _DoExpand();
        }
        /// <summary>
        /// Reads the "pps" parameters from ServerContext and the expand definition from the form,
        /// then builds the grid: product columns are locked and an editable "流水码" column is added.
        /// </summary>
        private void _DoExpand()
        {
            HashObject pps = ServerContext["pps"] as HashObject;
            IHashObject customer = Form.ExpandInfo.Value as IHashObject;  
            Form.grid.ExpandColumn("Customer", customer);
            Form.grid.Columns[0].IsVisible = false;
            
            // Column 0 is skipped because it is hidden; with 5 customer entries, columns 1 through
            // 4 become read-only.
            for (int i = 1; i < customer.Count; i++)
            {
                Form.grid.Columns[i].IsReadOnly = true;
            }

            TextColumn printcol = new TextColumn();
            printcol.Name = "printno";
            printcol.DataField = "流水码";
            printcol.Caption = "流水码";
            // The serial column shows only when the stored "isprintno" parameter equals 1.
            printcol.IsVisible = pps.GetValue<int>("isprintno") == 1 ? true : false;
            // The "xglsm" context flag locks serial entry, even when the column is visible.
            if ((bool)ServerContext["xglsm"])
                printcol.IsReadOnly = true;
            else
                printcol.IsReadOnly = false;
                        
            printcol.MaxLength = 20;
            
            // Inserting at index 12 makes Columns[12] this new column, which is what the Change
            // handler at the end attaches to.
            Form.grid.Columns.Insert(12, printcol);
            printcol.FilterChars = "'\"\\~$%^&<>?|`×[]§+-_;.,/{}=()*#@!:`！…（）—、【】：；“‘《》？、。，";
            printcol.AllowSort = false;

            IHashObject print = Form.HFdPrintNo.Value as HashObject;
            
           // Editing the grid as a whole depends on the flag held in HFdPrintNo, not on the "pps"
           // copy used for the column's visibility.
           if (Convert.ToInt32(print["isprintno"]) == 1)
                Form.grid.IsReadOnly = false;
          else
                Form.grid.IsReadOnly = true;
            Form.grid.Columns[12].Change += new EventHandler<ColumnChangeEventArgs>(ColChanged);
        }
        /// <summary>
        /// Clears the grid and opens the product picker modally, passing whether serial printing is
        /// on.
        /// </summary>
        internal void doSelectProduct(object sender, EventArgs e)
        {
            Form.grid.DataSource = null;
            HashObject print = Form.HFdPrintNo.Value as HashObject;
            bool isprintno = Convert.ToInt32(print["isprintno"]) == 1;
            UBarPrintSelPtypeAction action = new UBarPrintSelPtypeAction();
            action.PageParams["isprintno"] = isprintno;
            action.ExecuteModal();
            // When the picker confirms, the chosen bar type text is stored on the form and the
            // selected rows replace the grid contents rather than being appended.
            action.Form.Ok += (sender1, e1) =>
            {
                Form.bartype.Value = (action.Form.ddlbartype).Text;
                IList pds = (IList)action.Form.GetControl<DataGrid>("grid").SelectedItems;
                IList oldData = Form.grid.SaveData();
                Form.grid.DataSource = pds;
            };                                        
        }
        /// <summary>
        /// Previews print settings: a fresh counter table is used and never sent to the server, so
        /// serial numbers built here are not recorded; the control only receives the data and opens
        /// its configuration.
        /// </summary>
        internal void doPrintSet(object sender, EventArgs e)
        {
            IList collection = Form.grid.SaveData();
            UIUtils.CheckError(collection.Count == 0, "请先选择商品");
            HashObject ho = new HashObject();
            string[] colTitles = GetTitleData();
            string[] data = GetBodyData(ho);
            BarcodePrint barprint = Form.barcodePrint;
            writeData(barprint, colTitles, data);
            barprint.Config();
        }
        /// <summary>
        /// Takes the keys of the first grid row, minus "typeid" and "__selected", as column titles;
        /// keys typeid, 名称, 条码 give ["名称","条码"]. The order must match the key order
        /// GetDataBodyString walks for every row.
        /// </summary>
        private string[] GetTitleData()
        {
            string[] cols = null;
            string colString = "";
            IHashObject rowdata = Form.grid.GetRowData(0);
            foreach (var item in rowdata)
            {
                string key = item.Key;
                if (key == "typeid" || key == "__selected")
                {
                    continue;
                }
                colString = colString + key + ",";
            }
            // Drops the trailing comma; if no key remains, Split returns a single empty title.
            if (colString.Length > 0)
            {
                colString = colString.Substring(0, colString.Length - 1);
            }
            cols = colString.Split(',');
            return cols;
        }
        /// <summary>
        /// Repeats the whole grid printqty times and splits the result into cells. With printqty 2
        /// and one row holding "A" and "B", the string is "AπππBπππAπππBπππ", which is trimmed and
        /// split into [A,B,A,B].
        /// </summary>
        private string[] GetBodyData(HashObject ho)
        {
            string[] data = null;
            string dataStr = "";
            HashObject dict = Form.HFdPrintNo.Value as HashObject;
            bool isprintno = Convert.ToInt32(dict["isprintno"]) == 1;
            int ptyperow = Convert.ToInt32(dict["printqty"]);
            // The same ho is passed on every pass, so serial counters continue across copies
            // instead of restarting.
            for (int index = 0; index <ptyperow; index++)
            {
                // Carriage returns inside cell values are turned into spaces before joining.
                dataStr = dataStr + GetDataBodyString(ho, isprintno).Replace("\r"," ");
            }
            if (dataStr.Length > 0)
            {
                // Removes only the last separator; a printqty of 0 leaves an empty string, which
                // splits into one empty element.
                dataStr = dataStr.Substring(0, dataStr.Length - BOX_STRING_SPLIT.Length);
            }
            data = dataStr.Split(new string[] { BOX_STRING_SPLIT }, StringSplitOptions.None);
            return data;
        }
        /// <summary>
        /// Concatenates every row's cells, each followed by the separator. When serial printing
        /// applies, the row's "条码" cell is replaced by the barcode-plus-serial value from
        /// GetTreatyNo.
        /// </summary>
        private string GetDataBodyString(HashObject ho, bool isprintno)
        {
            IHashObject rowdata = this.Form.grid.GetRowData(0);
            string tmpString = "";
            string treatyno = "";
            // Serial numbers are added only for the "系统码" bar type; for any other type, the
            // caller's flag is ignored.
            isprintno = (Form.bartype.Value.ToString().Equals("系统码")) ? isprintno : false;
            for (int rowindex = 0; rowindex < Form.grid.RecordCount; rowindex++)
            {
                IHashObject cells = Form.grid.GetRowData(rowindex);
                // A row without a product id ends the whole string here, and rows already built in
                // this pass are kept.
                if (string.IsNullOrEmpty(cells.GetValue<string>("typeid",""))) return tmpString;
                string s = cells.GetValue<string>("typeid");
                // Sets the shared xtno for this row before GetTreatyNo reads it; a synchronous
                // service call runs once per row.
                xtno = Service.GetPtypeuniqueset(s);/*获取当前商品署级流水码长度标识*/
                foreach (string key in cells.Keys)
                {
                    string obj = (cells[key] ?? "").ToString();
                    
                    // treatyno is computed when the "typeid" key is reached, so the "条码" cell gets
                    // this row's value only if "typeid" comes earlier in the key order.
                    if (key == "typeid" && isprintno)
                    {/*当前商品同时打印流水码时首先组装条码方案*/
                        treatyno = GetTreatyNo(ho, cells);
                        continue;
                    }
                    if (isprintno && key.Equals("条码"))
                    {/*如果当前商品同时打印流水码时同时拼接条码方案*/
                        tmpString += treatyno + BOX_STRING_SPLIT;
                        continue;
                    }

                    // These two keys are excluded here and in GetTitleData, which keeps titles and
                    // cells aligned.
                    if (key == "typeid" || key == "__selected")
                    {
                        continue;
                    }
                    tmpString += GetTmpString(key, obj);
                }
            }

            return tmpString;
        }

        /// <summary>
        /// Price columns "单价1" and "单价2" are formatted through AppUtils.FormatNumberZero with two
        /// decimals; any other value is appended as its string form.
        /// </summary>
        private static string GetTmpString(string key, object obj)
        {
            if (key == "单价1" || key == "单价2")
            {
                return AppUtils.FormatNumberZero(obj, "price", 2).ToString() + BOX_STRING_SPLIT;
            }
            else
            {
                return (obj as string) + BOX_STRING_SPLIT;
            }
        }

        /// <summary>
        /// Joins barcode and serial, splits off the last xtno characters as the counter, and keeps
        /// the next counter per prefix in ho. With barcode "690123", serial "007" and xtno 3, the
        /// first call returns "690123007" and stores "008"; the next call for that prefix returns
        /// "690123008" and stores "009".
        /// </summary>
        private string GetTreatyNo(HashObject ho, IHashObject rowData)
        {
            string TreatyNO = (rowData["条码"] ?? "00001").ToString() + (rowData["流水码"] ?? "001").ToString();
            // A negative length returns the plain joined value and leaves ho untouched.
            if (xtno < 0) return TreatyNO;/*禁止生成0 打印*/
            // With no configured length, the row's serial length is used, which also changes the
            // shared xtno for the rest of this row.
            if (xtno == 0)
            {/*如果不做商品流水码位数限制优先按条码方案设置*/
                xtno = rowData["流水码"].ToString().Length;
            }
            string UpdateTreatyNo = TreatyNO.Substring(0, TreatyNO.Length - xtno);
            // Rows or copies sharing a prefix continue one counter rather than each starting from
            // their own serial.
            if (ho.ContainsKey(UpdateTreatyNo))
            {
                  TreatyNO = UpdateTreatyNo + ho[UpdateTreatyNo].ToString();
                  ho[UpdateTreatyNo] = AppUtils.Right(NoStringAddOne(UpdateTreatyNo, ho), xtno);
            }
            else
            {
                // The first use of a prefix returns the row's starting number as is and seeds the
                // counter from it.
                ho.Add(UpdateTreatyNo, TreatyNO.Substring(TreatyNO.Length - xtno, xtno));
                ho[UpdateTreatyNo] = AppUtils.Right(NoStringAddOne(UpdateTreatyNo, ho), xtno);
            }
            return TreatyNO;        
        }

        /// <summary>
        /// Returns the prefix followed by the next counter, padded with zeros to xtno digits. For a
        /// stored "008" with xtno 3, this is 9 padded to "009"; for "999" the value 1000 has 4
        /// digits, so xtno becomes 4 and "1000" is returned.
        /// </summary>
        private string NoStringAddOne(string no, HashObject ho)
        {
            decimal newno = Convert.ToDecimal(ho[no]);
            newno += 1;
            int newlength = newno.ToString().Length;
           
            if (newlength > xtno) xtno++;
            return no + Right("00000000000000000000000000000000" + newno.ToString(), xtno);
        }
        /// <summary>
        /// Returns the last index characters, or the whole string when it is not longer than index.
        /// </summary>
        private string Right(string str, int index)
        {
            if (str.Length <= index)
                return str;
            return str.Substring(str.Length - index, index);

        }

        /// <summary>
        /// Validates serial input when serial printing is on, builds the print data, and prints
        /// only after the server accepts the counter table.
        /// </summary>
        internal void doPrint(object sender, EventArgs e)
        {
            if (Form.grid.RecordCount <= 0)
                UIUtils.CheckError(true, "没有选择商品，无法打印。");
            IList collection = Form.grid.SaveData();
            /*判断流水码是否满足条码方案设置*/
            HashObject prints = Form.HFdPrintNo.Value as HashObject;
            bool isprintno = Convert.ToInt32(prints["isprintno"]) == 1;
            if (isprintno)
            {
                // Row numbers in messages start at 1 and count only rows checked so far; the check
                // stops at the first row without a product id.
                int rowIndex = 1;
                foreach (IHashObject cells in collection)
                {
                    string ptypeid = cells.GetValue<string>("typeid","");
                    if (string.IsNullOrEmpty(ptypeid))
                    {
                        break;
                    }
                    // This local variable shadows the static field, so validation does not change
                    // the length used when building the print data.
                    int xtno = Service.GetPtypeuniqueset(ptypeid);/*获取当前商品署级流水码长度标识*/
                    // A product set to generate no serials aborts the whole print and clears the
                    // grid.
                    if (xtno < 0) {
                        MessageBox.Show("当前有商品条码方案无流水码配置。");
                        Form.grid.DataSource = null;
                       return; } /*禁止生成流水码 打印*/
                    string strRuleNo = string.Empty;
                    strRuleNo = cells.GetValue<string>("流水码");
                    float flaotRuleNo = 0;
                    bool isInput = float.TryParse(strRuleNo, out flaotRuleNo);
                    if (strRuleNo == null)
                    {
                        MessageBox.Show(string.Format("第{0}行未输入起始流水码。", rowIndex));
                        return;
                    }
                    // A leading sign is rejected before any numeric conversion.
                    if (AppUtils.Left(strRuleNo, 1) == "-" || AppUtils.Left(strRuleNo, 1) == "+")
                    {
                        MessageBox.Show(string.Format("第{0}行流水码输入有误，请重新输入。", rowIndex));
                        return;
                    }
                    if (xtno != 0 && strRuleNo.Length > xtno)
                    {
                        MessageBox.Show(string.Format("第{0}行流水码长度大于条码方案配置的长度“{1}”，请重新输入。", rowIndex, xtno));
                        return;
                    }
                    // Rejects a start that would outgrow the configured length over printqty
                    // copies. With xtno 3, start "995" and printqty 10, the sum 1005 has 4 digits,
                    // so the print is refused.
                    if (xtno != 0 && (Convert.ToDecimal(strRuleNo) + Convert.ToInt32(prints["printqty"])).ToString().Length > xtno)
                    {
                        MessageBox.Show("流水码长度将超过条码方案设置，请重新设置。");
                        return;
                    }

                    // The 20-digit limit applies even when no length is configured, and it matches
                    // the column's MaxLength.
                    if ((Convert.ToDecimal(strRuleNo) + Convert.ToInt32(prints["printqty"])).ToString().Length > 20)
                    {
                        MessageBox.Show("流水码长度将超过允许的最大值20。");
                        return;
                    }
                    rowIndex++;
                }
            }
            HashObject ho = new HashObject();
            HashObject ptypeids = new HashObject();
            string[] colTitles = GetTitleData();
            string[] data = GetBodyData(ho);
            BarcodePrint print = Form.barcodePrint;
            writeData(Form.barcodePrint, colTitles, data);
            // The filled ho maps each barcode prefix to its next unused serial; print and grid
            // reset happen only on a true result.
            this.Service.AddPrintNo(ho, result =>
            {
                if (result)
                {
                    print.Print();
                    Form.grid.DataSource = null;
                }
            });
        }
        internal void doDelete(object sender, EventArgs e)
        {
            Form.grid.DataSource = null;
        }
        /// <summary>
        /// Every column is given the same width value of "255".
        /// </summary>
        private void writeData(BarcodePrint print, string[] colTitles, string[] data)
        {
            string[] colWidths = new string[colTitles.Length];
            for (int i = 0; i < colTitles.Length; i++)
            {
                colWidths[i] = "255";
            }
            print.WriteData(colTitles, colWidths, data);
        }
        /// <summary>
        /// Captures the selected row's product id and the previous serial flag, then opens the
        /// parameter dialog; on confirm, it saves the values into the shared "pps" object and on
        /// the server.
        /// </summary>
        internal void doSetParameter(object sender, EventArgs e)
        {
            string ptypeid = string.Empty;
            if (Form.grid.RecordCount != 0 && Form.grid.SelectedRowData != null && Form.grid.SelectedRowData.ContainsKey("typeid"))
                ptypeid = Form.grid.SelectedRowData.GetValue<string>("typeid", "");
            HashObject print = Form.HFdPrintNo.Value as HashObject;
            bool isCheckedBefore = print.GetValue<bool>("isprintno");
            var form = new SetPrintParameterAction();
            form.ExecuteModal();
            form.Form.Ok += (s1, e1) =>
            {
                bool isSetPirce = true;
                int printqty = Convert.ToInt32(form.Form.txtPrintNo.Text);
                string printprice = form.Form.txtPeiceType.Text;
                 string printprice2 =  form.Form.txtPeiceType2.Text;
                bool isPrintNo = (form.Form.IsPrintNo.IsChecked);
                HashObject pps = ServerContext["pps"] as HashObject;
                // isSetPirce stays true unless both price fields are unchanged.
                if (pps["printprice"].ToString() == printprice && pps["printprice2"].ToString() == printprice2) isSetPirce = false;
                pps["printqty"] = printqty;
                pps["isprintno"] = isPrintNo  ? 1 : 0;
                pps["printprice"] = printprice;
                pps["printprice2"] = printprice2;
                // The same "pps" object from ServerContext is updated and assigned to HFdPrintNo,
                // so later reads of either see the new values.
                Form.HFdPrintNo.Value = pps;
                Service.SetPrintParameter(printqty, printprice, printprice2, isPrintNo, () =>
                {
                    if (isPrintNo)
                    {
                        Form.grid.IsReadOnly = false;
                        this.Form.grid.FindColumn("流水码", false).IsVisible = true;
                        
                    }
                    else
                    {
                        Form.grid.IsReadOnly = true;
                        this.Form.grid.FindColumn("流水码", false).IsVisible = false;
                    }
                    // Changing the serial flag or either price clears the grid, since its rows
                    // were built under the old settings.
                    if (isCheckedBefore != isPrintNo || isSetPirce)
                    {
                        MessageBox.Show("参数设置成功。");
                        this.Form.grid.DataSource = null;
                        return;
                    }
                    else if (isPrintNo && !string.IsNullOrEmpty(ptypeid))
                    {
                        // This point is reached only when the flag and prices are unchanged,
                        // serial printing is on and a row was selected; otherwise no message is
                        // shown.
                        IList setData = Form.grid.SaveData();
                        List<IHashObject> data = new List<IHashObject>();
                        foreach (IHashObject item in setData)
                        {
                            data.Add(item);
                        }
                        string startprintno = form.Form.GetControl<TextEdit>("StartPrintno").Text;
                        int maxlen = Service.GetPtypeuniqueset(ptypeid);/*获取当前商品的流水码设置*/
                        if (maxlen < 0 && isCheckedBefore != isPrintNo)
                        {
                            Form.grid.DataSource = null;
                            MessageBox.Show("参数设置成功。");
                        }
                        else
                            if (!string.IsNullOrEmpty(startprintno))
                            {
                                string txt = "参数设置成功。\n本次修改将改变光标所在行商品所有明细的起始流水号，确定或者取消。";
                                // After confirmation, every row of the selected product gets the
                                // new start, each saved through UpdatePrintSequenceNo with its
                                // "条码编号" and "条码".
                                MessageBox.Confirm(txt, result =>
                                {
                                    if (result)
                                    {
                                        foreach (IHashObject item in setData)
                                        {
                                            if (!string.IsNullOrEmpty(startprintno))
                                            {
                                                // With no configured length, the start is stored
                                                // exactly as typed.
                                                if (maxlen == 0)
                                                {
                                                    if (item["typeid"].ToString() == ptypeid)
                                                    {
                                                        item["流水码"] = startprintno;
                                                        this.Service.UpdatePrintSequenceNo(startprintno, item["条码编号"].ToString(), item["条码"].ToString());
                                                    }
                                                }
                                                else
                                                {
                                                    // A start longer than the configured length stops
                                                    // the loop; rows updated before it keep their
                                                    // change, and the grid is not rebound.
                                                    if (form.Form.GetControl<TextEdit>("StartPrintno").Text.Length > maxlen)
                           {
                               MessageBox.Show("设置的起始流水号长度超过了商品条码方案中配置的长度。");
                               return;
                           }
                                                    if (item["typeid"].ToString() == ptypeid)
                                                    {
                                                        // The start is left-padded to the configured length;
                                                        // "7" with length 4 becomes "0007".
                                                        item["流水码"] = Right("0000000000000000000000000" + startprintno, maxlen);
                                                        this.Service.UpdatePrintSequenceNo(item["流水码"].ToString(), item["条码编号"].ToString(), item["条码"].ToString());
                                                    }
                                                }
                                            }
                                        }
                                        Form.grid.DataSource = setData;
                                    }
                                });
                            }
                            else
                                MessageBox.Show("参数设置成功。");
                    }
                });
            };
        }
        /// <summary>
        /// Validates and normalizes an edited serial cell, then saves it to the server right away.
        /// </summary>
        internal void ColChanged(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            // Edits on a missing row or a row holding a single entry are cancelled.
            if (rowData == null || rowData.Count == 1)
            {
                e.Cancel = true;
                return;
            }
            string strRuleNo = string.Empty;
            strRuleNo = rowData.GetValue<string>("流水码");
            float flaotRuleNo = 0;
            bool isInput = float.TryParse(strRuleNo, out flaotRuleNo);
            // The value must parse as a number and carry no leading sign; otherwise the edit is
            // cancelled.
            if (!isInput || AppUtils.Left(strRuleNo, 1) == "-" || AppUtils.Left(strRuleNo, 1) == "+")
            {
                e.Cancel = true;
                return;
            }

            if (rowData != null && rowData.ContainsKey("typeid"))
            {
                string ptypeid = rowData.GetValue<string>("typeid", "");
                if (!string.IsNullOrEmpty(ptypeid))
                {
                    int maxlen = Service.GetPtypeuniqueset(ptypeid);/*获取当前商品的流水码设置*/
                    // A configured length pads or trims the value to that many digits: "12"
                    // becomes "00012" for length 5, and "123456" becomes "3456" for length 4.
                    if (maxlen > 0)    
                        e.Value = Right("0000000000000000000000000" + e.Value.ToString(), maxlen);
                    else
                    {
                        // Without a positive length, values up to 20 characters are kept and
                        // longer ones keep their last 20.
                        if (strRuleNo.Length <= 20) e.Value = strRuleNo;
                        else e.Value = Right("0000000000000000000000000" + e.Value.ToString(), 20);
                    }
                    this.Service.UpdatePrintSequenceNo(e.Value.ToString(), rowData.GetValue<string>("条码编号"), rowData.GetValue<string>("条码"));
                }
            }
        }
        /// <summary>
        /// Blocks editing of rows that are missing or hold no entries.
        /// </summary>
        internal void OnCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (e.RowData == null || (e.RowData as IHashObject).Count == 0) e.Cancel = true;
        }

        /// <summary>
        /// Requires a product in sPtype and sends its id for export.
        /// </summary>
        internal void ExportToExcel(object sender, EventArgs e)
        {
            if (Form.sPtype.Value == null || string.IsNullOrEmpty(Form.sPtype.Value.ToString()))
            {
                MessageBox.Show("请选择需要导出条码的的商品");
                return;
            }
          
            IHashObject dataObj = new HashObject();
            dataObj["ptypeid"] = Form.sPtype.Value.ToString();
            ExportXls(dataObj);
        }
        /// <summary>
        /// Builds a GET form aimed at ~/Base/Export.gspx in the same window, with a hidden "data"
        /// field holding dataObj serialized as JSON, adds it to the page and submits it.
        /// </summary>
        internal static void ExportXls(IHashObject dataObj)
        {

            HtmlDocument currentDocument = HtmlPage.Document;
            HtmlElement exportDataElement = currentDocument.GetElementById("__exportData");
            HtmlElement somethingInTheWayToTheMoonForm = currentDocument.CreateElement("form");
            somethingInTheWayToTheMoonForm.SetAttribute("method", "get");
            somethingInTheWayToTheMoonForm.SetAttribute("action", Galbenia.Windows.Controls.BrowserUtils.ConvertUrl("~/Base/Export.gspx"));
            somethingInTheWayToTheMoonForm.SetAttribute("target", "_self");
            exportDataElement = currentDocument.CreateElement("input");
            exportDataElement.SetAttribute("id", "__exportData");
            exportDataElement.SetAttribute("type", "hidden");
            exportDataElement.SetAttribute("name", "data");
            somethingInTheWayToTheMoonForm.AppendChild(exportDataElement);
            currentDocument.Body.AppendChild(somethingInTheWayToTheMoonForm);
            // The value is set after the input joins the form, and the submit is invoked on that
            // form through the input's parent.
            exportDataElement.SetAttribute("value", JavaScriptSerializer.CreateInstance().Serialize(dataObj));
            HtmlElement elementParent = exportDataElement.Parent;
            elementParent.Invoke("submit");
        }
    }
}
