/*
 * Handles the selected grid row's settlement-method and auxiliary-accounting editing, reorders
 * grid data and control rows by their row numbers, and loads a fetched bill into the form. A click
 * on the balance or assist area reads the row at GridDataList[selectindex] and opens a modal
 * action seeded from it. On Ok the action's PageParams are copied back into that row, the side
 * panel is redrawn through RefreshShowBalance or RefreshShowAssist, and focus moves to the next
 * row. RefreshShowAssist rebuilds label/value cells with CreateAssistGridRow and
 * CreateAssistGridColumn and keeps them in diyObj so the next redraw can remove them. FormDataMap
 * fills the header controls, clears the grid and then maps the detail rows.
 */
using CarpaClient;
using CarpaClient.AC;
using CarpaClient.Controls;
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;
using System.Windows.Browser;
using CarpaServer.Common.Proxy;
using SelneFen.Common;
using Label = Galbenia.Windows.Controls.Label;


namespace CarpaClient.AC
{
    public partial class SpecialtyUIVoucherBill : Form
    {

        #region GridList的Rownwo操作函数

        /// <summary>
        /// Writes rowno into the data row at dataRowIndex; an index at or beyond GridDataList.Count
        /// leaves the list untouched.
        /// </summary>
        private void AfterMoveSetDataRowNo(int rowno, int dataRowIndex)
        {
            if (dataRowIndex < GridDataList.Count)
            {
                IHashObject _Data = GridDataList[dataRowIndex] as HashObject;

                if (_Data == null)
                    _Data = new HashObject();
                _Data["rowno"] = rowno;
            }
        }

        /// <summary>
        /// Rebuilds GridDataList ordered by each row's rowno: pass i collects, in list order, a
        /// copy of every row whose rowno equals i. Example: rownos [2,0,1] yield the rows formerly
        /// at indexes 1, 2, 0. A row whose rowno is negative or not below Count is not carried
        /// over, and rows sharing a rowno end up next to each other. The double loop is quadratic
        /// in the row count.
        /// </summary>
        private void ReArrangeData(int insIndex)
        {
            IHashObjectList _DataList = new HashObjectList();

            for (int i = 0; i < GridDataList.Count; i++)
            {
                for (int k = 0; k < GridDataList.Count; k++)
                {
                    IHashObject _Data = new HashObject();

                    IHashObject value = GridDataList[k] as HashObject;
                    int rowno = value.GetValue<int>("rowno");


                    if (value != null)
                        value.CopyTo(_Data);

                    if (i == rowno)
                        _DataList.Add(_Data);
                }
            }

            // The new list holds fresh HashObjects filled by CopyTo, so references to the previous
            // row objects no longer point into GridDataList.
            this.GridDataList = _DataList;
        }

        /// <summary>
        /// Sets each row's rowno to its list position so numbering has no gaps, e.g. rownos [0,2,3]
        /// become [0,1,2].
        /// </summary>
        private void AfterDelColumnReArrangeRowNo()
        {
            if (GridDataList != null
                && GridDataList.Count > 0)
            {
                for (int i = 0; i < GridDataList.Count; i++)
                {
                    IHashObject _Data = GridDataList[i] as HashObject;

                    if (_Data == null)
                        _Data = new HashObject();
                    _Data["rowno"] = i;
                }
            }
        }

        #endregion

