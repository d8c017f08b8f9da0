/*
 * Shows an editable grid that maps each business account (atype) row to an accounting account
 * (ftype), lets the user pick or clear that mapping per row, and saves the mapped rows through the
 * service proxy. Either selector column, or Enter in its editor, copies the chosen ftype id, code
 * and name into the selected row and sets its editflag to 1. Clearing either column's text blanks
 * all three fields the same way. SaveData sends only rows whose editflag is set. ChangeFlag and
 * SaveFlag together decide whether closing the form prompts to save. The permission check
 * LimitUtils.Limit(1405, ...) turns editing and the OK button off.
 */
using CarpaServer.Finance.Proxy;
using CarpaClient.Common;
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using System.Collections.Generic;
using SelneFen.Common;
using CarpaClient.Tc;
using Carpa.Collections;
using Newtonsoft.Json.Linq;
using Galbenia.Windows.Common;
using CarpaClientScheme.Report;
using SelneFen;
using CarpaServer.Common.Proxy;
using GraspControls;

namespace SelneFen.Report
{
    public class AtypeFtypeRelate : CarpaClientScheme.Report.ReportPage<AtypeFtypeRelateServiceProxy>
    {
        /// <summary>
        /// Set to 1 by Grid_Change on any grid edit and read by DoClosing to decide whether to ask
        /// about saving; only DoClosing resets it, and only when the permission check fails.
        /// </summary>
        int ChangeFlag { get; set; }
        /// <summary>
        /// Set to 1 only after DoOK saves successfully, so the Form.Close() that follows passes
        /// DoClosing without a second save prompt.
        /// </summary>
        int SaveFlag { get; set; }
        public override void Initialize()
        {
            base.Initialize();
        }
         
        /// <summary>
        /// 构建 Grid 表格
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            MainForm.Grid.PagerShowAll = true;
            MainForm.PrintReport.ReportName = this.Form.Title;
            MainForm.Grid.IsReadOnly = false;
            // The grid accepts edits but is modify-only; Grid_SelectedRowDeleting also cancels row
            // deletion.
            MainForm.Grid.IsModifyOnly = true;
            MainForm.Grid.ConfigID = 989;
            base.Initialize();
            IList<Column> cols = new List<Column>();
            // The atypeid and ftypeid columns carry the ids that SaveData reads and posts; the
            // visible code and name columns are for display and selection.
            cols.Add(CarpaClient.Common.HHColumn.TextColumn("atypeid", "atypeid", false, true, System.Windows.HorizontalAlignment.Left, 0));
            Column coldlrq = CarpaClient.Common.HHColumn.TextColumn("业务科目编号", "ausercode", true, true, System.Windows.HorizontalAlignment.Left, 0);
            coldlrq.TextAlign = System.Windows.HorizontalAlignment.Left;
            cols.Add(coldlrq);
            Column coldlr = CarpaClient.Common.HHColumn.TextColumn("业务科目全名", "afullname", true, true, System.Windows.HorizontalAlignment.Left, 0);
            coldlr.TextAlign = System.Windows.HorizontalAlignment.Left;
            cols.Add(coldlr);
            cols.Add(CarpaClient.Common.HHColumn.TextColumn("ftypeid", "ftypeid", false, true, System.Windows.HorizontalAlignment.Left, 0));
            // Both selector columns register the same SelectorSelected and Enter handlers, so a
            // pick made in either column fills the id, code and name together.
            GraspXWSelectorColumn col1 = new GraspXWSelectorColumn()
            {
                TypeName = "ftype",
                ModeName = "ftype",
                Caption = "会计科目编号",
                DataField = "fusercode",
                DisplayField = "fusercode",
                Width = new DataGridLength(150),
            };
            col1.SelectorSelected += TcSelectorSelected;
            (col1.Selector as GraspSelector).AfterEnterPress = DoPtypeEnterPress;
            col1.Change += DoCodeRowChange;
            cols.Add(col1);
            GraspXWSelectorColumn col2 = new GraspXWSelectorColumn()
            {
                TypeName = "ftype",
                ModeName = "ftype",
                Caption = "会计科目全名",
                DataField = "ffullname",
                DisplayField = "ffullname",
                Width = new DataGridLength(150),
            };
            col2.SelectorSelected += TcSelectorSelected;
            (col2.Selector as GraspSelector).AfterEnterPress = DoPtypeEnterPress;
            col2.Change += DoNameRowChange;
            cols.Add(col2);
            // Editflag is the per-row dirty marker that SaveData filters on; vchtypemodel is
            // passed to the service as text, defaulting to "0".
            cols.Add(CarpaClient.Common.HHColumn.IntColumn("ordno", "ordno", false, true));
            cols.Add(CarpaClient.Common.HHColumn.IntColumn("vchtypeModel", "vchtypemodel", false, true));
            cols.Add(CarpaClient.Common.HHColumn.IntColumn("editflag", "editflag", false, true));
            return cols;
        }

