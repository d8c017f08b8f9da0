/*
 * Lets the user tick one or more commission plans in a grid and hands them back to the caller.
 * Ticking the selected column or double-clicking a row calls ChangeCommission, which keeps
 * MyObjList in step with the ticks and matches plans by pickupvchcode. After each data bind, the
 * remembered rows are written back into the grid, so ticks survive a reload. The select button
 * exposes the list through commissionList and confirms the form. The add button opens the plan
 * editor and reloads the grid when the editor closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CarpaClientScheme.Report;
using System.Windows;
using CarpaClient.Common;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
    public class CommissionSelect : ReportPage<CommissionSelectServiceProxy>
    {
        /// <summary>
        /// Holds the rows the user has ticked and keeps them across grid reloads. A plan is
        /// identified by its pickupvchcode when rows are matched.
        /// </summary>
        private IHashObjectList MyObjList = new HashObjectList();
        /// <summary>
        /// DoSelect sets this to the same list object as MyObjList, not to a copy, so it reflects
        /// any later change to the selection.
        /// </summary>
        public IList commissionList
        {
            get;
            set;
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Looks up the pickupmode and selected columns by name and casts them with 'as'. If either
        /// column is renamed or changes type, the cast gives null and subscribing to its event
        /// throws.
        /// </summary>
        private void ColumnsDisplay()
        {
            (MainForm.Grid.Columns["pickupmode"] as TextColumn).GetDisplayText += PickupmodeGetDisplayText;
            (MainForm.Grid.Columns["selected"] as MultiSelectColumn).Change += CommissionSelect_Change;
        }

        #region 列样式
        /// <summary>
        /// 方案类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PickupmodeGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Maps the stored mode code to a label. For example, "2" shows as commission on
            // employee sales amount, and any code outside 0 to 4 shows blank.
            switch (e.Text)
            {
                case "0":
                    e.Text = "按商品销售数量提成";
                    break;
                case "1":
                    e.Text = "按商品销售金额提成";
                    break;
                case "2":
                    e.Text = "按职员销售金额提成";
                    break;
                case "3":
                    e.Text = "按职员销售回款提成";
                    break;
                case "4":
                    e.Text = "按商品销售毛利提成";
                    break;
                default:
                    e.Text = "";
                    break;
            }
        }
        #endregion

        protected override IList<Column> AppendGridColumns()
        {
            IList<Column> columns = new List<Column>();
            // The selected field holds 1 when a row is ticked and 0 when it is not.
            // ChangeCommission and DoRowDoubleClick both rely on these two values.
            columns.Add(HHColumn.MultSelectColumn(false, "选择", "selected", true, false));
            // pickupvchcode is hidden, but it is the key used to match grid rows against
            // MyObjList, so the column must stay in the list.
            columns.Add(HHColumn.TextColumn("", "pickupvchcode", false, true));
            columns.Add(HHColumn.TextColumn("编号", "number", true, true));
            columns.Add(HHColumn.TextColumn("提成名称", "planname", true, true));
            columns.Add(HHColumn.TextColumn("开始日期", "begindate", true, true));
            columns.Add(HHColumn.TextColumn("结束日期", "enddate", true, true));
            columns.Add(HHColumn.TextColumn("提成类型", "pickupmode", true, true));
            columns.Add(HHColumn.TextColumn("制定人", "efullname", true, true));
            columns.Add(HHColumn.TextColumn("制定人ID", "etypeid", false, true));
            columns.Add(HHColumn.TextColumn("最后修改日期", "changedate", true, true));
            columns.Add(HHColumn.TextColumn("最后修改人", "cfullname", true, true));
            columns.Add(HHColumn.TextColumn("最后修改人ID", "e2typeid", false, true));
            columns.Add(HHColumn.TextColumn("摘要", "summary", true, true));
            columns.Add(HHColumn.TextColumn("备注", "comment", true, true));
            return columns;
        }
        private void DoSelect(object sender, EventArgs e)
        {
            commissionList = new HashObjectList();

            commissionList = MyObjList;

            // UIUtils.CheckError is called when no plan is ticked, and this check runs before the
            // form is confirmed.
            UIUtils.CheckError(0 == commissionList.Count, "请至少选中一个提成方案！");

            MainForm.DoOk();
        }

        private void DoNewAdd(object sender, EventArgs e)
        {
            // Requires the add right for permission 430 before the editor opens. Without that
            // right, the method returns and nothing happens.
            if (!LimitUtils.Limit(430, CarpaServer.Common.Proxy.OperatorLimit.Add, 1))
            {
                return;
            }

            RoyaltySchemeManagerEditAction action = new RoyaltySchemeManagerEditAction();
            action.PageParams["status"] = CarpaServer.Common.Proxy.NormaleStatus.Add;

            // A pickup parameter of "1" opens a salesperson plan with pickup mode 2 (by employee
            // sales amount). Any other value opens a commodity plan with mode 0 (by commodity
            // sales quantity).
            action.PageParams["schemestatus"] = PageParams.GetValue<string>("pickup") == "1" ? CarpaServer.Common.Proxy.RoyaltySchemeStatus.FoRSalers : CarpaServer.Common.Proxy.RoyaltySchemeStatus.Commodity;
            action.PageParams["pickupmode"] = PageParams.GetValue<string>("pickup") == "1" ? 2 : 0;

            action.ExecuteModal();
            // When the editor closes, the grid is reloaded with the current PageParams so a newly
            // added plan shows in the list.
            action.Form.Closed += (send, arg) =>
                {
                    this.MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(this.PageParams);
                };
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            var selRow = this.MainForm.Grid.SelectedRowData;

            if (selRow == null)
            {
                return;
            }
            else
            { 
                // Toggles the tick, so 0 becomes 1 and 1 becomes 0. The row is then written back
                // at its grid index, and MyObjList is updated with the new state.
                selRow["selected"] = selRow.GetValue<int>("selected") == 0 ? 1 : 0;
                this.MainForm.Grid.ModifyRowData( this.MainForm.Grid.SelectedRowIndex, selRow,true);
                ChangeCommission(selRow);
            }
        }

        internal void DoBeforDataBind(object sender, EventArgs e)
        {
            this.MainForm.BaseInfoTreeView.IsVisible = false;
        }

        internal void Grid_AfterDataBind(object sender, EventArgs e)
        {
            // index counts positions in the list returned by SaveData and is used as the grid row
            // index for ModifyRowData.
            int index = 0;
            IList curList = MainForm.Grid.SaveData();

            foreach (IHashObject curRow in curList)
            {
                foreach (IHashObject selRow in MyObjList)
                {
                    if (curRow.GetValue<string>("pickupvchcode") == selRow.GetValue<string>("pickupvchcode"))
                    {
                        // Replaces the freshly bound row with the remembered row, which restores
                        // its selected value of 1 after paging or a reload.
                        MainForm.Grid.ModifyRowData(index, selRow, true);
                        break;
                    }
                }

                index++;
            }
        }

        internal void CommissionSelect_Change(object sender, ColumnChangeEventArgs e)
        {
            IHashObject selRow = (IHashObject)e.RowData;

            ChangeCommission(selRow);
        }

        /// <summary>
        /// A newly ticked row is added only when no remembered row has the same pickupvchcode, so
        /// each plan is stored once. An unticked row is removed when its code is found. When the
        /// list is not empty, an unticked row is never added.
        /// </summary>
        private void ChangeCommission(IHashObject RowData)
        {
            bool ischecked = true;
            bool isUnSecected = false;

            // The first tick into an empty list is added at once, without scanning the list.
            if (0 == MyObjList.Count && 1 == RowData.GetValue<int>("selected"))
            {
                MyObjList.Add(RowData);
                return;
            }

            foreach (IHashObject mobj in MyObjList)
            {
                if (1 == RowData.GetValue<int>("selected"))
                {
                    if (RowData.GetValue<string>("pickupvchcode") == mobj.GetValue<string>("pickupvchcode"))
                    {
                        ischecked = false;

                        break;
                    }
                }
                else
                {
                    ischecked = false;

                    if (RowData.GetValue<string>("pickupvchcode") == mobj.GetValue<string>("pickupvchcode"))
                    {
                        isUnSecected = true;

                        break;
                    }
                }
            }

            if (ischecked)
            {
                MyObjList.Add(RowData);
            }

            if (isUnSecected)
            {
                MyObjList.Remove(RowData);
            }
        }

        protected override void InitPage()
        {
            // pageType chooses only the title: commodity commission selection for Commodity, and
            // employee commission selection for any other value.
            CommissionType pageType = PageParams.GetValue<CommissionType>("pageType");

            HSpacer space = new HSpacer();
            space.Width = 20;

            this.MainForm.FirstLeft.Items.Insert(0, space);

            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.Title = pageType == CommissionType.Commodity ? "商品提成选择" : "职员提成选择";
            MainForm.PageTitle.Text = Form.Title;
            MainForm.Grid.AllowXiWa = false;
            MainForm.Grid.IsReadOnly = false;

            MainForm.GridBlock.AutoHeight = false;
            MainForm.GridBlock.AutoWidth = false;
            MainForm.Grid.AutoHeight = false;
            MainForm.Grid.AutoWidth = false;
            MainForm.Width = 600;
            MainForm.GridBlock.Width = 600;
            MainForm.GridBlock.Height = 300;
            // The grid is 10 narrower than its block (600 - 10 = 590) and has the same height of
            // 300.
            MainForm.Grid.Width = MainForm.GridBlock.Width-10;
            MainForm.Grid.Height = MainForm.GridBlock.Height;
            #region DoQuery

            Button selBtn = new Button();
            selBtn.Text = "选中";
            selBtn.Name = "Query";
            selBtn.Width = 65;
            selBtn.Click += DoSelect;
            MainForm.Controls.Add(selBtn);
            MainForm.BottomLeft.Items.Add(selBtn);

            #endregion

            #region DoModify

            Button newAddBtn = new Button();
            newAddBtn.Text = "新增";
            newAddBtn.Name = "Modify";
            newAddBtn.Width = 65;
            newAddBtn.Click += DoNewAdd;
            MainForm.Controls.Add(newAddBtn);
            MainForm.BottomLeft.Items.Add(newAddBtn);

            #endregion

            #region Cancel

            CancelButton caneclButton = new CancelButton();
            caneclButton.IsVisible = false;

            MainForm.Controls.Add(caneclButton);
            MainForm.BottomRightRight.Items.Add(caneclButton);

            #endregion

            MainForm.Grid.IsModifyOnly = true;
            MainForm.Grid.BeforeDataBind += DoBeforDataBind;
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
            // Subscribing to AfterDataBind makes the remembered ticks return each time the grid is
            // bound.
            MainForm.Grid.AfterDataBind += Grid_AfterDataBind;
            MainForm.Grid.ShowFooter = false;

            MainForm.Help.IsVisible = false;
            MainForm.Print.IsVisible = false;

            MainForm.Close.Text = "退出";

            ColumnsDisplay();

            MainForm.Screening.IsVisible = false;
        }
    }
}