        #region GridControl的Rownwo操作函数
        /// <summary>
        /// Reorders GridControls by the integer in each row's "comment" Border Tag, taking for each
        /// i below Count the first row whose Tag equals i. Each row must hold Borders under
        /// comment, usercode_name, bt1, bt2 and span, and the Tag must be a boxed int or the cast
        /// throws.
        /// </summary>
        private void ReArrangeControl()
        {
            IHashObjectList _DataList = new HashObjectList();
            for (int i = 0; i < GridControls.Count; i++)
            {
                foreach (IHashObject row in GridControls)
                {
                    if (row != null)
                    {
                        Border rowinfo = row["comment"] as Border;
                        Border valueInfo = row.GetValue<Border>("usercode_name");
                        Border lendInfo = row.GetValue<Border>("bt1");
                        Border loanInfo = row.GetValue<Border>("bt2");
                        Border spanInfo = row.GetValue<Border>("span");
                        if (i == (int)rowinfo.Tag)
                        {
                            // Only the Tag 0 row draws a top edge; later rows use top thickness 0
                            // so adjoining rows share the upper row's bottom line instead of
                            // doubling it. The comment cell keeps its left edge, the other cells
                            // draw only right and bottom.
                            rowinfo.BorderThickness = ((int)rowinfo.Tag == 0 ? new Thickness(1, 1, 1, 1) : new Thickness(1, 0, 1, 1));
                            valueInfo.BorderThickness = ((int)rowinfo.Tag == 0 ? new Thickness(0, 1, 1, 1) : new Thickness(0, 0, 1, 1));
                            lendInfo.BorderThickness = ((int)rowinfo.Tag == 0 ? new Thickness(0, 1, 1, 1) : new Thickness(0, 0, 1, 1));
                            spanInfo.BorderThickness = ((int)rowinfo.Tag == 0 ? new Thickness(0, 1, 1, 1) : new Thickness(0, 0, 1, 1));
                            loanInfo.BorderThickness = ((int)rowinfo.Tag == 0 ? new Thickness(0, 1, 1, 1) : new Thickness(0, 0, 1, 1));
                            // The same row object is kept, not a copy; break stops at the first
                            // match, so for each i only one row is added.
                            _DataList.Add(row);
                            break;
                        }
                    }
                }
            }

            // A row whose Tag is outside 0..Count-1 is not in the new list.
            this.GridControls = _DataList;
        }

        #endregion

        #region InitButtonVisible

        /// <summary>
        /// With page parameter istevoucherselector equal to "1", hides the delete, print, edit,
        /// template, find, navigation, add and save buttons and shows CashMoney; with any other
        /// value or no parameter, visibility is left as set elsewhere.
        /// </summary>
        private void initButtonVisible()
        {
            if (PageParams.ContainsKey("istevoucherselector") && PageParams.GetValue<string>("istevoucherselector").Equals("1"))
            {
                btnDelete.IsVisible = false;
                btnPrint.IsVisible = false;
                BillAssistant.IsVisible = false;
                Modify.IsVisible = false;
                RefrenceTemp.IsVisible = false;
                InvokerTemp.IsVisible = false;
                Find.IsVisible = false;
                Left.IsVisible = false;
                Right.IsVisible = false;
                BillAdd.IsVisible = false;
                VaildataSave.IsVisible = false;
                SaveToAdd.IsVisible = false;
                CashMoney.IsVisible = true;
            }
        }

        #endregion

        #region BillDate_Change
        void BillDate_Change(object sender, EventArgs e)
        {
            string s = (string)BillDate.Value;
            if (string.IsNullOrEmpty(s))
                return;
            // The print period is refreshed before the VGId and Subsite checks, so it follows the
            // date even when no flow number is requested.
            Printbillperiod.Value = Service.GetPeriodByDate(s);
            if (VGId.Value == null || string.IsNullOrEmpty(VGId.Value.ToString()))
                return;
            if (Subsite.Value == null || string.IsNullOrEmpty(Subsite.Value.ToString()))
                return;
            // The form is marked modified only when both VGId and Subsite are present and the
            // server call goes ahead; Convert.ToDateTime and Convert.ToInt32 throw on text they
            // cannot parse.
            _modified = true;
                Service.ChangeBillData(Convert.ToDateTime(s), Convert.ToInt32(VGId.Value), Subsite.Value.ToString(),
                    re =>
                    {
                        // When the reply has no flowno, FlowNo keeps its current value.
                        if (re.ContainsKey("flowno")) FlowNo.Value = re["flowno"];
                    }
                );
        }
        #endregion

        /// <summary>
        /// Sets BillType, as the enum's integer value, on the BaseTypeSelector behind each given
        /// edit, skipping null entries; a Selector of any other type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        protected void InitSelectors(XWSelectorEdit[] selectors, BillType billtype)
        {
            foreach (XWSelectorEdit selector in selectors)
            {
                if (selector != null)
                {
                    ((BaseTypeSelector)selector.Selector).BillType = Convert.ToInt32(billtype);
                }
            }
        }

        #region
        /// <summary>
        /// 结算方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void balanceMLDown(object sender, MouseButtonEventArgs e)
        {
            BalanceSelected();
        }