        /// <summary>
        /// Acts only when the code text is emptied. It blanks the ftype id, code and name and marks
        /// the row edited, so SaveData sends an empty ftypeid for that atype. Non-empty text is
        /// left for the selector handlers to fill.
        /// </summary>
        internal void DoCodeRowChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if (data == null)
            {
                return;
            }
            if (CustomString.Empty(e.Value.ToString()))
            {
                data["ftypeid"] = string.Empty;
                data["fusercode"] = string.Empty;
                data["ffullname"]=string.Empty;
                data["editflag"] = 1;
                MainForm.Grid.ModifySelectedRowData(data);
            }
            
        }

  
        /// <summary>
        /// Same clearing as DoCodeRowChange, triggered from the full-name column.
        /// </summary>
        internal void DoNameRowChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if (data == null)
            {
                return;
            }
            if (CustomString.Empty(e.Value.ToString()))
            {
                data["ftypeid"] = string.Empty;
                data["fusercode"] = string.Empty;
                data["ffullname"] = string.Empty;
                data["editflag"] = 1;
                MainForm.Grid.ModifySelectedRowData(data);
            }
           
        }
        /// <summary>
        /// Reloads the current page with atypeid as the parid parameter, then restores the
        /// previously selected row index in the refresh callback. For example, the user stays on
        /// row 3 of page 2 after the reload.
        /// </summary>
        public void LoadBrGridData(string atypeid)
        {
            PageParams["parid"] = atypeid;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int page = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, page, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });
        }
        /// <summary>
        /// Adds the OK button both to MainForm.Controls and to the bottom bar. Without the
        /// permission, it makes the whole grid read-only and disables OK.
        /// </summary>
        protected override void InitPage()
        {
            Form.Title = "业务科目-财务科目对照表";
            MainForm.PageTitle.Text = Form.Title;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.Screening.IsVisible = false;
            GraspButton btnok = new GraspButton()
            {
                Text = "确定",
                Name = "BtnOK",
            };
            btnok.Click += DoOK;
            (MainForm.Controls as List<IControl>).Add(btnok);
            MainForm.BottomRightLeft.Items.Add(btnok);
            btnok.IsEnabled = true;
            MainForm.Grid.ShowFooter = false;
            MainForm.Grid.ParentIdParam = "atypeid";
            MainForm.Grid.TypeIdField = "atypeid";
            MainForm.Loaded += DoLoaded;
            MainForm.Closing += DoClosing;
            MainForm.Grid.SelectedRowDeleting += Grid_SelectedRowDeleting;
            MainForm.Grid.Change += Grid_Change;
            if (!CarpaClient.Common.LimitUtils.Limit(1405,
                OperatorLimit.Base, 0))
            {
                MainForm.Grid.IsReadOnly = true;
                btnok.IsEnabled = false;
            }
        }

        private void Grid_Change(object sender, EventArgs e)
        {
            ChangeFlag = 1;
        }

        /// <summary>
        /// Always cancels, so no mapping row can be removed from the grid.
        /// </summary>
        private void Grid_SelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowBaseInfoFilter = true;
            MainForm.Print.IsVisible = false;
        }

        /// <summary>
        /// Checks run in order. An empty grid closes at once, and so does a completed save. Without
        /// the permission, ChangeFlag is cleared so no prompt appears. Otherwise, unsaved changes
        /// cancel this close and ask the user; the answer index follows the button array.
        /// </summary>
        internal void DoClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (MainForm.Grid.DataSource.Count <= 0)
            {
                return;
            }
            if (SaveFlag == 1)
            {
                e.Cancel = false;
                return;
            }
            if (!CarpaClient.Common.LimitUtils.Limit(1405,
           OperatorLimit.Base, 0))
            {
                ChangeFlag = 0;
            }
            if (ChangeFlag == 1)
            {
                e.Cancel = true;
                CarpaClient.GraspMessageBox.Ask("设置已修改，是否要保存？", new string[] { "是(Y) ", "否(N)", "取消(C)" }, true,
                    (result) =>
                    {
                        // Index 2 (Cancel) and -1 leave the form open. Index 0 (Yes) closes only
                        // if SaveData succeeds. Index 1 (No) closes without saving.
                        if (result == -1 || result == 2)
                        {
                            return;
                        }
                        if (result == 0)
                        {
                            if (!SaveData())
                            {
                                return;
                            }
                        }
                        e.Cancel = false;
                        Form.Close(true);
                    });
            }
        }  
        /// <summary>
        /// 会计科目全名显示文本
        /// </summary>
        private void FFullNameDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // With no rows loaded there is nothing to resolve, so the default text is kept.
            if (MainForm.Grid.DataSource.Count == 0)
            {
                return;
            }
            IHashObject data = e.RowData as IHashObject;
            if (data == null)
            {
                return;
            }
            string ftypeid = data.GetValue<string>("ftypeid", string.Empty);
            e.Text = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue(
                "ftype", ftypeid, "ffullname").ToString();
        }
        /// <summary>
        /// 会计科目编码显示文本
        /// </summary>
        private void FUserCodeDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (MainForm.Grid.DataSource.Count == 0)
            {
                return;
            }
            IHashObject data = e.RowData as IHashObject;
            if (data == null)
            {
                return;
            }
            string ftypeid = data.GetValue<string>("ftypeid", string.Empty);
            e.Text = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue(
                "ftype", ftypeid, "fusercode").ToString();
        }
        /// <summary>
        /// 会计科目网格列选择框
        /// </summary>
        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Only the first returned row is used, even if the selector returns several. Its id,
            // code and name overwrite the currently selected grid row, and editflag is set so
            // SaveData will post it.
            IHashObjectList select = (e.Form.Action as TcBasePageAction).ReturnRowDataList;
            IHashObject selectData = select[0];
            string ftypeid = selectData.GetValue<string>("ftypeid").ToString();
            string fusercode = selectData.GetValue<string>("fusercode").ToString();
            string ffullname = selectData.GetValue<string>("ffullname").ToString();
           
            int rowindex = MainForm.Grid.SelectedRowIndex;
            IHashObject data = MainForm.Grid.SelectedRowData;
            data["fusercode"] = fusercode;
            data["ffullname"] = ffullname;
            data["ftypeid"] = ftypeid;
            data["editflag"] = 1;
            MainForm.Grid.ModifyRowData( rowindex, data, true);
        }


        /// <summary>
        /// Applies a match found by pressing Enter in the selector editor, the same way
        /// TcSelectorSelected applies a picked row. A null match leaves the row unchanged.
        /// </summary>
        private void DoPtypeEnterPress(GraspXWSelectorEdit edit, IHashObject data)
        {
            if (data == null)
            {
                return;
            }
            IHashObject selectData = data;
            string ftypeid = selectData.GetValue<string>("ftypeid").ToString();
            string fusercode = selectData.GetValue<string>("fusercode").ToString();
            string ffullname = selectData.GetValue<string>("ffullname").ToString();

            int rowindex = MainForm.Grid.SelectedRowIndex;
            IHashObject data1 = MainForm.Grid.SelectedRowData;
            data1["fusercode"] = fusercode;
            data1["ffullname"] = ffullname;
            data1["ftypeid"] = ftypeid;
            data1["editflag"] = 1;
            MainForm.Grid.ModifyRowData(rowindex, data1, true);
        }
 
        #region 保存数据
        internal void DoOK(object sender, EventArgs e)
        {
            // This check passes 1 as the third argument, where InitPage and DoClosing pass 0.
            if (!CarpaClient.Common.LimitUtils.Limit(1405,
                OperatorLimit.Base, 1))
            {
                return;
            }
            bool commitSuccessful = SaveData();
            if (!commitSuccessful)
            {
                return;
            }
            // Set before closing so that DoClosing lets the form close without prompting.
            SaveFlag = 1;
            CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "设置", "", 0);

            Form.Close();
        }

        /// <summary>
        /// Walks every grid row and skips rows with editflag 0 or an empty atypeid. Each remaining
        /// row is posted separately with its atypeid, ftypeid (empty when cleared) and
        /// vchtypemodel. Results other than -1 or -2 continue the loop. It returns true once all
        /// rows are sent. For example, if rows 0 and 2 are flagged and row 2 returns -2, row 0 is
        /// already posted, an error names row 2's ftype, and false keeps the form open.
        /// </summary>
        private bool SaveData()
        {
            IList list = MainForm.Grid.DataSource;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject item = (HashObject)list[i];
                if (item.GetValue<int>("editflag", 0) == 0)
                {
                    continue;
                }
                string atypeid = item.GetValue<string>("atypeid", string.Empty).ToString();
                if (string.IsNullOrEmpty(atypeid))
                {
                    continue;
                }
                string ftypeid=item.GetValue<string>("ftypeid", string.Empty).ToString();
                string vchtypemodel= item.GetValue<string>("vchtypemodel", "0");
                IHashObject parameters = new HashObject();
                parameters["atypeid"] = atypeid;
                parameters["ftypeid"] = ftypeid;
                parameters["vchtypemodel"] = vchtypemodel;
                int result = Service.SaveAtypeFtypeRelate(parameters);
                switch (result)
                {
                    // A result of -1 reports the atype as classified or deleted, using code and
                    // name looked up from the atype cache, and stops saving.
                    case -1:
                        string afullname = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue(
                            "atype", atypeid, "afullname").ToString();
                        string ausercode = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue(
                            "atype", atypeid, "ausercode").ToString();
                        UIUtils.CheckError(true, "业务科目编号：" + ausercode + "业务科目全名：" + afullname + "已经被分类或删除,不能保存！");
                        return false;
                    // A result of -2 reports the same condition for the chosen ftype and stops
                    // saving.
                    case -2:
                        string ffullname = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue(
                          "ftype", ftypeid, "ffullname").ToString();
                        string fusercode = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue(
                            "ftype", ftypeid, "fusercode").ToString();
                        UIUtils.CheckError(true, "会计科目编号：" + fusercode + "会计科目全名：" + ffullname + "已经被分类或删除,不能保存！");
                        return false;
                }
            }
            return true;
        }
        #endregion
    }
}
