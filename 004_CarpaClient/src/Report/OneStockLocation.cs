/*
 * A report page listing, for one product, the stock quantity held in each warehouse and stock
 * location. InitPage builds five header labels and a query button, and the grid columns are
 * declared in AppendGridColumns. Before each bind, DoBeforeBind fills the auxiliary-quantity
 * column and sets the labels from cached base info, keyed by the ptypeid and ktypeid in
 * PageParams. It calls ToString on both values, so they are expected to be present by then. The
 * query button writes new values into PageParams and refreshes the grid. Double-clicking a row
 * opens a BomPtype window for that row's product.
 */
using System;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClient.Tc;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Report
{
    public class OneStockLocation : ReportPage<OneStockLocationServiceProxy>
    {
        /// <summary>
        /// Returns a fixed number to the ReportPage base class through this override.
        /// </summary>
        public override int Limit()
        {
            int n = 550;

            return n;
        }

        protected override System.Collections.Generic.IList<Column> AppendGridColumns()
        {
            // Turns tree mode off on the main action so rows are handled as a flat list, and sets
            // the grid configuration id before the columns are returned.
            this.MainAction.isTree = false;
            this.MainForm.Grid.ConfigID = 1508;

            System.Collections.Generic.IList<Column> columns = new System.Collections.Generic.List<Column>();
            columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.SLtypeColumn("slusercode,slfullname", "", "sltypeid", true, true, false, false, false));
            columns.Add(HHColumn.QtyColumn("库存数量", "qty", true, true));
            // The third argument is a constant true for the other quantity columns. Here it
            // follows the unit version: true only when SysData.TraDevVersion equals
            // OnlyMainUnitVersion, false otherwise.
            columns.Add(HHColumn.QtyColumn("副单位数量", "sideqty", (SysData.TraDevVersion == (int)TraDevVersion.OnlyMainUnitVersion) ? true : false, true));
            // unitqty holds text built per row from qty in DoBeforeBind, so filtering and sorting
            // are turned off. The cast assumes HHColumn.TextColumn returns a TextColumn.
            TextColumn unitqty = (TextColumn)HHColumn.TextColumn("辅助数量", "unitqty", true, true);
            unitqty.AllowFilter = false;
            unitqty.AllowSort = false;
            columns.Add(unitqty);

            return columns;
        }
        /// <summary>
        /// Opens a modal input page that asks for a product and a warehouse, then applies the
        /// chosen values to this report.
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {

            CarpaClientScheme.Input.InputBasePageAction action = new CarpaClientScheme.Input.InputBasePageAction();

            action.Form.Ptype.ModeName = "ponenoserver";

            CarpaClientScheme.Input.InputMode mode = new CarpaClientScheme.Input.InputMode();
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.Ptype);
            // The warehouse selector is looked up from its type and mode names before Param is
            // set, because the "usesl" flag is written onto the looked-up mode object.
            action.Form.Ktype.Mode = GraspSelectorManager.FindSelector(action.Form.Ktype.TypeName, action.Form.Ktype.ModeName);
            action.Form.Ktype.Mode.Param["usesl"] = "1";
            mode.Units.Add(CarpaClientScheme.Input.InputUnit.Ktype);

            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject row = action.result;
                // An empty ptypeid and "00000" both count as no product here, and the message asks
                // for the product full name.
                UIUtils.CheckError(row.GetValue<string>("ptypeid") == "" || row.GetValue<string>("ptypeid") == "00000", "必须填入商品全名！");
                row.CopyTo(this.PageParams);
                // The selected row and the page index are captured before the refresh. The same
                // page is then reloaded and the old row is reselected in the completion callback.
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int Index = this.MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(this.PageParams, Index, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
               
           };
            action.ExecuteModal();
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            this.DoDetailClick(sender, e);
        }
        /// <summary>
        /// Does nothing when no row is selected. Otherwise it checks LimitUtils.Limit before
        /// opening the window.
        /// </summary>
        private void DoDetailClick(object sender, EventArgs e)
        {
            IHashObject row = this.MainForm.Grid.SelectedRowData;
            if (row == null || MainForm.Grid.SelectedRowIndex < 0)
            {
                return;
            }

            UIUtils.CheckError(!LimitUtils.Limit(513, OperatorLimit.View, 1));

            BomPtype wnd = new BomPtype();
            // All current parameters are copied first, so the three keys set next override any
            // copied values.
            this.PageParams.CopyTo(wnd.PageParams);

            wnd.PageParams["dtypeid"] = "00000";
            wnd.PageParams["ptypeid"] = row["ptypeid"];
            // The product full name comes from the cached base info, looked up by the selected
            // row's ptypeid.
            wnd.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", row["ptypeid"].ToString(), "pfullname");
            wnd.ExecuteMDI();
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            this.MainForm.Grid.AllowDistributing = true;
        }
        /// <summary>
        /// CheckLimit runs first and may mask the price and total columns. Then unitqty is filled
        /// from qty for the product in PageParams; the -1 and 1 arguments are passed through
        /// unchanged. Last, each header label is looked up by name and filled from cached product
        /// or warehouse data.
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            CheckLimit();

            ReportCommon.AddUnitQtybyPtypeid(sender, this.PageParams["ptypeid"].ToString(), "unitqty", "qty", -1, 1);

            MainForm.FindControl<TextLabel>("PUserCode").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams["ptypeid"].ToString(), "pusercode").ToString();
            MainForm.FindControl<TextLabel>("PFullname").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams["ptypeid"].ToString(), "pfullname").ToString();
            MainForm.FindControl<TextLabel>("KtypeLable").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", this.PageParams["ktypeid"].ToString(), "kfullname").ToString();
            MainForm.FindControl<TextLabel>("Unit").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams["ptypeid"].ToString(), "unit1").ToString();
            MainForm.FindControl<TextLabel>("Standard").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.PageParams["ptypeid"].ToString(), "standard").ToString();
        }

        /// <summary>
        /// Leaves the grid as it is when LimitUtils.Limit returns true. Otherwise it hands the
        /// price and total field names to ReportCommon.ReplaceToMack.
        /// </summary>
        private void CheckLimit()
        {
            if (LimitUtils.Limit(403, OperatorLimit.View, 0))
            {
                return;
            }
            else
            {
                ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "price", "total" });
            }
        }
    
        /// <summary>
        /// The label names set here must match the names DoBeforeBind passes to FindControl. Each
        /// label goes into MainForm.Controls and into a layout row, followed by a spacer 10 wide.
        /// </summary>
        protected override void InitPage()
        {
            Form.Title = "单品货位查询";
            this.MainForm.PageTitle.Text=Form.Title;
            TextLabel ptypeid = new TextLabel();
            ptypeid.Label = "商品编号:";
            ptypeid.Name = "PUserCode";
            ptypeid.Width = 180;
            ptypeid.LabelAlignLength = 4;
            this.MainForm.Controls.Add(ptypeid);
            this.MainForm.SecondLeft.Items.Add(ptypeid);
            this.MainForm.SecondLeft.Items.Add(new HPanel() { Width = 10 });

            TextLabel pfullname = new TextLabel();
            pfullname.Label = "商品全名:";
            pfullname.Name = "PFullname";
            pfullname.Width = 180;
            pfullname.LabelAlignLength = 4;
            this.MainForm.Controls.Add(pfullname);
            this.MainForm.SecondLeft.Items.Add(pfullname);
            this.MainForm.SecondLeft.Items.Add(new HPanel(){Width=10});

            TextLabel ktypename = new TextLabel();
            ktypename.Label = "仓库全名:";
            ktypename.Name = "KtypeLable";
            ktypename.Width = 180;
            ktypename.LabelAlignLength = 4;
            this.MainForm.Controls.Add(ktypename);
            this.MainForm.SecondLeft.Items.Add(ktypename);
            this.MainForm.SecondLeft.Items.Add(new HPanel(){Width=10});

            TextLabel unit = new TextLabel();
            unit.Label = "基本单位:";
            unit.Name = "Unit";
            unit.Width = 180;
            unit.LabelAlignLength = 4;
            this.MainForm.Controls.Add(unit);
            this.MainForm.ThirdLeft.Items.Add(unit);
            this.MainForm.ThirdLeft.Items.Add(new HPanel(){Width=10});

            TextLabel standard = new TextLabel();
            standard.Label = "规    格:";
            standard.Name = "Standard";
            standard.Width = 180;
            standard.LabelAlignLength = 4;
            this.MainForm.Controls.Add(standard);
            this.MainForm.ThirdLeft.Items.Add(standard);
            this.MainForm.ThirdLeft.Items.Add(new HPanel(){Width=10});


            GraspButton btnConditionQuery = new GraspButton();
            btnConditionQuery.Text="查询条件";
            btnConditionQuery.Name = "ConditionQuery";
            btnConditionQuery.Click += new System.EventHandler(this.DoConditionQuery);
            this.MainForm.Controls.Add(btnConditionQuery);
            this.MainForm.BottomLeft.Items.Add(btnConditionQuery);

            // DoBeforeBind is wired to every data bind, so the labels are refreshed whenever the
            // grid rebinds.
            this.MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforeBind);
            this.MainForm.Grid.Loaded += new System.Windows.RoutedEventHandler(this.DoLoaded);
        }
    }
}