        /// <summary>
        /// Opens the settlement-method dialog for the row at selectindex and writes its results
        /// back into that row.
        /// </summary>
        public void BalanceSelected()
        {
            // A read-only grid allows no settlement edit.
            if (gridisreadonly)
                return;
            IHashObject row = new HashObject();
            row = GridDataList[selectindex] as IHashObject;
            // When IsBalanceType holds for the row, no dialog opens and only the three on-screen
            // balance texts are blanked; the row's stored balance keys are not touched.
            if (IsBalanceType(row))
            {
                balancetype.SetValue(TextBlock.TextProperty, "");
                balancenum.SetValue(TextBlock.TextProperty, "");
                balancetime.SetValue(TextBlock.TextProperty, "");
            }
            else
            {
                // The dialog gets the row itself plus its qty and total, each defaulting to an
                // empty string when absent.
                var action = ObjFty.NewT<BalanceTypeAndNumAction>();
                action.PageParams["rowdadta"] = row;
                action.PageParams["qty"] = row.GetValue<string>("qty", "");
                action.PageParams["total"] = row.GetValue<string>("total", "");
                // ifqty comes from Service.adjustaccounts for this row.
                action.PageParams["ifqty"] = Service.adjustaccounts(row);
                action.ExecuteModal(this);
                // On Ok the eight balance keys are copied from the dialog into the row, the panel
                // is redrawn from the row, and focus goes to the first column of the next row
                // (selectindex + 1).
                action.Form.Ok += (absender, abe) =>
                {
                    row["balancearr"] = action.PageParams["balancearr"];
                    row["balanceqty"] = action.PageParams["balanceqty"];
                    row["balance"] = action.PageParams["balance"];
                    row["balancebac"] = action.PageParams["balancebac"];
                    row["balancetype"] = action.PageParams["balancetype"];
                    row["balancenum"] = action.PageParams["balancenum"];
                    row["balancetime"] = action.PageParams["balancetime"];
                    row["balancetypename"] = action.PageParams["balancetypename"];

                    RefreshShowBalance(row);
                    Grid_FirstControl.SetFocus(Grid_FirstColIndex(), selectindex + 1);
                };
                action.Form.Closed += (absender, abe) =>
                {
                    AfterSelectFocused();
                };
            }
        }

        #endregion

        #region 辅助核算
        /// <summary>
        /// 辅助核算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void AssistMLDown(object sender, MouseButtonEventArgs e)
        {
            // The handler is detached from the three clickable areas while AssistSelected runs and
            // reattached afterwards, so these controls do not call it during that run; a control
            // that had one subscription ends with one.
            AssistBorder.MouseLeftButtonDown -= AssistMLDown;
            assiststype.MouseLeftButtonDown -= AssistMLDown;
            assistbtype.MouseLeftButtonDown -= AssistMLDown;
            AssistSelected();
            AssistBorder.MouseLeftButtonDown += AssistMLDown;
            assiststype.MouseLeftButtonDown += AssistMLDown;
            assistbtype.MouseLeftButtonDown += AssistMLDown;
        }

