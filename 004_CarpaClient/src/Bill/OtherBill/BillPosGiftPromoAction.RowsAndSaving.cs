/*
 * Turns product rows picked in a selector into rows of the buy-goods grids (GridUp, GridUp2) or
 * the gift grid, and saves the promotion's buy conditions and gifts through the service proxy.
 * Picked rows go from TcSelectorSelected to AfterPTypeSelector, which builds one row per leaf
 * product with ToNewRow and hands them to AddGridData. PtypeDataLoop then writes them one row per
 * recursive call and rejects detail-code, serial-number and non-moving-average-cost products.
 * SaveDetail takes the saved bill's vchcode, sends all buy conditions in one call and writes the
 * returned dlyorder values into resultList through SetResultDlyOrder. It then saves each linked
 * gift row separately, so resultList and the upnumber links between grids are the state these
 * methods share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Tc;
using GraspControls;
using CarpaClient;
using CarpaClient.Common;
using System.Windows.Automation;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Threading;
using CarpaServer.Bill.OtherBill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.OtherBill
{
    /// <summary>
    /// 商品POS促销的动作功能实现
    /// </summary>
    public partial class BillPosGiftPromoAction : PageAction<BillPosGiftPromoForm, BillPosGiftPromoServiceProxy>
    {
        #region 动作实现
        /// <summary>
        /// 商品选取返回的数据处理
        /// 商品编码长度不为0时显示，不然隐藏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The selector edit is cast straight to GraspXWSelectorEdit, so an edit of any other
            // type throws here instead of being ignored.
            XWGrid grid = (XWGrid)((GraspXWSelectorEdit)e.Edit).Grid;

            // ReturnRowDataList on the selector form's action holds the rows the user picked; it
            // is filtered through SalesCommon.GetOnlyChiled before conversion.
            Carpa.Collections.IHashObjectList list = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            list = SalesCommon.GetOnlyChiled(list);
            AfterPTypeSelector(list, grid);

            //根据不同的促销方式，进行下一个焦点的转移    
            if (grid.Name == "Grid" )//为点击赠品网格时
            {
                // Picking into the gift grid calls SaveToRecord right away. Because "Grid" is not
                // a buy-grid name, it also reaches the else branch below for focus handling.
                this.SaveToRecord();  
            }
            if (grid.Name == "GridUp" || grid.Name == "GridUp2")//点击买单商品网格时
            {
                if (GridUp.FindColumn("qty") != null && GridUp.FindColumn("qty").IsVisible)
                {
                    // The focus change is queued on the dispatcher, so it runs after the current
                    // selection handling finishes rather than in the middle of it; qty takes
                    // priority over comment when both are visible.
                    GridUp.Dispatcher.BeginInvoke(new Action(() =>
                        {

                            GridUp.FocusSelectedRowColumn("qty");
                        }));
                }
                else if (GridUp.FindColumn("comment") != null && GridUp.FindColumn("comment").IsVisible)
                {
                    GridUp.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            GridUp.FocusSelectedRowColumn("comment");
                        }));
                }
            }
            else
            {
                //业务菜单不同焦点处理
                if (SysData.TraDevVersion == 4)
                {
                    var crow = Form.Grid.SelectedRowData;

                    // With TraDevVersion 4, a gift whose product passes
                    // ClientBillUtils.IsKwManCode gets focus on kwusercode first; otherwise focus
                    // goes to addtotal.
                    if (crow != null && ClientBillUtils.IsKwManCode(crow.GetValue<string>("ptypeid", string.Empty)))
                    {
                        Form.Grid.FocusSelectedRowColumn("kwusercode");
                    }
                    else
                    {
                        Form.Grid.FocusSelectedRowColumn("addtotal");
                    }
                }
                else if (Form.Grid.FindColumn("addtotal") != null)
                {
                    Form.Grid.FocusSelectedRowColumn("addtotal");
                }
            }
            // PtypeDataLoop also sets saveTag after each written row; here it is set even when
            // every picked row was rejected.
            saveTag = true;
        }

        /// <summary>
        /// 商品编码有选择值时填入单据表格，且更新类型
        /// </summary>
        /// <param name="data"></param>
        /// <param name="grid"></param>
        internal void AfterPTypeSelector(IList data, XWGrid grid)
        {
            #region 检查
            data = GetList(data);
            // Returns without touching the grid when GetList yields null or an empty list.
            if (data == null || data.Count == 0) return;
            #endregion

            Carpa.Collections.HashObjectList inList = new Carpa.Collections.HashObjectList();
            foreach (IHashObject row in data)
            {
                // Only rows with sonnum 0 are converted, so any row with a nonzero sonnum never
                // reaches the grid.
                if (row.GetValue<int>("sonnum") == 0)
                {
                    // A grid whose name contains "Up" (GridUp, GridUp2) is treated as a buy grid,
                    // which changes how ToNewRow assigns upnumber.
                    IHashObject newrow = ToNewRow(row, grid.Name.Contains("Up"));
                    inList.Add(newrow);
                }
            }
            AddGridData(inList, grid);
            EventArgs args = new EventArgs();
            // Called with an empty EventArgs once all rows are in place, not once per row.
            DoGridChange(grid, args);
        }

        /// <summary>
        /// 展示下一个错误记录
        /// </summary>
        /// <param name="errorList">错误记录的行号</param>
        /// <param name="rowCount">已展示的行号</param>
        private void ShowError(IHashObjectList errorList, int rowCount)
        {
            // Shows one message per call; the message box callback recurses with rowCount + 1. For
            // three errors it shows entries 0, 1 and 2, then stops when rowCount reaches 3.
            if (errorList.Count - 1 >= rowCount)
            {
                string msg = string.Format("商品【{0}】是非移动加权平均成本算法的商品！" + "\nPOS促销单不支持非移动加权平均成本算法的商品！", errorList[rowCount].GetValue<string>("pfullname", string.Empty));
                Galbenia.Windows.Common.MessageBox.Show(msg, () => ShowError(errorList, (rowCount + 1)));
            }
        }


        /// <summary>
        /// 根据商品ID获得新的XWGrid行对象并赋初值
        /// </summary>
        /// <param name="row">商品数据行</param>
        /// <param name="isupGrid">是否为买单商品网格</param>
        /// <returns>添加到XWGrid中的行对象</returns>
        private IHashObject ToNewRow(IHashObject row, bool isupGrid = false)
        {
            string ptypeid = row.GetValue<string>("ptypeid", string.Empty);
            IHashObject newRow = new HashObject();

            // Without a product id the row comes back empty, so no defaults are set and the
            // upnumber counter is not advanced.
            if (string.IsNullOrEmpty(ptypeid)) return newRow;

            newRow["ptypeid"] = ptypeid;
            newRow["pfullname"] = row.GetValue<string>("pfullname", string.Empty);
            newRow["pusercode"] = row.GetValue<string>("pusercode", string.Empty);
            newRow["ptypetype"] = row.GetValue<string>("ptypetype");
            newRow["unitrate"] = row.GetValue<string>("urate");
            newRow["pgmancode"] = row.GetValue<string>("pgmancode");
            newRow["snmancode"] = row.GetValue<string>("snmancode");
            newRow["kwmancode"] = row.GetValue<string>("kwmancode");
            newRow["kwtypeid"] = row.GetValue<string>("kwtypeid", string.Empty);
            newRow["kwfullname"] = row.GetValue<string>("kwfullname", string.Empty);
            newRow["kwusercode"] = row.GetValue<string>("kwusercode", string.Empty);
            newRow["unit"] = (row.GetValue<string>("ucode", "") == "") ? "0" : row.GetValue<string>("ucode", "");
            newRow["dlyorder"] = 0;
            newRow["ucode"] = row.GetValue<int>("ucode");
            // uname is looked up after ptypeid and ucode are set on newRow, because the lookup
            // reads them from there.
            newRow["uname"] = ClientBillUtils.GetUnitBaseInfo("name", newRow.GetValue<string>("ptypeid"), newRow.GetValue<int>("ucode"));
            newRow["standard"] = !string.IsNullOrEmpty(ptypeid) ? AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "standard") : string.Empty;
            newRow["type"] = !string.IsNullOrEmpty(ptypeid) ? AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "type") : string.Empty;
            // costmode is read from costmode when the source row has it, otherwise from
            // ptypeid_costmode; PtypeDataLoop rejects any nonzero value.
            newRow["costmode"] = (row.ContainsKey("costmode")) ? row.GetValue<int>("costmode") : row.GetValue<int>("ptypeid_costmode");
            IHashObject selectedparent = GridUp.SelectedRowData;
            // A buy-grid row inherits the upnumber of the currently selected GridUp row when that
            // row already has a product, so replacing a product keeps its link to gifts in
            // resultList. Gift rows, and buy rows over an empty selection, take UpNumber and then
            // increment the upnumber field.
            if (selectedparent != null && selectedparent.GetValue<string>("ptypeid", "") != "" && isupGrid != false)
            {
                newRow["upnumber"] = selectedparent.GetValue<string>("upnumber", "");
            }
            else
            {
                newRow["upnumber"] = UpNumber;
                upnumber++;
            }
            // Only promotion pattern 8 copies preprice4 into retailprice; other patterns leave it
            // unset.
            if (PromoPattern == 8)
            {
                newRow["retailprice"] = row.GetValue<decimal>("preprice4", 0m);
            }
            return newRow;
        }

        /// <summary>
        /// 数据加入到Grid中
        /// </summary>
        #region 数据加入到Grid中
        /// <summary>
        /// 数据加入到Grid中
        /// </summary>
        /// <param name="list"></param>
        internal void AddGridData(IList list, XWGrid grid)
        {
            if (list.Count == 0) return;
            // The form is temporarily disabled while rows are written. PtypeDataLoop clears the
            // flag itself before rethrowing a CheckCanAppend failure.
            Form.IsTemporaryDisabled = true;
            int rowIndex = grid.SelectedRowIndex;
            // Writing starts at the grid's selected row. A selected index of -1 is clamped to 0
            // inside the loop.
            PtypeDataLoop(list, grid, 0, rowIndex);
            Form.IsTemporaryDisabled = false;
        }

        /// <summary>
        /// 商品数据加入到Grid中
        /// </summary>
        /// <param name="list"></param>
        public void PtypeDataLoop(IList list, XWGrid grid, int listIndex, int rowIndex = 0)
        {
            if (rowIndex < 0) rowIndex = 0;//fix bug63407
            if (listIndex >= list.Count) return;//goods数据为空 

            #region 检查
            IHashObject rowData = list[listIndex] as IHashObject;
            if (rowData == null || listIndex == list.Count) return;
            try
            {
                // CheckCanAppend throws when the grid cannot accept another row; the disabled flag
                // is reset before rethrowing so the form is not left disabled.
                grid.CheckCanAppend();
            }
            catch (Exception)
            {
                Form.IsTemporaryDisabled = false;
                throw;
            }
            #endregion


            rowData["pusercodeempty"] = (rowData["pusercode"].ToString() == string.Empty);
            int pgmancode = rowData.GetValue<int>("pgmancode", 0);
            int snmancode = rowData.GetValue<int>("snmancode", 0);
            int costmode = rowData.GetValue<int>("costmode", 0);
            string pfullname = rowData.GetValue<string>("pfullname", "");

            // The first rejected product ends the whole loop, so later picked rows are not added.
            // The message box callback does nothing further.
            if (pgmancode != 0)
            {
                string msg = string.Format("商品【{0}】是明细码商品！", pfullname) + "\r\nPOS促销单不支持录入明细码商品！";
                GraspMessageBox.Show(msg, () => { return; });
                return;
            }
            if (snmancode != 0)
            {
                string msg = string.Format("商品【{0}】是序列号商品！", pfullname) + "\r\nPOS促销单不支持录入序列号商品！";
                GraspMessageBox.Show(msg, () => { return; });
                return;
            }
            if (costmode != 0)
            {
                string msg = string.Format("商品【{0}】是非移动加权平均成本算法的商品！", pfullname) + "\r\nPOS促销单不支持非移动加权平均成本算法的商品！";
                GraspMessageBox.Show(msg, () => { return; });
                return;
            }

            // DefaultRowCount caps how many rows can be filled, and writing stops once rowIndex
            // reaches it.
            int rows = grid.DefaultRowCount;//当前GRID中的值
            if (rowIndex >= rows) return;//rowIndex为追次录入的起始值

            // A row is written when it lies before the grid's last row, or when it is both the
            // last row and the last default row. With DefaultRowCount 10 and RowCount 10, indices
            // 0–8 use the first branch and index 9 uses the second.
            if (rowIndex < rows && rowIndex < grid.RowCount - 1)
            {
                grid.ModifyRowData(rowIndex, rowData, true);
            }
            else if ((rowIndex == (rows - 1)) && rowIndex == (grid.RowCount - 1))
            {
                grid.ModifyRowData(rowIndex, rowData, true);
            }

            // A product without a user code triggers SaveToRecord for that row.
            if (rowData["pusercode"].ToString() == string.Empty)
            {
                SaveToRecord();
            }
            rowIndex++;
            listIndex++;
            saveTag = true;

            // Recursion depth equals the number of rows written; both indexes advance together, so
            // list item n lands in grid row start + n.
            PtypeDataLoop(list, grid, listIndex, rowIndex);//loop select
        }

        /// <summary>
        /// 保存数据到 促销单买单商品表和赠品表
        /// </summary>
        /// <param name="returnvalue"></param>
        /// <param name="dealGUID"></param>
        public void SaveDetail(int returnvalue, string dealGUID)
        {
            int returnnum = 0;
            int errorrowIndex = 0;//记录 错误标记行数
            double qty = 0;
            string ptypeid = "";
            int unit = 0;

            #region 保存买单商品赠品信息
            IList list = GridUp.SaveData();//load comment
            Carpa.Collections.HashObjectList datalist = new HashObjectList();
            List<int> updownItermlist = new List<int>();//用于跟新返回的dlyorder到列表

            foreach (IHashObject row in list)
            {
                // Pattern 8 uses LBtnQty for every row. Otherwise bound mode (RbBind) uses
                // Form.Total for every row, and unbound mode uses each row's own qty. double.Parse
                // throws on non-numeric text.
                if (PromoPattern != 8)
                {
                    if (Form.RbBind.IsChecked)
                    {
                        qty = double.Parse(Form.Total.Value.ToString());

                    }
                    else
                    {
                        qty = row.GetValue<double>("qty", 0);
                    }
                }
                else
                {
                    qty = double.Parse(Form.LBtnQty.Value.ToString());
                }

                ptypeid = "";//为避免后台保存出现脏数据，商品字段清为空
                unit = 0;//为避免后台保存出现脏数据，单位字段清为0
                if (PromoCount == 1)//如果买单商品为1个，则赠品商品一定为一个，这样避免其为空时，赠品转义后无法保存
                {
                    ptypeid = row.GetValue<string>("ptypeid", ""); //买单商品
                    unit = row.GetValue<int>("unit", 0);//买单商品 单位
                }

                //"数量全为0且件数为0"不进入符合赠品条件
                if (PromoCount == 0 && qty == 0)
                {
                    continue;
                }

                //买单商品不为空时才继续
                if (!(PromoCount == 1 && ptypeid == ""))
                {
                    IHashObject subrow = new HashObject();
                    subrow["ptypeid"] = ptypeid;
                    subrow["unit"] = unit;
                    subrow["promototalqty"] = qty;
                    subrow["comment"] = row.GetValue<string>("comment", "");
                    subrow["ri"] = row.GetValue<int>("__rowIndex");
                    datalist.Add(subrow);
                    // updownItermlist stays parallel to datalist: its i-th entry is the upnumber
                    // of the i-th condition sent, which lets the returned dlyorders be matched by
                    // position.
                    updownItermlist.Add(row.GetValue<int>("upnumber", 0));//添加对应的dlyorder
                }
            }

            //获取买单商品及赠品信息
            IHashObject record = new HashObject();
            record["vchcode"] = returnvalue;
            record["promo"] = PromoCount;
            record["promopattern"] = PromoPattern;
            // For pattern 8, buyfulltotal comes from LBtnTotal and freepricetype is 1 when Radlow
            // is checked, otherwise 2. Other patterns send 0 for both.
            record["buyfulltotal"] = (PromoPattern == 8) ? double.Parse(Form.LBtnTotal.Value.ToString()) : 0;
            record["freepricetype"] = (PromoPattern == 8) ? ((Form.Radlow.IsChecked) ? 1 : 2) : 0;
            record["datalist"] = datalist;
            IHashObject result = Service.SavePosGiftCondPromoDlyMulti(record);
            string retmsg = result.GetValue<string>("retmsg");
            //检测保存是否出现错误
            UIUtils.CheckError(!string.IsNullOrEmpty(retmsg), retmsg);

            //更新跟新返回的dlyorder到列表
            if (!Form.RbBind.IsChecked || PromoPattern == 8)
            {
                // retdlyorder is a comma list with a trailing comma. For example, "3,4," becomes
                // ["3","4"], so the first condition's upnumber gets dlyorder 3 and the second gets
                // 4. This runs in unbound mode or for pattern 8.
                string strdlyorder = result.GetValue<string>("retdlyorder").TrimEnd(',');
                string[] dlyorders = strdlyorder.Split(',');
                for (int i = 0; i <= updownItermlist.Count - 1; i++)
                {
                    SetResultDlyOrder(updownItermlist[i], Convert.ToInt32(dlyorders[i]));
                }
            }
            #endregion

            #region 赠品表
            int UpRowindex = 0;
            int i1 = 0;
            // Gift rows are saved one by one only for patterns other than 8.
            if (PromoPattern != 8)
            {
                int length = list.Count - 1;
                if (Form.RbBind.IsChecked)
                {
                    // In bound mode length is 0, so the loop runs once with list[0] and every gift
                    // is matched against that first buy row.
                    length = 0;
                }
                for (int i = 0; i <= length; i++)
                {
                    // The first negative result from SavePosGiftPromoDly stops both loops, so i1
                    // still points at the gift that failed.
                    if (returnnum < 0) break;
                    IHashObject upRow = (IHashObject)list[i];
                    if (!Form.RbBind.IsChecked)
                    {
                        string p = upRow.GetValue<string>("ptypeid", string.Empty);
                        double q = upRow.GetValue<double>("qty", 0D);
                        // This repeats the skip rule from the first loop so that gift rows are
                        // only saved for buy rows that produced a condition. The product tested
                        // here is this row's own, p.
                        if ((PromoCount == 0 && q <= 0) || (PromoCount == 1 && p == string.Empty)) continue;
                    }
                    foreach (IHashObject row in resultList)
                    {
                        if (returnnum < 0) break;
                        UpRowindex = row.GetValue<int>("upindex", 0);

                        // A gift belongs to a buy row when its upindex equals that row's upnumber
                        // and it has a product. Its dlyorder is the value written by
                        // SetResultDlyOrder.
                        if (UpRowindex == upRow.GetValue<int>("upnumber", 0) && !string.IsNullOrEmpty(row.GetValue<string>("ptypeid", string.Empty)))
                        {
                            IHashObject subrow = new HashObject();
                            subrow["Vchcode"] = returnvalue;
                            subrow["DlyOrder"] = row.GetValue<string>("dlyorder", string.Empty);
                            subrow["ptypeid"] = row.GetValue<string>("ptypeid", string.Empty);
                            subrow["kwtypeid"] = row.GetValue<string>("kwtypeid", string.Empty);
                            subrow["Unit"] = row.GetValue<string>("unit", string.Empty);
                            subrow["PromoAddTotal"] = row.GetValue<string>("addtotal", string.Empty);
                            subrow["PromoQty"] = row.GetValue<string>("giftqty", string.Empty);
                            subrow["RowId"] = row.GetValue<string>("rowid", string.Empty);
                            returnnum = Service.SavePosGiftPromoDly(subrow);
                            i1 = row.GetValue<int>("__rowIndex");
                        }
                    }
                }
            }
            // Result codes are tested in this order: -4, -10, -3 and -5 get specific messages, and
            // any other negative value falls to the auxiliary-unit message. i1 + 1 shows the grid
            // row one-based.
            UIUtils.CheckError(returnnum == -4, string.Format("数据保存失败，原因：第{0}行赠品有不存在的{1}！", i1 + 1, SysData.KwTypeName));
            UIUtils.CheckError(returnnum == -10, string.Format("数据保存失败，原因：第{0}行赠品的{1}规则发生变化了！", i1 + 1, SysData.KwTypeName));
            UIUtils.CheckError(returnnum == -3, string.Format("数据保存失败，原因：第{0}行赠品已经被删除或分类！", i1 + 1));
            UIUtils.CheckError(returnnum == -5, string.Format("数据保存失败，原因：第{0}行赠品已经被停用！", i1 + 1));
            UIUtils.CheckError(returnnum < 0, string.Format("数据保存失败，原因：第{0}行赠品所使用的辅助单位已经被删除！", i1 + 1));

            #endregion

            #region 保存授权员工
            // Index 1 of Ktype and of VType saves temporary role data from Grid_KT or Grid_VT
            // under dealGUID; both can run in one save.
            if (Form.Ktype.SelectedIndex == 1)//空推
            {
                BillPromoService.SaveTmpRoleData(SalesCommon.GetRoleDataForSave(Form.Grid_KT, dealGUID));
            }
            if (Form.VType.SelectedIndex == 1)//验退
            {
                BillPromoService.SaveTmpRoleData(SalesCommon.GetRoleDataForSave(Form.Grid_VT, dealGUID));
            }
            #endregion
        }

        /// <summary>
        ///  更新对应的dlyorder
        /// </summary>
        /// <param name="UpRowindex"></param>
        /// <param name="dlyorder"></param>
        private void SetResultDlyOrder(int UpRowindex, int dlyorder)
        {
            // Every resultList row with a matching upindex gets the same dlyorder, so several
            // gifts tied to one buy row share it.
            foreach (IHashObject row in resultList)
            {
                if (row.GetValue<int>("upindex", 0) == UpRowindex)
                {
                    row["dlyorder"] = dlyorder;
                }
            }
        }

        /// <summary>
        /// 控件可操作性处理
        /// </summary>
        /// <param name="isendable"></param>
        public void SetCondEnabled(bool isendable)
        {
            // Controls are enabled only when requested and Total is empty or zero. For example,
            // Total 5 disables them even when isendable is true.
            isendable = isendable && (Form.Total.Text == "" || double.Parse(Form.Total.Value.ToString()) == 0);
            Form.Bill.IsEnabled = isendable;
            Form.Goods.IsEnabled = isendable;
            Form.RbBind.IsEnabled = isendable;
            Form.PromoPattern.IsEnabled = isendable;
        }
        #endregion
        #endregion
    }
}
