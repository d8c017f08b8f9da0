/*
 * A report page lists the change records of a fixed asset, with each row tagged by datatype as
 * opening (-1), change (0) or current (1). AppendGridColumns builds the grid, and some columns
 * depend on SysData.FINANCE. InitPage wires the grid's selection, rendering and double-click
 * events and adds Add, Delete and Modify buttons. Selecting a row runs SetBtnState, which sets the
 * buttons from the row's datatype. OpenRecord and DoDelClick both start from the selected row's
 * fixedchangeid, and after a successful save or delete they refresh the current pager page and
 * reselect the previous row index.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using GraspControls;
using CarpaClient;
using CarpaClientScheme.Report;
using CarpaClient.Common;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Carpa.Collections;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// 固定资产变更明细表
    /// </summary>
    public class FixedChangeList
        : ReportPage<CarpaServer.Report.Proxy.FixedChangeListServiceProxy>
    {

        /// <summary>
        /// Reads "FixedAssetsID" from PageParams and falls back to 0 when it is absent. OpenRecord
        /// forwards it to the dialog, but DoAddClick does not.
        /// </summary>
        public int FixedAssetsID
        {
            get
            {
                //外部
                return PageParams.GetHashObject<int>("FixedAssetsID", 0);
            }
        }

        /// <summary>
        /// DoDelClick passes this value to LimitUtils.Limit together with OperatorLimit.Delete for
        /// the permission check.
        /// </summary>
        public override int Limit()
        {
            return 745;
        }
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Fixedassetschange;
        }

        protected override IList<Column> AppendGridColumns()
        {
            IList<Column> columns = new List<Column>();
            // These -1/0/1 values are the same ones OpenRecord, SetBtnState and DoGridRowRendering
            // branch on, so captions and logic must stay in step.
            columns.Add(new DropDownColumn() { Caption = "类型", DataField = "datatype", ListItems= "-1=期初,0=变更,1=当前" });
            
            columns.Add(HHColumn.TextColumn("固定资产编号", "fixedassetscode", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("固定资产名称", "fixedassetsname", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("操作人", "efullname", true, true, HorizontalAlignment.Left, 0));

            columns.Add(HHColumn.DateColumn("操作日期", "date", true, true));

            columns.Add(HHColumn.TextColumn("所属部门", "dfullname", true, true, HorizontalAlignment.Left, 0));

            // The first argument holds the comma-separated display fields, the second the captions
            // in the same order, and the third the id field the column binds to.
            columns.Add(HHColumn.FDUtypeColumn("fduusercode,fdufullname", "使用状况编号,使用状况全名", "fixeduseofid", true, true));


            columns.Add(HHColumn.TotalColumn("入账原值", "originalvalue",true,true));
            columns.Add(HHColumn.CentRateColumn("预计净残值率(%)", "residualrate", true, true));
            columns.Add(HHColumn.TotalColumn("预计净残值", "residual", true, true));

            columns.Add(new DropDownColumn() { Caption = "折旧方法", DataField = "depreciationmethod", ListItems = "0=不折旧,1=手工折旧,2=平均年限法,3=双倍余额递减法,4=工作量法" });
          
            // Only one depreciation account column is added. In finance mode it binds to ftypeid,
            // otherwise to atypeid, and the captions are the same in both cases.
            if (SysData.FINANCE)
            {
                columns.Add(HHColumn.FtypeColumn("fusercode,ffullname", "折旧科目编号,折旧科目全名", "ftypeid", true, true));
            }
            else
            {
                columns.Add(HHColumn.AtypeColumn("ausercode,afullname", "折旧科目编号,折旧科目全名", "atypeid", true, true));
            }

            columns.Add(HHColumn.IntColumn("预计使用月份", "expecteduse", true,true));
       
            // The voucher number column exists only in finance mode.
            if(SysData.FINANCE)
            {
                columns.Add(HHColumn.TextColumn("凭证号", "voucher", true, true, HorizontalAlignment.Left, 0));
            }

          
            columns.Add(HHColumn.TextColumn("备注", "comment", true, true, HorizontalAlignment.Left, 0));

            return columns;
        }


        protected override void InitPage()
        {

            MainForm.Title = MainForm.PageTitle.Text = "固定资产变更明细";

            MainForm.Grid.SummaryText = string.Empty;
            // These handlers drive all row behaviour: selection updates the buttons, rendering
            // colours change rows, and double-click opens the record read-only.
            MainForm.Grid.SelectionChanged += DoGridSelectionChanged;
            MainForm.Grid.RowRendering += DoGridRowRendering;
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;

            //新增
            GraspButton addBtn = new GraspButton() { Text = "新增", Name = "Add" };
            addBtn.Click += DoAddClick;
            // The Add button is created hidden, but its Click handler stays wired.
            addBtn.IsVisible = false;
            MainForm.Controls.Add(addBtn);
            // Each button's Name is the key SetBtnState uses in Form.FindControl, so renaming one
            // breaks the lookup.
            MainForm.BottomLeft.Items.Add(addBtn);

            //删除
            GraspButton delBtn = new GraspButton() { Text = "删除", Name = "Del" };
            MainForm.Controls.Add(delBtn);
            delBtn.Click += DoDelClick;
            MainForm.BottomLeft.Items.Add(delBtn);

            //修改
            GraspButton modifyBtn = new GraspButton() { Text = "修改", Name = "Modify" };
            // Modify starts hidden. SetBtnState changes only its Text (修改/查看) and never its
            // visibility.
            modifyBtn.IsVisible = false;
            MainForm.Controls.Add(modifyBtn);
            modifyBtn.Click += DoModifyClick;
            MainForm.BottomLeft.Items.Add(modifyBtn);
           

        }

        void DoGridSelectionChanged(object sender, EventArgs e)
        {
            SetBtnState();
        }

        private void DoModifyClick(object sender, EventArgs e)
        {
            OpenRecord("M");
        }

        private void DoRowDoubleClick(object sender, EventArgs e)
        {
            OpenRecord("V");
        }


        /// <summary>
        /// tmpMode is "M" from the Modify button or "V" from a double-click. Example:
        /// double-clicking a datatype 1 row sends Mode "V", cMode 2 and NoViewVoucher 1 to
        /// FixedAssetsAction.
        /// </summary>
        private void OpenRecord(string tmpMode)
        {

            IHashObject selectedRow = MainForm.Grid.SelectedRowData;
            if (selectedRow == null)
            {
                return;
            }

            string FixedChangeID = selectedRow.GetValue<string>("fixedchangeid", string.Empty);
            if (String.IsNullOrEmpty(FixedChangeID))
            {
                return;
            }
          
            // datatype is read as an int with no default, while DoGridRowRendering reads the same
            // field as a string.
            int datatype = selectedRow.GetValue<int>("datatype");

            // Only change rows can open in modify mode. Opening and current rows are always forced
            // to view mode, even from the Modify button.
            if (datatype != 0)
            {
                tmpMode = "V";
            }

            IHashObject clientParam = new HashObject();

            clientParam["Mode"] = tmpMode;
            clientParam["FixedAssetsID"] = FixedAssetsID;

            switch(datatype)
            {
                //期初
                case -1:
                    {
                        // Opening rows send no FixedChangeID, so the dialog gets only cMode 3 and
                        // the asset id.
                        clientParam["cMode"] = 3;//期初

                        break;
                    }

                case 0:
                    {
                        // The server existence check runs only for change rows, before the dialog
                        // opens, and its result goes to CheckError with a "record may have been
                        // deleted" message.
                        UIUtils.CheckError(base.Service.CheckFixedChange(FixedChangeID), "该固定资产变更信息不存在，可能已经被删除");

                        clientParam["cMode"] = 4;//变更
                        clientParam["FixedChangeID"] = FixedChangeID;

                        break;
                    }

                case 1:
                    {
                        clientParam["NoViewVoucher"] = 1;
                        clientParam["cMode"] = 2;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }

            FixedAssetsAction action = new FixedAssetsAction { PageParams = clientParam };
            action.ExecuteModal();

            // The Ok handler is attached after ExecuteModal is called. It refreshes only when
            // tmpMode is still "M", which after the step above means a change row opened through
            // Modify.
            action.Form.Ok += (sender1, e1) =>
            {
                //修改后刷新
                if (tmpMode == "M")
                {
                    // The row and page indexes are captured before the refresh so the callback can
                    // reselect the same position once the page reloads.
                    int rowindex = MainForm.Grid.SelectedRowIndex;
                    int pageindex = MainForm.Grid.Pager.PageIndex;
                    MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                    {
                        ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                    });
                }
            };
        }


        /// <summary>
        /// Deletion runs these checks in order: a row is selected, it has an id, the permission
        /// check passes, the record still exists on the server, and its date is in the current
        /// period. Only then does the user confirm and the server delete run.
        /// </summary>
        private void DoDelClick(object sender, EventArgs e)
        {
            IHashObject selectedRow = MainForm.Grid.SelectedRowData;
            if (selectedRow == null)
            {
                return;
            }

            string FixedChangeID = selectedRow.GetValue<string>("fixedchangeid", string.Empty);
            if (String.IsNullOrEmpty(FixedChangeID))
            {
                return;
            }

            //权限控制
            LimitUtils.Limit(Limit(), OperatorLimit.Delete, 1);

            UIUtils.CheckError(base.Service.CheckFixedChange(FixedChangeID), "该固定资产变更信息不存在，可能已经被删除");

            // The date is passed to ReportCommon.IsCurrPeriod as a string, and a record outside
            // the current period raises the error instead of being deleted.
            UIUtils.CheckError(!ReportCommon.IsCurrPeriod(selectedRow.GetValue<string>("date", string.Empty), false), "不是当前期间的记录，不能删除！");
       

            GraspMessageBox.ConfirmOk("数据删除后不能恢复，请确认删除！", () =>
            {
                IHashObject clientParam = new HashObject();

                clientParam["FixedChangeID"] = FixedChangeID;
                // RetMsg is sent as an empty string, and the server's failure text is read back
                // from "@retmsg".
                clientParam["RetMsg"] = string.Empty;

                Service.DelFixedChange(clientParam, DelResult =>
                {
                    //表示删除失败，日志会提示具体原因
                    int result = DelResult.GetValue<int>("result");
                    // A negative result means the delete failed, and the server message is shown.
                    // Zero or positive values continue to the success path.
                    UIUtils.CheckError(result < 0, DelResult.GetValue<string>("@retmsg", string.Empty));


                    GraspMessageBox.Show("固定资产变更记录删除成功！");

                    // After deletion the old row index may point to a different row or past the
                    // end. ReportCommon.SelectOldIndex is given it as-is.
                    int rowindex = MainForm.Grid.SelectedRowIndex;
                    int pageindex = MainForm.Grid.Pager.PageIndex;
                    MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                    {
                        ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                    });

                });
            });

        }

        private void DoAddClick(object sender, EventArgs e)
        {
            // Add mode sends Mode "A" and FixedChangeID "0" and no FixedAssetsID. Unlike
            // OpenRecord, its Ok handler always refreshes.
            FixedAssetsAction action = new FixedAssetsAction();


            IHashObject clientParam = new HashObject();
            clientParam["Mode"] = "A";
            clientParam["FixedChangeID"] = "0";

            action.PageParams = clientParam;
            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {
                //修改后刷新
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };
        }


        /// <summary>
        /// With no selection, the buttons keep their last state. Datatype -1 and 1 disable Delete
        /// and relabel Modify as 查看, 0 enables Delete and restores 修改, and any other value changes
        /// nothing.
        /// </summary>
        private void SetBtnState()
        {
            IHashObject selectedRow = MainForm.Grid.SelectedRowData;
            if (selectedRow == null)
            {
                return;
            }

            int datatype = selectedRow.GetValue<int>("datatype");
            switch(datatype)
            {
                case -1:
                    {
                        // The lookup relies on the Name "Del" given in InitPage.
                        GraspButton del = Form.FindControl<GraspButton>("Del");
                        del.IsEnabled = false;

                        GraspButton modi = Form.FindControl<GraspButton>("Modify");
                        modi.Text = "查看";

                        break;
                    }

                case 0:
                    {
                        GraspButton del = Form.FindControl<GraspButton>("Del");
                        del.IsEnabled = true;

                        GraspButton modi = Form.FindControl<GraspButton>("Modify");
                        modi.Text = "修改";

                        break;
                    }
                case 1:
                    {
                        GraspButton del = Form.FindControl<GraspButton>("Del");
                        del.IsEnabled = false;

                        GraspButton modi = Form.FindControl<GraspButton>("Modify");
                        modi.Text = "查看";

                        break;
                    }
                default:
                    {
                        break;
                    }
            
            }

         


        }

        /// <summary>
        /// Runs once per rendered row, so only change rows (datatype "0") get the background
        /// "#FFFFE1" and all others keep the grid default.
        /// </summary>
        void DoGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            if (row == null)
            {
                return;
            }

            // The string comparison matches only the exact text "0", and a missing value reads as
            // the empty string and is left uncoloured.
            string datatype = row.GetValue<string>("datatype", string.Empty);
            if (datatype == "0")
            {
                e.BackColor = "#FFFFE1";
            }
        }
    }
}