        /// <summary>
        /// Opens the auxiliary-accounting dialog for the row at selectindex, passing the row's
        /// assist data and the amount from the chosen debit or credit control, and copies the
        /// dialog's choices back on Ok.
        /// </summary>
        public void AssistSelected()
        {
            if (gridisreadonly)
                return;
            IHashObject row = new HashObject();
            row = GridDataList[selectindex] as IHashObject;
            if (ContainsValue(row) || IsAssist(row))//借贷方都无金额,或者没有科目 或者代结转
                return;
            // Execution stops before this point for a read-only grid or when ContainsValue or
            // IsAssist holds for the row.
            var assaction = ObjFty.NewT<AuxiliaryAccountAction>();
            if (row.ContainsKey("asslist"))
            {
                assaction.PageParams["asslist"] = row["asslist"];
            }
            // Rows with isbank = 1 always pass isvisiable false; other rows take it from
            // Service.adjustaccounts.
            if (row.GetValue<int?>("isbank", 0) == 1)
            {
                assaction.PageParams["isvisiable"] = false;
            }
            else
            {
                assaction.PageParams["isvisiable"] = Service.adjustaccounts(row);
            }

            assaction.PageParams["selectindex"] = selectindex;
            assaction.PageParams["typeid"] = row.GetValue<string>("typeid");
            // assistitem falls back to an empty list so the dialog receives a list even for a row
            // without one.
            assaction.PageParams["assistitem"] = row.GetValue<IList>("assistitem") ?? new HashObjectList();
            assaction.PageParams["billnumberid"] = this.BillNumberId.Value;
            assaction.PageParams["vbid"] = row.GetValue<int>("id", 0);
            assaction.PageParams["stypeid"] = Subsite.Value;
            //分离方向
            int fadc = row.GetValue<int>("fadc", 1);
            // fadc (default 1) picks bt1 for 1 and bt2 otherwise, but a positive loanprice forces
            // bt2 and, failing that, a positive lendprice forces bt1. Example: fadc 1 with
            // loanprice 50 gives bt2; fadc 2 with no loanprice and lendprice 30 gives bt1; with
            // neither amount positive the fadc choice stands.
            string ctrlname = (fadc == 1 ? "bt1" : "bt2");
            decimal? totalValue;
            totalValue = row.GetValue<decimal?>("loanprice");
            if (totalValue > 0 && totalValue != null)
                ctrlname = "bt2";
            else
            {
                totalValue = row.GetValue<decimal?>("lendprice");
                if (totalValue > 0 && totalValue != null)
                    ctrlname = "bt1";
            }
            // The control's Value becomes the dialog's total, while qty is read from the on-screen
            // shuliang text rather than from the row.
            BLTotalControl total = FindLendOrLoanContrl(ctrlname);
            assaction.PageParams["qty"] = shuliang.Text;
            assaction.PageParams["total"] = total.Value;
            assaction.ExecuteModal(this);
            // On Ok the assist item list and eighteen id, code and name keys are copied from the
            // dialog into the row, then the panel is redrawn and the grid moves to the first
            // column of the next row.
            assaction.Form.Ok += (sender, e) =>
            {
                row["assistitem"] = assaction.PageParams["assistitem"] as IList;
                row["userid"] = assaction.PageParams["userid"];
                row["usercode"] = assaction.PageParams["usercode"];
                row["username"] = assaction.PageParams["username"];
                row["apartmentid"] = assaction.PageParams["apartmentid"];
                row["apartcode"] = assaction.PageParams["apartcode"];
                row["aptname"] = assaction.PageParams["aptname"];
                row["customerid"] = assaction.PageParams["customerid"];
                row["custcode"] = assaction.PageParams["custcode"];
                row["custname"] = assaction.PageParams["custname"];
                row["providerid"] = assaction.PageParams["providerid"];
                row["pdcode"] = assaction.PageParams["pdcode"];
                row["pdname"] = assaction.PageParams["pdname"];
                row["catageoryid"] = assaction.PageParams["catageoryid"];
                row["catid"] = assaction.PageParams["catid"];
                row["catname"] = assaction.PageParams["catname"];
                row["fundid"] = assaction.PageParams["fundid"];
                row["foundcode"] = assaction.PageParams["foundcode"];
                row["foundname"] = assaction.PageParams["foundname"];

                // asslist is replaced only when the dialog returns one, so a null result keeps the
                // row's earlier list.
                if (assaction.PageParams["asslist"] != null)
                {
                    row["asslist"] = assaction.PageParams["asslist"];
                }
                RefreshShowAssist(row);
                Grid_FirstControl.Goto(Grid_FirstColIndex(), selectindex + 1);
            };
            assaction.Form.Closed += (csender, cle) =>
            {
                AfterSelectFocused();
            };
        }

