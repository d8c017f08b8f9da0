/*
 * A report page that lists stock by sltypeid and product. Its grid columns change with
 * SysData.TraDevVersion. InitPage links the grid to a "ksltype" tree, adds an adjustment button
 * and a serial-number button, and hooks DoBeforeBind. Before each bind, DoBeforeBind refreshes the
 * board and applies the cost masking. It also fills unitqty from qty. The adjustment button opens
 * StockLocationChangeAction modally for the selected row. The serial-number button opens a detail
 * view, but only when TraDevVersion is 3.
 */
namespace CarpaClient.Report
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Carpa.Collections;
    using CarpaServer.Report;
    using CarpaServer.Report.Proxy;
    using Galbenia.Windows.Common;
    using CarpaClient.Common;
    using CarpaClient;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using CarpaClient.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Other;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Collections;
    using Galbenia.Windows.Gaml;
    using CarpaClientScheme.Report;
    public class StockLocation : ReportPage<StockLocationServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.MainForm.Grid.ConfigID = 1509;
        }
        public override int Limit()
        {
            return 549;
        }
        protected override IList<Column> AppendGridColumns()
        {
            List<Column> columns = new List<Column>();
            columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
            // TraDevVersion has one value at a time, so these checks add at most one of the
            // optional groups: KW column, custom detail fields, or serial-number fields. Only
            // version 1 passes true as the third argument of the sideqty column.
            if (SysData.TraDevVersion == 4)
            {//启用仓位
                columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid", true, true, false, false, false));
            }
            if (SysData.TraDevVersion == 2)
            {//启用订制
                ReportCommon.AddpgDetailField(columns, "", true, false);
            }
            if (SysData.TraDevVersion == 3)
            {//启用序列号
              
                ReportCommon.AddSNGridField(columns);
            }
            columns.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
            columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", (SysData.TraDevVersion == 1 ? true : false), true));
            columns.Add(HHColumn.TextColumn("辅助数量", "unitqty", true, true));
            return columns;
        }

        public override string HelpFileName()
        {
            return "货位查询";
        }

        protected override void InitPage()
        {
            base.Form.Title = "货位查询";
            this.MainForm.PageTitle.Text = base.Form.Title;
            this.MainForm.PrintReport.ReportName = base.Form.Title;

           

            // ParentIdParam and TypeIdField both name sltypeid. The SL column and DoChangeSL read
            // that same key.
            MainForm.BaseInfoTreeView.TypeName = "ksltype";
            this.MainForm.Grid.ParentIdParam = "sltypeid";
            this.MainForm.Grid.TypeIdField = "sltypeid";
            this.MainForm.Grid.BeforeDataBind+=new EventHandler(DoBeforeBind);

            Galbenia.Windows.Controls.Button ChangeSL = new Galbenia.Windows.Controls.Button();
            ChangeSL.Text = "货位调整";
            ChangeSL.Name = "ChangeSL";
            ChangeSL.Width = 65;
            ChangeSL.Click+=new EventHandler(DoChangeSL);
            // Each added control goes into MainForm.Controls and also into a layout bar's Items.
            // The serial-number button below follows the same two steps.
            this.MainForm.Controls.Add(ChangeSL);
            this.MainForm.BottomRightLeft.Items.Add(ChangeSL);

            GraspButton snbtn = new GraspButton();
            snbtn.Text = "序列号";
            snbtn.Name = "sndetail";
            // The button is always created but is visible only for version 3. Dosndetail checks
            // the same version again before it does anything.
            snbtn.IsVisible = (SysData.TraDevVersion == 3 ? true : false);
            snbtn.Click += new EventHandler(Dosndetail);
            this.MainForm.Controls.Add(snbtn);
            this.MainForm.BottomLeft.Items.Add(snbtn);


            ReportCommon.GetRowDoubleClickId(this.MainForm);
            ReportCommon.GetTreeClickId(this.MainForm);

        }

        internal void DoChangeSL(object sender, EventArgs e)
        {
            // If no row is selected, the click does nothing.
            IHashObject temp = this.MainForm.Grid.SelectedRowData;
            if (temp == null)
                return;
            //首先判断单据权限
            LimitUtils.Limit(892, OperatorLimit.Show, 1);
            ////是否能调拨商品
            bool isAutocreate = this.Service.HasAutoCreate(temp.GetValue<string>("ktypeid"));
            // The change page should only open when HasAutoCreate is false for the row's ktypeid.
            // Otherwise CheckError is given the message before StockLocationChangeAction is
            // created.
            UIUtils.CheckError(isAutocreate, "同一仓库已有调拨单生成，请先过账！");
            StockLocationChangeAction action = new StockLocationChangeAction();
            // PageParams is cloned so that writing ktypeid and sltypeid for the child action does
            // not change this report's own parameters.
            action.PageParams = this.PageParams.Clone();
            action.PageParams["ktypeid"] = temp.GetValue<string>("ktypeid");
            action.PageParams["sltypeid"] = temp.GetValue<string>("sltypeid");
            action.ExecuteModal();
        }
        internal void Dosndetail(object sender, EventArgs e)
        {
            // CheckGridRow guards against an empty or unselected grid before SelectedRowData is
            // read.
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid))
                return;

            IHashObject temp = this.MainForm.Grid.SelectedRowData;
            if (SysData.TraDevVersion == 3)
            {//启用序列号
                int iCostModel = Convert.ToInt32(AppUtilsClient.GetCostModel(temp.GetValue<string>("ptypeid")));
                // Only cost models 0 and 3 get through without an error. For example, a product
                // with model 1 reaches the default branch and CheckError.
                switch (iCostModel)
                {
                    case 0:
                        break;
                    case 3:
                        break;
                    default:
                        UIUtils.CheckError(true, "不是移动加权平均或者手工指定商品，不能进行序列号操作！");
                        break;
                }
                // Row ids that are missing become empty strings rather than null. The order id is
                // fixed at 0 and the serial string starts empty.
                IHashObject param = new HashObject();
                param["type"] = "1";
                param["goodsorderid"] = 0;
                param["ptypeid"] = temp.GetValue<string>("ptypeid", string.Empty);
                param["ktypeid"] = temp.GetValue<string>("ktypeid", string.Empty);
                param["sltypeid"] = temp.GetValue<string>("sltypeid", string.Empty);
                param["entermode"] = "InitSL";
                param["sndetailstr"] = string.Empty;
                ReportCommon.Sn_GetSnShowGoodsDetail("K", param, this.MainForm.Grid);
            }
        }
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // These steps run before every bind: first the board, then the cost masking, then
            // unitqty is rebuilt from qty.
            ReportCommon.IsShowBoard(this.MainForm, true);
            DoCostLimit();
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "qty");
        }
        internal void DoCostLimit()
        {
            // If LimitUtils.Limit(403, Show) returns false, the listed columns are masked in the
            // grid.
            if (!LimitUtils.Limit(403, OperatorLimit.Show))
            {
                ReportCommon.ReplaceCostToMack(this.MainForm.Grid, new string[] { "P1", "total" });
            }
        }
    }
}
