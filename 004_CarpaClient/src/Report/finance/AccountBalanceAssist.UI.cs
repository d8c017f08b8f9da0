/*
 * Builds an auxiliary balance report whose layout depends on the "Mode" page parameter. "FB", "FE"
 * and "FD" each choose their own permission value, grid config, leading base-info column and
 * title. Any other Mode leaves those at their defaults. After the leading column come account
 * code, name, direction and level. Four header columns follow, each holding a debit/credit pair:
 * opening, period, cumulative and closing. Display handlers blank the code of the row whose
 * fusercode is "-1", label that row before binding, show "0.00" on zero balances according to the
 * fdc direction, and shade level-0 rows. The query button reloads the grid and updates the
 * "Period" label.
 */
namespace CarpaClient.Report.finance
{
    using CarpaClient.Common;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClientScheme;
    using CarpaClientScheme.Report;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using GraspControls;
    using CarpaServer.Common.Proxy;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using CarpaClient.Report.finance;

    public class AccountBalanceAssist : ReportPage<global::CarpaServer.Report.finance.Proxy.AccountBalanceAssistServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 帮助文件名称
        /// </summary>
        /// <returns>帮助文件名称</returns>
        public override string HelpFileName()
        {
            return "辅助核算余额表";
        }

        /// <summary>
        /// Maps Mode to a permission value. For example, "FE" returns 0x58f. A null or unrecognised
        /// Mode falls through and returns 0.
        /// </summary>
        public override int Limit()
        {
            int num = 0;
            string str = base.PageParams.GetValue<string>("Mode");
            if (str != null)
            {
                if (!(str == "FB"))
                {
                    if (str == "FE")
                    {
                        return 0x58f;
                    }
                    if (str == "FD")
                    {
                        return 0x590;
                    }
                    return num;
                }
                num = 0x58e;
            }
            return num;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.AutoControl;
        }
        protected override IList<Column> AppendGridColumns()
        {
            base.MainForm.Grid.AllowSort = false;
            IList<Column> list = new List<Column>();
            string str = base.PageParams.GetValue<string>("Mode");
            // Only one leading column is added. An unrecognised Mode adds none and leaves ConfigID
            // unchanged.
            if (str != null)
            {
                if (str == "FB")
                {
                    base.MainForm.Grid.ConfigID = 0x3e7;
                    list.Add(CarpaClient.Common.HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
                }
                else if (str == "FE")
                {
                    base.MainForm.Grid.ConfigID = 0x3ed;
                    list.Add(CarpaClient.Common.HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false));
                }
                else if (str == "FD")
                {
                    base.MainForm.Grid.ConfigID = 0x3ee;
                    list.Add(CarpaClient.Common.HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
                }
            }
            // Only the code column gets a display handler, which blanks the code on the "-1" row.
            TextColumn item = (TextColumn)CarpaClient.Common.HHColumn.TextColumn("会计科目编号", "fusercode", true, true, HorizontalAlignment.Left, 0);
            item.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.fusercodeGetDisplayText);
            list.Add(item);
            list.Add(CarpaClient.Common.HHColumn.TextColumn("会计科目全名", "ffullname", true, true, HorizontalAlignment.Left, 0));
            // The fdc and leveal fields are read per row by NumberGetDisplayText and
            // DoRowRendering.
            list.Add(CarpaClient.Common.HHColumn.TextColumn("方向", "fdc", false, true, HorizontalAlignment.Left, 0));
            list.Add(CarpaClient.Common.HHColumn.TextColumn("leveal", "leveal", false, true, HorizontalAlignment.Left, 0));
            // Each of the four header columns holds a debit child and then a credit child. All
            // eight children share NumberGetDisplayText.
            Column column2 = new Column
            {
                Caption = "期初余额",
                DataField = "inittotal"
            };
            XWNumberColumn item2 = (XWNumberColumn)CarpaClient.Common.HHColumn.AcTotalColumn("借方", "jbeginbalance", true, true);
            item2.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.NumberGetDisplayText);
            column2.Children.Add(item2);
            XWNumberColumn column4 = (XWNumberColumn)CarpaClient.Common.HHColumn.AcTotalColumn("贷方", "dbeginbalance", true, true);
            column4.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.NumberGetDisplayText);
            column2.Children.Add(column4);
            list.Add(column2);
            Column column3 = new Column
            {
                Caption = "本期发生",
                DataField = "bit"
            };
            XWNumberColumn column5 = (XWNumberColumn)CarpaClient.Common.HHColumn.AcTotalColumn("借方", "debit", true, true);
            column5.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.NumberGetDisplayText);
            column3.Children.Add(column5);
            XWNumberColumn column7 = (XWNumberColumn)CarpaClient.Common.HHColumn.AcTotalColumn("贷方", "credit", true, true);
            column7.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.NumberGetDisplayText);
            column3.Children.Add(column7);
            list.Add(column3);
            Column column6 = new Column
            {
                Caption = "累计发生",
                DataField = "ybit"
            };
            XWNumberColumn column8 = (XWNumberColumn)CarpaClient.Common.HHColumn.AcTotalColumn("借方", "ydebit", true, true);
            column8.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.NumberGetDisplayText);
            column6.Children.Add(column8);
            XWNumberColumn column10 = (XWNumberColumn)CarpaClient.Common.HHColumn.AcTotalColumn("贷方", "ycredit", true, true);
            column10.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.NumberGetDisplayText);
            column6.Children.Add(column10);
            list.Add(column6);
            Column column9 = new Column
            {
                Caption = "期末余额",
                DataField = "endtotal"
            };
            XWNumberColumn column11 = (XWNumberColumn)CarpaClient.Common.HHColumn.AcTotalColumn("借方", "jendbalance", true, true);
            column11.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.NumberGetDisplayText);
            column9.Children.Add(column11);
            XWNumberColumn column13 = (XWNumberColumn)CarpaClient.Common.HHColumn.AcTotalColumn("贷方", "dendbalance", true, true);
            column13.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.NumberGetDisplayText);
            column9.Children.Add(column13);
            list.Add(column9);
            return list;
        }

        /// <summary>
        /// Reads the cell's own field as a double, defaulting to 0.0, then decides by fdc. With
        /// "1", a zero opening or closing debit shows "0.00" when the matching credit string is
        /// exactly "0.00". With "-1", the credit side is treated the same way against the debit
        /// string. With "0", any zero in the four balance columns shows "0.00". For example, fdc
        /// "1" with jbeginbalance 0 and dbeginbalance "12.50" leaves the text unchanged. Period and
        /// cumulative columns are never altered.
        /// </summary>
        private void NumberGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData != null)
            {
                Column column = e.Column;
                double hashObject = FormatData.GetHashObject<double>(rowData, column.DataField, 0.0);
                // A missing fdc yields an empty string, which matches no branch, so the text is
                // left alone.
                string str = (e.RowData as IHashObject).GetValue<string>("fdc", string.Empty);
                if (str == "1")
                {
                    if ((((column.DataField == "jbeginbalance") && (rowData.GetValue<string>("dbeginbalance") == "0.00")) || ((column.DataField == "jendbalance") && (rowData.GetValue<string>("dendbalance") == "0.00"))) && (hashObject == 0.0))
                    {
                        e.Text = "0.00";
                    }
                }
                else if (str == "-1")
                {
                    if ((((column.DataField == "dbeginbalance") && (rowData.GetValue<string>("jbeginbalance") == "0.00")) || ((column.DataField == "dendbalance") && (rowData.GetValue<string>("jendbalance") == "0.00"))) && (hashObject == 0.0))
                    {
                        e.Text = "0.00";
                    }
                }
                else if (str == "0")
                {
                    if ((((column.DataField == "jbeginbalance") || (column.DataField == "dbeginbalance")) || (column.DataField == "jendbalance")) || (column.DataField == "dendbalance"))
                    {
                        if (hashObject == 0.0)
                        {
                            e.Text = "0.00";
                        }
                    }
                }
            }
        }

        private void fusercodeGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            // A fusercode of "-1" marks the total row, so its account code cell is shown empty.
            if (rowData.GetValue<string>("fusercode") == "-1")
            {
                e.Text = string.Empty;
            }
        }

        /// <summary>
        /// Walks the rows returned by SaveData. On the row with fusercode "-1", it writes the total
        /// caption into the leading column's code field for the current Mode. The key is written
        /// only if the row already contains it. A null or unrecognised Mode writes nothing.
        /// </summary>
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            IList list = base.MainForm.Grid.SaveData();
            foreach (IHashObject obj2 in list)
            {
                if (obj2.GetValue<string>("fusercode") == "-1")
                {
                    string str = base.PageParams.GetValue<string>("Mode");
                    if (str != null)
                    {
                        if (!(str == "FB"))
                        {
                            if (str == "FE")
                            {
                                if (obj2.ContainsKey("etypeid_eusercode"))
                                {
                                    obj2["etypeid_eusercode"] = "合    计";
                                }
                            }
                            else if ((str == "FD") && obj2.ContainsKey("dtypeid_dusercode"))
                            {
                                obj2["dtypeid_dusercode"] = "合    计";
                            }
                        }
                        else if (obj2.ContainsKey("btypeid_busercode"))
                        {
                            obj2["btypeid_busercode"] = "合    计";
                        }
                    }
                }
            }
        }

        private void DoRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = (IHashObject)e.RowData;
            if (rowData == null)
            {
                return;
            }
            // Rows with leveal 0 get a fixed background colour. Null rows are skipped before the
            // level is read.
            int num = rowData.GetValue<int>("leveal");
            if (num == 0)
            {
                e.BackColor = "#A6CAF0";
            }
        }

        /// <summary>
        /// Passes the current Mode to the finance input dialog as "cmode". On Ok it captures the
        /// selection and page, copies the result into PageParams, and refreshes with the dialog's
        /// ResultData. It then reselects the old row and sets the "Period" label from ResultProid,
        /// defaulting to empty.
        /// </summary>
        internal void DoQueryClick(object sender, EventArgs e)
        {
            FinanceInputBasePageAction queryAction = new FinanceInputBasePageAction();
            queryAction.PageParams["cmode"] = base.PageParams.GetValue<string>("Mode");
            queryAction.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                int selectedRowIndex = base.MainForm.Grid.SelectedRowIndex;
                int pageIndex = base.MainForm.Grid.Pager.PageIndex;
                queryAction.ResultData.CopyTo(base.PageParams);
                base.MainForm.Grid.Pager.RefreshPage(queryAction.ResultData, pageIndex, delegate {
                    ReportCommon.SelectOldIndex(base.MainForm.Grid, selectedRowIndex);
                });
                ((GraspLabel)((Form)base.MainForm).FindControl<GraspLabel>("Period")).Text = queryAction.ResultData.GetValue<string>("ResultProid", string.Empty);
            };
            queryAction.ExecuteModal();
        }

        protected override void InitPage()
        {
            // The title must be set before it is copied into the page title and the print report
            // name below. An unrecognised Mode leaves the title unchanged.
            string str = base.PageParams.GetValue<string>("Mode");
            if (str != null)
            {
                if (str == "FB")
                {
                    base.Form.Title = "往来单位辅助余额表";
                }
                else if (str == "FE")
                {
                    base.Form.Title = "职员辅助余额表";
                }
                else if (str == "FD")
                {
                    base.Form.Title = "部门辅助余额表";
                }
            }
            base.MainForm.Grid.SummaryText = string.Empty;
            base.MainForm.PageTitle.Text = base.Form.Title;
            base.MainForm.PrintReport.ReportName = base.Form.Title;
            base.MainForm.Screening.IsVisible = false;
            //禁用报表通用功能
            base.MainForm.Grid.AllowBaseInfoFilter = false;
            base.MainForm.Grid.AllowCollapse = false;
            base.MainForm.Grid.AllowDisplayNumberFormat = false;
            base.MainForm.Grid.AllowDistributing = false;
            base.MainForm.Grid.AllowExpression = false;
            base.MainForm.Grid.AllowFilter = false;
            base.MainForm.Grid.AllowFrozen = false;
            base.MainForm.Grid.AllowGrouping = false;
            base.MainForm.Grid.AllowHideColumn = false;
            base.MainForm.Grid.AllowAddColumn = false;
            // The total-row caption is written before binding, and level-based shading is applied
            // per rendered row.
            base.MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforeDataBind);
            base.MainForm.Grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(this.DoRowRendering);
            // The name "Period" is what DoQueryClick looks up. The initial text comes from
            // ResultProid in PageParams, or is empty if absent.
            GraspLabel item = new GraspLabel {
                Label = "查询期间:",
                Name = "Period",
                Text = base.PageParams.GetValue<string>("ResultProid", string.Empty)
            };
            base.MainForm.SecondLeft.Items.Add(item);
            base.MainForm.Controls.Add(item);
            GraspButton button2 = new GraspButton {
                Text = "查询条件",
                Name = "Query"
            };
            button2.Click += new EventHandler(this.DoQueryClick);
            base.MainForm.Controls.Add(button2);
            base.MainForm.BottomLeft.Items.Add(button2);
            base.MainForm.Grid.AllowDisplayNumberFormat = false;

        }
    }
}