        /// <summary>
        /// Redraws the assist panel for a row: clears the four fixed fields, removes every dynamic
        /// cell and extra row from earlier draws, then fills the fixed fields from items whose
        /// datafield is btypeid, stypeid, dtypeid or etypeid and lays out each other item as a
        /// label/value cell.
        /// </summary>
        public void RefreshShowAssist(IHashObject row)
        {
            assistbtype.Text = assistbtype.Hint = String.Empty;
            assiststype.Text = assiststype.Hint = String.Empty;
            assistdptype.Text = assistdptype.Hint = String.Empty;
            assistetype.Text = assistetype.Hint = String.Empty;
            shuliang.Text = row.GetValue<string>("qty", string.Empty) ?? string.Empty;
            // Cells are removed from AssistGrid before diyObj is cleared; clearing first would
            // leave them on screen with no reference to remove them later.
            foreach (Border diy in diyObj)
            {
                Border _diy = diy;
                AssistGrid.Children.Remove(_diy);
            }
            diyObj.Clear();
            // Height 60 and AssistGrid's first two row definitions form the base layout; rows
            // added by CreateAssistGridRow are removed from the last index down to 2 so removals
            // don't shift indexes still to visit.
            LayoutRoot1.RowDefinitions[1].Height = new GridLength(60);
            for (int i = AssistGrid.RowDefinitions.Count - 1; i >= 2; i--)
                AssistGrid.RowDefinitions.Remove(AssistGrid.RowDefinitions[i]);
            if (!row.ContainsKey("assistitem") || (row["assistitem"] as IList).Count==0)
            {
                foreach (Border diy in diyObj)
                {
                    Border _diy = diy;
                    var panel = _diy.Child as HPanel;
                    if (panel != null && panel.Items.Count>0)
                    {
                        var label = panel.Items[0] as Label;
                        var text = panel.Items[1] as TextBlock;
                         text.Text = string.Empty;
                        label.Hint = String.Empty;
                    }
                }
            }
            else
            {

                IList l = row["assistitem"] as IList;
                IHashObjectList ls = new HashObjectList();
                // Each item must be an IHashObject for the foreach cast.
                foreach (IHashObject r in row["assistitem"] as IList)
                {
                    var key = r.GetValue<string>("datafield");
                    if (key != null)
                        switch (key)
                        {
                            case "btypeid":
                                assistbtype.Text = assistbtype.Hint = r.GetValue<string>("fullname");
                                // continue skips to the next item, so fixed-field items get no
                                // dynamic cell; an item with no datafield or any other value falls
                                // through into ls.
                                continue;
                            case "stypeid":
                                assiststype.Text = assiststype.Hint = r.GetValue<string>("fullname");
                                continue;
                            case "dtypeid":
                                assistdptype.Text =assistdptype.Hint= r.GetValue<string>("fullname");
                                continue;
                            case "etypeid":
                                assistetype.Text = assistetype.Hint = r.GetValue<string>("fullname");
                                continue;
                        }

                    ls.Add(r);
                }

                // coulmnIndex counts items from 1 to pick the first two; columnIndex is the column
                // within the current extra row.
                int coulmnIndex = 1;
                // rowCount is the number of extra rows for the items after the first two, rounded
                // up. Example: 7 items leave 5, 5 / 3 = 1 remainder 2, so 2 rows; 5 items leave 3,
                // exactly 1 row; two or fewer items give 0.
                int rowCount = ((ls.Count - 2) % 3) > 0 ? ((ls.Count - 2) / 3) + 1 : ((ls.Count - 2) / 3);//（总的-2）/3 + 1 (%3大于0的话，还的多加上一行)
                int columnIndex = 0;
                foreach (var r in ls)
                {
                    // The first two items go into row 1 of AssistGrid at columns 1 and 2.
                    if (coulmnIndex <= 2)//如果索引小于等于2，创建行
                    {
                        CreateAssistGridColumn(1, coulmnIndex, r.GetValue<string>("assistname"), r.GetValue<string>("fullname"));
                    }
                    else
                    {
                        // A row is added before every third item, starting with the first, until
                        // the computed count runs out. Once it does, later items go into the last
                        // row that exists.
                        if (rowCount > 0 && (columnIndex == 0 || columnIndex == AssistGrid.ColumnDefinitions.Count))
                        {
                            CreateAssistGridRow();
                            rowCount--;
                        }
                        if (columnIndex == AssistGrid.ColumnDefinitions.Count)//如果绘列等于3列了。列归零
                        {
                            columnIndex = 0;
                        }
                        // Continuing the 7-item example with two base rows and three columns:
                        // items 3 to 5 fill row 2 columns 0 to 2, item 6 adds row 3 at column 0,
                        // item 7 takes row 3 column 1, and LayoutRoot1's row has grown from 60 to
                        // 120.
                        CreateAssistGridColumn(AssistGrid.RowDefinitions.Count - 1, columnIndex, r.GetValue<string>("assistname"), r.GetValue<string>("fullname"));
                        columnIndex++;
                    }
                    coulmnIndex++;
                }
            }
        }

