/*
 * Shows a grid of acceptance rows loaded from the service with the page parameters. Its columns
 * cover product, optional kw, warehouse, storage location (货位) and quantities, and their captions
 * depend on pageIndex and SysData.MenType. The location selector columns get copies of the
 * "sltype" selector mode without OldCode. Before they open, they are given the current row's
 * ptypeid and ktypeid, and clearing either column wipes all three location fields. DoAccept checks
 * every row's location against its warehouse and stops at the first bad row, putting focus there.
 * It sends the list to the service only if all rows pass. Enter and selection in a location cell
 * move focus down to the next row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GraspControls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using GraspControls.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaServer.Report.ReportPage.Proxy;
using CarpaClient.Vch;
using CarpaServer.Other.Proxy;




namespace CarpaClient.Report.ReportPage
{
    public class JMDAllAcceptAction : PageAction<JMDAllAcceptForm, JMDAllAcceptServiceProxy>
    {
        /// <summary>
        /// 0为销售，1为退货
        /// </summary>
        public int pageIndex = 0;
        /// <summary>
        /// Data is bound here, but the columns are added later in DoLoading through IniColumn.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            IniData();
            // The selector setup finds the location columns by field name, so it relies on those
            // columns being present when Initialize runs.
            InitSelectorSLModel();
            IniTcMode();
            base.Form.Grid.AllowXiWa = false;
        }
        public void DoLoading(object sender, EventArgs e)
        {
            IniColumn();
        }
        public void IniColumn()
        {
            string textname = "";
            // The product column shows pusercode and pfullname and binds to ptypeid.
            base.Form.Grid.Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            // The kw column exists only when TraDevVersion is 4; UpdateTcMode uses the same switch
            // to pass kwtypeid to the location selector.
            if (SysData.TraDevVersion == 4)
            {
                base.Form.Grid.Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }
            // Caption prefix, for example: pageIndex 0 gives "配送" when MenType is 2 and "收货"
            // otherwise; pageIndex 1 gives "收货" when MenType is 2 and "退货" otherwise.
            if (pageIndex == 0)
            {
                textname = SysData.MenType == 2 ? "配送" : "收货";
            }
            else
            {
                textname = SysData.MenType == 2 ? "收货" : "退货";
            }
            // The caption holds two comma-separated headers, e.g. "收货仓库编号,收货仓库全名", matching the
            // two comma-separated fields.
            base.Form.Grid.Columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", textname + "仓库编号," + textname + "仓库全名", "ktypeid", true, true, "*@#$%8", false));
            base.Form.Grid.Columns.Add(HHColumn.SelectSLtypeColumnUserCode(textname + "货位编号", "slusercode", false));

            Galbenia.Windows.Controls.Column controlName2 =
            HHColumn.SelectSLtypeColumnName(textname + "货位全名", "slfullname");
            // The location name column is not a tab stop, so Tab moves through the location code
            // column instead.
            controlName2.IsTabStop = false;
            base.Form.Grid.Columns.Add(controlName2);


            // The quantity caption depends only on pageIndex, and the column is summed in the
            // summary row.
            XWNumberColumn Column = (XWNumberColumn)HHColumn.QtyColumn(pageIndex == 0 ? "配送数量" : "配送退货数量", "rationqty", true, true);
            Column.SummaryKind = Galbenia.Windows.Controls.ColumnSummaryKind.Sum;
            base.Form.Grid.Columns.Add(Column);
            // The secondary-unit quantity column is added only when TraDevVersion is 1.
            if (SysData.TraDevVersion == 1)
            {
                XWNumberColumn SIDEQTY = (XWNumberColumn)HHColumn.QtyColumn(pageIndex == 0 ? "配送副单位数量" : "配送退货副单位数量", "sideqty", true, true);
                SIDEQTY.SummaryKind = Galbenia.Windows.Controls.ColumnSummaryKind.Sum;
                base.Form.Grid.Columns.Add(SIDEQTY);

            }
        }

        public void IniData()
        {
            // The rows come from the service filtered by PageParams; the grid holds them until
            // DoAccept reads them back with SaveData.
            base.Form.Grid.DataSource = base.Service.GetAcceptData(PageParams);
        }
        public void IniTcMode()
        {
            // Each location column that exists gets a handler on its selector, so UpdateTcMode
            // runs with that column before a location is chosen.
            if (ClientBillUtils.GridColumnIsExist(base.Form.Grid, "slusercode"))
            {
                GraspXWSelectorColumn column1 = (GraspXWSelectorColumn)(base.Form.Grid.Columns["slusercode"] as GraspXWSelectorColumn);
                GraspSelector graspSelector1 = (GraspSelector)column1.Selector;
                graspSelector1.selectorCollForTc += delegate(bool isEnterPrice) { UpdateTcMode(column1, isEnterPrice); };
            }
            if (ClientBillUtils.GridColumnIsExist(base.Form.Grid, "slfullname"))
            {
                // column1 is declared anew in each block, so each delegate captures its own
                // column.
                GraspXWSelectorColumn column1 = (GraspXWSelectorColumn)(base.Form.Grid.Columns["slfullname"] as GraspXWSelectorColumn);
                GraspSelector graspSelector1 = (GraspSelector)column1.Selector;
                graspSelector1.selectorCollForTc += delegate(bool isEnterPrice) { UpdateTcMode(column1, isEnterPrice); };
            }
         

        }
        public void DoAccept(object sender, EventArgs e)
        {
            IList list = base.Form.Grid.SaveData();
            // An empty grid does nothing and makes no service call.
            if (list.Count > 0)
            {
                BusinessCommServiceProxy BusinessCommService = new BusinessCommServiceProxy();
                // Every row is checked against its own ktypeid.
                string ktypeid = ((IHashObject)list[0]).GetValue<string>("ktypeid", string.Empty);

                foreach (IHashObject row in list)
                {
                    // __rowIndex is zero-based: a stored 2 is reported as row 3 and selected again
                    // as index 2; when the key is missing, row 1 is assumed.
                    int rowindex = row.GetValue<int>("__rowIndex", 0) + 1;
                    ktypeid = row.GetValue<string>("ktypeid", string.Empty);
                    //IsKtypeUseSL == 1: 启用货位
                    bool usingStockKtypeIdAndsLTypeId = (BusinessCommService.IsKtypeUseSL(ktypeid) == 1);

                    string sltypeid = row.GetValue<string>("sltypeid", string.Empty);
                    // Warehouses that use locations need a location that belongs to them; other
                    // warehouses must have no location. Each failure focuses the row and reports
                    // it.
                    if (usingStockKtypeIdAndsLTypeId)
                    {
                        if (string.IsNullOrEmpty(sltypeid))
                        {
                            // The code column gets focus when it is visible, otherwise the name
                            // column does, so the user lands on the cell to fix.
                            base.Form.Grid.Focus();
                            base.Form.Grid.SetSelectedRowIndex(rowindex - 1, false);
                            Column column = base.Form.Grid.FindColumn("slusercode");
                            if (column != null && column.IsVisible)
                            {
                                base.Form.Grid.FocusSelectedRowColumn("slusercode");
                            }
                            else
                            {
                                Column column1 = base.Form.Grid.FindColumn("slfullname");
                                if (column1 != null && column1.IsVisible)
                                {
                                    base.Form.Grid.FocusSelectedRowColumn("slfullname");
                                }
                            }
                            UIUtils.CheckError(true, string.Format("第{0}行数据必须录入货位！", rowindex));
                            // Returning here means no rows are saved, even rows that passed the
                            // checks.
                            return;
                        }
                       
                        
                      // The location's own warehouse id must match the row's ktypeid exactly as a
                      // string.
                      string kTypeIdBySLTypeid =  BusinessCommService.GetSlsKtypeid(sltypeid);

                       if(ktypeid!=kTypeIdBySLTypeid)
                       {
                           base.Form.Grid.Focus();
                            base.Form.Grid.SetSelectedRowIndex(rowindex - 1, false);
                            Column column = base.Form.Grid.FindColumn("slusercode");
                            if (column != null && column.IsVisible)
                            {
                                base.Form.Grid.FocusSelectedRowColumn("slusercode");
                            }
                            else
                            {
                                Column column1 = base.Form.Grid.FindColumn("slfullname");
                                if (column1 != null && column1.IsVisible)
                                {
                                    base.Form.Grid.FocusSelectedRowColumn("slfullname");
                                }
                            }
                            UIUtils.CheckError(true, string.Format("第{0}行数据货位与仓库不对应！", rowindex));
                            return;
                       }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(sltypeid))
                        {
                            base.Form.Grid.Focus();
                            base.Form.Grid.SetSelectedRowIndex(rowindex - 1, false);
                            Column column = base.Form.Grid.FindColumn("slusercode");
                            if (column != null && column.IsVisible)
                            {
                                base.Form.Grid.FocusSelectedRowColumn("slusercode");
                            }
                            else
                            {
                                Column column1 = base.Form.Grid.FindColumn("slfullname");
                                if (column1 != null && column1.IsVisible)
                                {
                                    base.Form.Grid.FocusSelectedRowColumn("slfullname");
                                }
                            }
                            UIUtils.CheckError(true, string.Format("第{0}行数据不支持货位！", rowindex));
                            return;
                        }
                    }
                }
                // Reached only when every row passed, so the full list is sent in one call.
                base.Service.SetAcceptData(list);//把数据传到服务端保存
            }

        }
        #region 货位选择
        /// <summary>
        /// 初始化货位选择器
        /// </summary>
        protected virtual void InitSelectorSLModel()
        {
            // The "sltype" mode is cloned before OldCode is removed, and each column then gets its
            // own Clone() of that result.
            SelectorMode sltypeoldsMode = GraspSelectorManager.FindSelector("sltype", "sltype").Clone();
            sltypeoldsMode.Units.Remove(SelectorUnit.OldCode);

            GraspXWSelectorColumn sltypecolmnusercode = base.Form.Grid.FindColumn("slusercode") as GraspXWSelectorColumn;
            // The Change handlers are attached before the null checks below.
            sltypecolmnusercode.Change += this.OnSltypeColumnChange;
            GraspXWSelectorColumn sltypecolmnfullname = base.Form.Grid.FindColumn("slfullname") as GraspXWSelectorColumn;
            sltypecolmnfullname.Change += this.OnSltypeColumnChange;
            if (sltypecolmnusercode != null)
            {
                sltypecolmnusercode.Mode = sltypeoldsMode.Clone();
            }
            if (sltypecolmnfullname != null)
            {
                sltypecolmnfullname.Mode = sltypeoldsMode.Clone();
            }
        }
        #endregion



        #region 公共方法

        /// <summary>
        /// 根据列更新TC模式
        /// </summary>
        /// <param name="column"></param>
        /// <param name="isEnterPrice"></param>
        public void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            // When no row is found, every id is empty, so the selector gets empty filters.
            IHashObject row = ClientBillUtils.GetRowFoTcMode(column);

            // 根据行数据更新模式
            string kwtypeid = "";
            string ptypeid = row == null ? string.Empty : row.GetValue("ptypeid", string.Empty);
            string ktypeid = row == null ? string.Empty : row.GetValue("ktypeid", string.Empty);
            if (SysData.TraDevVersion == 4)
            {
                kwtypeid = row == null ? string.Empty : row.GetValue("kwtypeid", string.Empty);
            }
            // Only the location columns receive the row's product and warehouse ids; with
            // TraDevVersion 4 they also get kwtypeid and the "KW" smode.
            if (column.DataField == "slusercode" || column.DataField == "slfullname")
            {
                column.Mode.Param["ptypeid"] = ptypeid;
                column.Mode.KtypeId = ktypeid;
                if (SysData.TraDevVersion == 4)
                {
                    column.Mode.Param["kwtypeid"] = kwtypeid;
                    column.Mode.Param["smode"] = "KW";
                }
            }
            GraspSelector graspSelector = (GraspSelector)column.Selector;
            // Focus is set to the code column whichever location column fired.
            graspSelector.focusColumn = "slusercode";
        }

        #endregion
        #region 货位选择
        /// <summary>
        /// 货位列改变事件
        /// </summary>
        internal void OnSltypeColumnChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = ((DataGridCellEventArgsBase)e).Column.OwningGrid;
            // Only a cleared value acts: code, name and sltypeid are all emptied together so a row
            // never keeps an id without its text. The row is then written back to the grid.
            if (string.IsNullOrEmpty(Convert.ToString(e.Value)))
            {
                IHashObject row = grid.SelectedRowData;
                if ((((DataGridCellEventArgsBase)e).Column.DataField == "slusercode") || (((DataGridCellEventArgsBase)e).Column.DataField == "slfullname"))
                {
                    row["slfullname"] = String.Empty;
                    row["slusercode"] = String.Empty;
                    row["sltypeid"] = String.Empty;
                }
                grid.ModifySelectedRowData(row);
            }
        }
      
        /// <summary>
        /// 货位列选择获焦点事件
        /// </summary>
        internal void DoSltypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            int rowidx = base.Form.Grid.SelectedRowIndex;
            int recordcount = base.Form.Grid.SaveData().Count;
            // Focus moves down only when a next row exists: with 3 rows, row index 1 moves to 2
            // and index 2 stays put.
            if ((rowidx + 1) < recordcount)
            {
                if ((rowidx + 1) < recordcount)
                {
                    rowidx++;
                }
                base.Form.Grid.Focus();
                base.Form.Grid.SetSelectedRowIndex(rowidx, false);
                Column sltypecolmn = base.Form.Grid.FindColumn("slusercode");
                if (sltypecolmn != null && sltypecolmn.IsVisible)
                {
                    base.Form.Grid.FocusSelectedRowColumn("slusercode");
                }
                else
                {
                    // The name column is used without checking that it is visible.
                    base.Form.Grid.FocusSelectedRowColumn("slfullname");
                }
            }
        }
        /// <summary>
        /// Enter in a location editor follows the same move-to-next-row rule as
        /// DoSltypeSelectorSelected.
        /// </summary>
        internal void OnSltypeEnterPress(GraspXWSelectorEdit edit, IHashObject data)
        {
            int rowidx = base.Form.Grid.SelectedRowIndex;
            int recordcount = base.Form.Grid.SaveData().Count;
            if ((rowidx + 1) < recordcount)
            {
                if ((rowidx + 1) < recordcount)
                {
                    rowidx++;
                }
                base.Form.Grid.Focus();
                base.Form.Grid.SetSelectedRowIndex(rowidx, false);
                Column sltypecolmn = base.Form.Grid.FindColumn("slusercode");
                if (sltypecolmn != null && sltypecolmn.IsVisible)
                {
                    base.Form.Grid.FocusSelectedRowColumn("slusercode");
                }
                else
                {
                    base.Form.Grid.FocusSelectedRowColumn("slfullname");
                }
            }
        }
        #endregion
        public JMDAllAcceptAction(JMDAllAcceptForm form) : base(form) { }

        public JMDAllAcceptAction()
        {
        }
        protected override JMDAllAcceptForm CreateForm()
        {
            // The layout is read from this gaml path relative to the client resources.
            return GamlReader.LoadForm<JMDAllAcceptForm>("Report/ReportPage/JMDAllAccept.gaml");
        }
    }
}
