/*
 * Builds and drives a sales report grid that, by default, shows sales figures for the first
 * product category level. The columns are base-info columns (customer, handler, product
 * categories, product, color, size, assist fields) and numeric columns for sales, returns, actual
 * sales, cost, profit and shares. Initialize marks a set of base-info fields as hidden in the
 * visibility register before base setup, then hooks two grid events. On load, ptypeid1 is the only
 * base-info column kept in the visible list. Before each bind, AutoMerge is recomputed from the
 * row count. QueryItemExtHandler seeds the query panel with a default price, category, list field
 * and detail fields, and ticks each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.SysUtils;
using CarpaClient.Controls;
using Control = System.Windows.Controls.Control;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report
{
    /// <summary>
    /// Report action on top of ReportTemplateAction; it uses the inherited Grid property,
    /// RptGridColInitVisibleStateRegister and ChangeRptGridColumnVisibleState from the base class.
    /// </summary>
    public class SendGoodsTypeSaleAction : ReportTemplateAction
    {
        public override void Initialize()
        {
            // Each base-info DataField defined below except ptypeid1 is registered as initially
            // hidden; ptypeid1 has no entry here and is the one base-info column Grid_Loaded keeps
            // visible.
            RptGridColInitVisibleStateRegister.Add("btypeid", false);
            RptGridColInitVisibleStateRegister.Add("branchid", false);
            RptGridColInitVisibleStateRegister.Add("etypeid", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid2", false);
            RptGridColInitVisibleStateRegister.Add("ptypeid3", false);
            RptGridColInitVisibleStateRegister.Add("assist1", false);
            RptGridColInitVisibleStateRegister.Add("assist2", false);
            RptGridColInitVisibleStateRegister.Add("assist3", false);
            RptGridColInitVisibleStateRegister.Add("assist4", false);
            RptGridColInitVisibleStateRegister.Add("assist5", false);
            RptGridColInitVisibleStateRegister.Add("assist6", false);
            RptGridColInitVisibleStateRegister.Add("assist7", false);
            RptGridColInitVisibleStateRegister.Add("assist8", false);
            RptGridColInitVisibleStateRegister.Add("colorid", false);
            RptGridColInitVisibleStateRegister.Add("sizeid", false);
            // The two handlers are attached only after base.Initialize has run, through the Grid
            // property.
            base.Initialize();
            Grid.BeforeDataBind += new EventHandler(Grid_BeforeDataBind);
            Grid.Loaded += new System.Windows.RoutedEventHandler(Grid_Loaded);
        }

        private void Grid_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Names are wrapped in commas so only whole names match: ptypeid1 gives ",ptypeid1,",
            // which is found, while ptypeid gives ",ptypeid,", which is not a substring and is
            // skipped. More names go in as ",a,b,".
            string columns = ",ptypeid1,";

            // The sender is used as a DrpGrid; its visible-column list is emptied first, so only
            // the columns matched below end up in it.
            var grid = sender as DrpGrid;

            grid.ClearVisibleColumns();

            foreach (Column col in grid.Columns)
            {
                // Only XWBaseInfoColumn instances are checked, and DataField is lowered first, so
                // a DataField of PTypeId1 still matches; numeric and group columns are left as
                // they are.
                if (col is XWBaseInfoColumn && columns.IndexOf(string.Format(",{0},", col.DataField.ToLower())) != -1)
                    grid.AddVisibleColumn(col.DataField);
            }
        }

        /// <summary>
        /// Runs before each bind and recomputes merging from the current data source, which is cast
        /// to ICollection to get its row count.
        /// </summary>
        private void Grid_BeforeDataBind(object sender, EventArgs e)
        {
            int count = ((ICollection)Grid.DataSource).Count;

            foreach (Column column in Grid.Columns)
            {
                // AutoMerge is true only for a visible column whose ColumnName contains "$" when
                // there is at least one row; with 0 rows every column gets false. Every column is
                // reassigned each time, so a true from an earlier bind is cleared.
                if (column.IsVisible && column.ColumnName.Contains("$") && count != 0)
                    column.AutoMerge = true;
                else
                    column.AutoMerge = false;
            }
            // DefaultRowCount ends up equal to the row count: 0 for an empty source, 25 for 25
            // rows.
            Grid.DefaultRowCount = count == 0 ? 0 : count;
        }
        
        /// <summary>
        /// Builds the column definitions and hands them, with the grid, to
        /// FzDrpGridUtils.AppendColumnByUser. Base-info entries carry a TypeName and a
        /// DisplayFields pair of code and full-name fields; the rest are numeric report columns.
        /// </summary>
        protected override void InitRptGridColumns(XWGrid grid)
        {
            // The xshj, thhj and sjxs entries are plain Column headers, each with a quantity and
            // an amount NumberColumn child, such as qtyxshj and totalxshj under xshj. Every
            // numeric entry, amounts and shares included, uses the Pub_Qty scale and the quantity
            // rounding mode. The ptypeid, colorid, sizeid and assist entries have no
            // DisplayCaptions.
            List<DalreMex.Base.TorvoDexColumnBase> list = new List<DalreMex.Base.TorvoDexColumnBase>(){
                //basic columns
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="btype", DataField="btypeid", DisplayCaptions ="客户编号,客户名称", DisplayFields="busercode,bfullname", ColumnName ="btype", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="etype", DataField="etypeid", DisplayCaptions ="经手人编号,经手人名称", DisplayFields="eusercode,efullname", ColumnName ="etype", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="ptype", DataField="ptypeid1", DisplayCaptions ="商品类别1编号,商品类别1名称", DisplayFields="pusercode,pfullname", ColumnName ="ptypeid1", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="ptype", DataField="ptypeid2", DisplayCaptions ="商品类别2编号,商品类别2名称", DisplayFields="pusercode,pfullname", ColumnName ="ptypeid2", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="ptype", DataField="ptypeid3", DisplayCaptions ="商品类别3编号,商品类别3名称", DisplayFields="pusercode,pfullname", ColumnName ="ptypeid3", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="ptype", DataField="ptypeid", DisplayFields="pusercode,pfullname", ColumnName ="ptype", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="pctype", DataField="colorid", DisplayFields="pcusercode,pcfullname", ColumnName ="colorid", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="pstype", DataField="sizeid", DisplayFields="psusercode,psfullname", ColumnName ="sizeid", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},

                new DalreMex.Base.TorvoDexColumnBase(){TypeName="ptype", DataField="assist1", DisplayFields="assist1", ColumnName ="assist1", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="ptype", DataField="assist2", DisplayFields="assist2", ColumnName ="assist2", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="ptype", DataField="assist3", DisplayFields="assist3", ColumnName ="assist3", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="ptype", DataField="assist4", DisplayFields="assist4", ColumnName ="assist4", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="ptype", DataField="assist5", DisplayFields="assist5", ColumnName ="assist5", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="ptype", DataField="assist6", DisplayFields="assist6", ColumnName ="assist6", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="ptype", DataField="assist7", DisplayFields="assist7", ColumnName ="assist7", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){TypeName="ptype", DataField="assist8", DisplayFields="assist8", ColumnName ="assist8", IsVisible=true, ColumnType= typeof(XWBaseInfoColumn).ToString()},

                //report columns
                new DalreMex.Base.TorvoDexColumnBase(){Caption= "销售合计",ColumnName ="xshj", ColumnType = typeof(Column).ToString(), IsVisible = true,
                    Children = new List<DalreMex.Base.TorvoDexColumnBase>(){
                        new DalreMex.Base.TorvoDexColumnBase{Caption = "数量", DataField="qtyxshj",DecimalScale=AppUtils.Pub_Qty,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible =true,ColumnType = typeof(NumberColumn).ToString()},
                        new DalreMex.Base.TorvoDexColumnBase{Caption = "金额", DataField="totalxshj",DecimalScale=AppUtils.Pub_Qty,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible =true,ColumnType = typeof(NumberColumn).ToString()},

                }},
                new DalreMex.Base.TorvoDexColumnBase(){Caption= "退货合计",ColumnName ="thhj", ColumnType = typeof(Column).ToString(), IsVisible = true,
                    Children = new List<DalreMex.Base.TorvoDexColumnBase>(){
                        new DalreMex.Base.TorvoDexColumnBase{Caption = "数量", DataField="qtythhj",DecimalScale=AppUtils.Pub_Qty,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible =true,ColumnType = typeof(NumberColumn).ToString()},
                        new DalreMex.Base.TorvoDexColumnBase{Caption = "金额", DataField="totalthhj",DecimalScale=AppUtils.Pub_Qty,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible =true,ColumnType = typeof(NumberColumn).ToString()}}},
                new DalreMex.Base.TorvoDexColumnBase(){Caption= "实际销售",ColumnName ="sjxs", ColumnType = typeof(Column).ToString(), IsVisible = true,
                    Children = new List<DalreMex.Base.TorvoDexColumnBase>(){
                        new DalreMex.Base.TorvoDexColumnBase{Caption = "数量", DataField="qtysjxs",DecimalScale=AppUtils.Pub_Qty,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible =true,ColumnType = typeof(NumberColumn).ToString()},
                        new DalreMex.Base.TorvoDexColumnBase{Caption = "金额", DataField="totalsjxs",DecimalScale=AppUtils.Pub_Qty,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible =true,ColumnType = typeof(NumberColumn).ToString()}}},
                new DalreMex.Base.TorvoDexColumnBase(){Caption= "成本金额",DataField="cbje",DecimalScale=AppUtils.Pub_Qty,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){Caption= "毛利金额",DataField="mlje",DecimalScale=AppUtils.Pub_Qty,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound, IsVisible = true, ColumnType = typeof(NumberColumn).ToString()},

                new DalreMex.Base.TorvoDexColumnBase(){Caption= "销售数量比重",DataField="xsslbz", DecimalScale=AppUtils.Pub_Qty,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType = typeof(NumberColumn).ToString()},
                new DalreMex.Base.TorvoDexColumnBase(){Caption= "毛利比重",DataField="mlbz", DecimalScale=AppUtils.Pub_Qty,RoundMode=DalreMex.AppUtils.DataDigits.Digits_QtyRound,IsVisible = true,ColumnType = typeof(NumberColumn).ToString()},
            };
            
            CarpaClient.SysUtils.FzDrpGridUtils.AppendColumnByUser(grid, list);
        }

        /// <summary>
        /// Shows a column according to its kind. A base-info column is marked visible in the report
        /// register and appended to the DrpGrid visible-column list. Any other column is shown on
        /// itself and through SetCommonColumnVisible. Both branches cast the grid to DrpGrid.
        /// </summary>
        void ColumnDisplay(XWGrid grid, Column column)
        {
            if (column is XWBaseInfoColumn)
            {
                ChangeRptGridColumnVisibleState(column.DataField, true);
                (grid as DrpGrid).AddVisibleColumn(column.DataField);
            }
            else
            {
                // A numeric column is set to display empty cells for zero values when it is shown;
                // ColumnHide does not reset this.
                if (column is NumberColumn)
                    (column as NumberColumn).DisplayEmptyForZero = true;

                column.IsVisible = true;
                (grid as DrpGrid).SetCommonColumnVisible(column.DataField, true);
            }
        }

        /// <summary>
        /// Counterpart of ColumnDisplay: a base-info column is only marked hidden in the register
        /// and is not removed from the DrpGrid visible-column list; other columns are hidden on the
        /// column and through SetCommonColumnVisible.
        /// </summary>
        void ColumnHide(XWGrid grid, Column column)
        {
            if (column is XWBaseInfoColumn)
                ChangeRptGridColumnVisibleState(column.DataField, false);
            else
            {
                column.IsVisible = false;
                (grid as DrpGrid).SetCommonColumnVisible(column.DataField, false);
            }
        }

        /// <summary>
        /// Sets default values on the query panel: each control is looked up by key and cast, and
        /// the checkbox with the same key is ticked. The keys salepriceid, ptypecategory,
        /// dlistfield and ddistdetailfield must be present in both dictionaries, or the indexer
        /// throws KeyNotFoundException.
        /// </summary>
        protected override void QueryItemExtHandler(Dictionary<string, Control> queryControlDict, Dictionary<string, CheckBox> queryCheckBoxDict)
        {
            var salepriceid = queryControlDict["salepriceid"] as DropDownEdit;
            // The price list comes from the service and must hold at least one entry, because the
            // default value is read from item 0. Each entry supplies "text" for display and
            // "value" for the selection.
            var salepriceidDataSource = Service.GetPrice_RSB();
            salepriceid.DataSource = salepriceidDataSource;
            salepriceid.DataTextField = "text";
            salepriceid.DataValueField = "value";
            salepriceid.Value = ((HashObject)salepriceidDataSource[0]).GetValue<string>("value");
            queryCheckBoxDict["salepriceid"].IsChecked = true;

            var ptypecategory = queryControlDict["ptypecategory"] as CheckBoxList;
            // The category control starts with the single value "1" selected.
            ptypecategory.Value = new object[] { "1" };
            queryCheckBoxDict["ptypecategory"].IsChecked = true;

            var dlistfield = queryControlDict["dlistfield"] as DataGrid;
            // The rows of the list-field grid are read through SaveData, and only the row whose
            // value is exactly ptypecategory gets checked set to true.
            var dlistfieldDataSource = dlistfield.SaveData();
            foreach (IHashObject item in dlistfieldDataSource)
            {
                // Brackets make the match exact: ptypecategory gives "[ptypecategory]", which is
                // found, while ptype gives "[ptype]", which is not a substring. Rows that don't
                // match keep their checked value, since nothing is set to false.
                if (!("[ptypecategory]".IndexOf("[" + item.GetValue<string>("value") + "]") == -1))
                    item["checked"] = true;
            }
            queryCheckBoxDict["dlistfield"].IsChecked = true;

            var ddistdetailfield = queryControlDict["ddistdetailfield"] as CheckBoxList;
            // The ten detail field names are split and copied into an object array, the same form
            // used for the ptypecategory Value above.
            string fields = "allqty,alltotal,qtyxshj,totalxshj,qtythhj,totalthhj,cbje,mlje,xsslbz,mlbz";
            string[] fieldArray = fields.Split(',');
            object[] fieldValue = new object[fieldArray.Length];
            for (int i = 0; i < fieldArray.Length; i++)
            {
                fieldValue[i] = fieldArray[i];
            }
            ddistdetailfield.Value = fieldValue;
            queryCheckBoxDict["ddistdetailfield"].IsChecked = true;
        }

        /// <summary>
        /// This override has an empty body and does not call the base implementation, so nothing is
        /// done to the grid or the query parameters before a refresh.
        /// </summary>
        protected override void SetRptGridBeforeRefresh(XWGrid grid, HashObject queryParams)
        {
            
        }
    }
}