        /// <summary>
        /// Appends one row definition to AssistGrid and grows LayoutRoot1's second row by 30 so the
        /// outer layout grows with it; RefreshShowAssist undoes both on the next redraw.
        /// </summary>
        private void CreateAssistGridRow()
        {
            LayoutRoot1.RowDefinitions[1].Height = new GridLength(LayoutRoot1.RowDefinitions[1].Height.Value + 30); ;
            RowDefinition rowDef = new RowDefinition();
            AssistGrid.RowDefinitions.Insert(AssistGrid.RowDefinitions.Count, rowDef); 

        }

        /// <summary>
        /// Builds one dynamic cell at (_RowIndex, _ColumnIndex): a borderless Border holding an
        /// HPanel with a blue label "_text：" whose hint is _value, followed by a TextBlock showing
        /// _value with a left margin of 60.
        /// </summary>
        private void CreateAssistGridColumn(int _RowIndex, int _ColumnIndex, string _text, string _value)
        {
            // content gives each element a positional name suffix; row 2, column 0 yields
            // diyBorder2_0, diyLabel2_0, diyText2_0 and diyPanel2_0.
            string content = _RowIndex.ToString() + "_" + _ColumnIndex.ToString();
            Border diyBorder = new Border();
            diyBorder.Name = "diyBorder" + content;
            diyBorder.BorderThickness = new Thickness(0, 0, 0, 0);
            diyBorder.SetValue(Grid.RowProperty, _RowIndex);
            diyBorder.SetValue(Grid.ColumnProperty, _ColumnIndex);
            Label diyLabel = new Label();
            diyLabel.Name = "diyLabel" + content;
            // Alpha 255 with only blue at 255 is opaque pure blue.
            Color color = new Color();
            color.A = 255;
            color.R = 0;
            color.G = 0;
            color.B = 255;
            diyLabel.Foreground = new SolidColorBrush(color);
            diyLabel.Text = _text + "：";
            diyLabel.Hint = _value;
            TextBlock text = new TextBlock();
            text.Name = "diyText" + content;
            text.Margin = new Thickness(60, 0, 0, 0);
            text.Text = _value;
            HPanel h = new HPanel();
            h.Name = "diyPanel" + content;
            h.Items.Add(diyLabel);
            h.Items.Add(text);
            diyBorder.Child = h;
            // Registering the Border in diyObj is what lets RefreshShowAssist remove the cell on
            // the next redraw.
            this.diyObj.Add(diyBorder);
            AssistGrid.Children.Add(diyBorder);
        }
        #endregion
        #region 结算方式备注辅助核算专用代码

        /// <summary>
        /// 刷新结算方式备注的显示
        /// </summary>
        /// <param name="row"></param>
        public void RefreshShowBalance(IHashObject row)
        {
            // Fills the settlement panel from the row: the type name is looked up from the
            // balancetype id, the number is shown as stored, and quantity comes from qty.
            string time = row.GetValue<string>("balancetime");
            string typename = GetBalanceNameByTypeId(row.GetValue<string>("balancetype"));
            balancetype.Text = typename;
            balancenum.Text = row.GetValue<string>("balancenum");
            balancetime.Text = string.Empty;
            // balanceName prefers the row's own balancetypename and falls back to the name looked
            // up from the id.
            balanceName.Text = string.IsNullOrEmpty(row.GetValue<string>("balancetypename")) ? typename : row.GetValue<string>("balancetypename");
            shuliang.Text = row.GetValue<string>("qty", string.Empty) ?? string.Empty;
            if (!string.IsNullOrEmpty(time))
            {
                // balancetime was blanked above so a row without a time doesn't keep the previous
                // row's date; Convert.ToDateTime throws FormatException on text it cannot parse.
                balancetime.Text = Convert.ToDateTime(time).ToString("yyyy-MM-dd");
            }
        }
        #endregion

        #region FormDataMap
        /// <summary>
        /// Loads a fetched bill into the form: header values from datasource, last, next and
        /// standardmoneyname from ServerContext, then detail rows into the grid, then the signature
        /// names, and finally runs IsLastOrFirstVoucher for both flag values.
        /// </summary>
        public void FormDataMap(IHashObject datasource)
        {
            FormData = datasource;
            BillNumberId.Value = datasource.GetValue<string>("billnumberid");
            PrintCount.Value = datasource.GetValue<string>("printcount");
            Period.Value = datasource.GetValue<IHashObject>("voucherlist");
            CashMoneyData.Value = datasource.GetValue<string>("cashmoneydata");

            IfCheck.Value = datasource.GetValue<string>("ifcheck");
            Audited.Value = datasource.GetValue<string>("audited");
            IDS.Value = datasource.GetValue<string>("ids");
            FChecked.Value = datasource.GetValue<string>("fchecked");
            AcEditSysVoucher.Value = datasource.GetValue<string>("aceditsysvoucher");
            AcEditOtherVoucher.Value = datasource.GetValue<string>("aceditothervoucher");
            VoucherType.Value = datasource.GetValue<string>("vouchertype");
            HasPeriod.Value = datasource.GetValue<string>("hasperiod");
            OriginalFlowNo.Value = datasource.GetValue<string>("originalflowno");
            OriginalVGId.Value = datasource.GetValue<string>("originalvgid");
            Orders.Value = datasource.GetValue<string>("orders");
            // last, next and Standardmoneyname fall back to an empty HashObject when ServerContext
            // lacks the variable.
            if (ServerContext.VariableExists("last"))
            {
                last.Value = ServerContext["last"];
            }
            else { last.Value = new HashObject(); }
            if (ServerContext.VariableExists("next"))
            {
                next.Value = ServerContext["next"];
            }
            else { next.Value = new HashObject(); }
            BillFPeriod.Value = datasource.GetValue<string>("billfperiod");
            // Currperiod has no fallback: ServerContext["bill"] must be a HashObject, since any
            // other value, null included, makes the as-cast yield null and the indexer throw
            // NullReferenceException.
            Currperiod.Value = (ServerContext["bill"] as HashObject)["currperiod"];
            if (ServerContext.VariableExists("standardmoneyname"))
            {
                Standardmoneyname.Value = ServerContext["standardmoneyname"];
            }
            else { Standardmoneyname.Value = new HashObject(); }
            Printbillperiod.Value = datasource.GetValue<string>("printbillperiod");
            IsCommission.Value = datasource.GetValue<int>("iscommission", 0);
            // InOutType is overwritten only when the key is present, otherwise it keeps its
            // earlier value.
            if(datasource.ContainsKey("inouttype"))InOutType.Value = datasource.GetValue<string>("inouttype");
            BillDate.Value = datasource.GetValue<string>("billdate");
            // VGId defaults to "1" when the bill has no vgid.
            VGId.Value = datasource.GetValue<string>("vgid", "1");
            Subsite.Value = datasource.GetValue<string>("stypeid");
            Subsite.Text = datasource.GetValue<string>("sfullname");
            AttachfileCount.Value = datasource.GetValue<int>("attachfilecount");
            FlowNo.Value = datasource.GetValue<int>("flowno");
            FComment.Value = datasource.GetValue<string>("comment");
            FComment.Text = datasource.GetValue<string>("comment");

            //如果从红冲进来的，需要覆盖显示附件数量
            if (PageParams.ContainsKey("redwordHeaderData"))
            {
                HashObject redwordHeaderInfo = PageParams["redwordHeaderData"] as HashObject;
                // A redwordHeaderData entry that isn't a HashObject is replaced by an empty one,
                // so the overrides below still run.
                if (redwordHeaderInfo == null)
                    redwordHeaderInfo = new HashObject();
                FComment.Value = redwordHeaderInfo.GetValue<string>("comment");
                FComment.Text = redwordHeaderInfo.GetValue<string>("comment");
                AttachfileCount.Value = redwordHeaderInfo.GetValue<string>("attachfilecount");

            }
            // The grid is cleared before mapping so rows from a previously shown bill don't
            // remain; when details is missing or not an IList the grid stays empty.
            ClearGrid();
            if (datasource.ContainsKey("details")){
                if ((datasource["details"] as IList) != null)
                    GridDataMap(datasource["details"] as IList);
            }
            Checker.Text = datasource.GetValue<string>("checker");
            Teller.Text = datasource.GetValue<string>("teller");
            Accounting.Text = datasource.GetValue<string>("accounting");
            Review.Text = datasource.GetValue<string>("review");
            Maker.Text = datasource.GetValue<string>("maker");

            IsLastOrFirstVoucher(true);
            IsLastOrFirstVoucher(false);
        }
        #endregion

    }
}
