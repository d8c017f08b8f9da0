/*
 * Shows a price-adjustment detail report whose columns depend on the page's mode parameter and on
 * the price kinds fetched from the server. Initialize picks the grid config and the print grid.
 * AppendGridColumns builds the fixed columns and calls SetPriceField, which adds one column per
 * price kind and records its field name in custPriceCols. InitPage hooks DoBeforeDataBind, which
 * tags each row and derives statename before CheckLimit passes cost fields to
 * ReportCommon.ReplaceToMack for users without the cost right. col_GetDisplayText rewrites prices
 * of 0 and -1 in those price columns, and mode "2" (IsKtype) adds a warehouse column and changes
 * the help topic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
namespace CarpaClient.Report
{
    public class PriceAuditHisTory : CarpaClientScheme.Report.ReportPage<PriceAuditHisToryServiceProxy>
    {

        /// <summary>
        /// Holds the field names of the price columns that SetPriceField built. col_GetDisplayText
        /// uses this list to ignore every other column.
        /// </summary>
        private List<string> custPriceCols = new List<string>();

        private int vchtype
        {
            get
            {
                return base.PageParams.GetValue<int>("vchtype");
            }
        }


        /// <summary>
        /// The raw mode parameter is compared as a string, so only "2" counts. AppendGridColumns
        /// reads the same parameter as an int.
        /// </summary>
        public bool IsKtype
        {
            get {
                return base.PageParams.GetValue<string>("mode")=="2";
            }
        }


        public override void Initialize()
        {
            base.Initialize();
            base.MainForm.PrintReport.Grid = "Grid2";
            base.MainAction.isTree = false;

            // Mode 1 uses grid config 1166, and every other mode, including 2, uses 1167.
            int mode = base.PageParams.GetValue<int>("mode");

            if (mode == 1)
            {
                MainForm.Grid.ConfigID = 1166;
            }
            else
            {
                MainForm.Grid.ConfigID = 1167; 
            }
        }

        public override int Limit()
        {
            return 792;
        }


        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Read;
        }


        protected override System.Collections.Generic.IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            IList<Column> columns = new List<Column>();
            // In mode 2 the warehouse column is added first, so it comes before the product
            // column.
            if (base.PageParams.GetValue<int>("mode") == 2)
            {
                columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true));
            }


            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));
            columns.Add(HHColumn.TextColumn("计量单位", "unit1", true, true)); 



            // In this drop-down, state 0 shows 否 and state 1 shows 是.
            DropDownColumn dcstate = new DropDownColumn();//下拉类型列
            dcstate.Caption = "是否作废";
            dcstate.DataField = "state";
            dcstate.Items.Add(new Galbenia.Windows.Controls.ListItem() { Text = "否", Value = 0 });
            dcstate.Items.Add(new Galbenia.Windows.Controls.ListItem() { Text = "是", Value = 1 });
            columns.Add(dcstate);

            columns.Add(HHColumn.DateTimeColumn("调整日期", "updatedt", true, true));
          
            // The price columns sit between the date column and the hidden columns, in the order
            // the server returns the price kinds.
            SetPriceField(columns);

            
            // These columns are built but not shown, so each row still carries vchcode, mode and
            // unitid.
            columns.Add(HHColumn.TextColumnVis("vchcode", false, true));
            columns.Add(HHColumn.TextColumnVis("mode", false, true));
            columns.Add(HHColumn.TextColumnVis("unitid", false, true));
           

            return columns;
        }


      

        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // sender is cast to XWGrid for its name and to DataGrid for its rows. Every row gets
            // the grid's name under databind_gridname, and statename is 是 for state 1 and 否 for
            // any other state.
            string gridName = ((XWGrid)sender).Name;
            var dt = (((DataGrid)sender)).DataSource;
            foreach (IHashObject item in dt)
            {
                item["databind_gridname"] = gridName; 
                int state= item.GetValue<int>("state");
                item["statename"] = state == 1 ? "是" : "否";
               
            }
            // The limit check runs once per bind, after all the rows have been tagged.
            CheckLimit();
        }


        private void CheckLimit()
        {
                //替换掉核算价和毛利
                if (LimitUtils.Limit(403, OperatorLimit.ReadCost, 0))
                {
                    return;
                }
                // This is reached only when LimitUtils.Limit(403, ReadCost, 0) returns false.
                // total, costprice and mll then go to ReplaceToMack, and recprice does too unless
                // IsKtype is true.
                ReportCommon.ReplaceToMack(base.MainForm.Grid, new string[] { "total", "costprice", "mll" });

                if (!IsKtype)
                {
                    ReportCommon.ReplaceToMack(base.MainForm.Grid, new string[] { "recprice" });//零售价
                }
        }


        

        /// <summary>设置物价显示字段</summary>
        /// <param name="columns"></param>
        public void SetPriceField(IList<Column> columns)
        {
            // SelectSaveTmptab, given IsKtype, returns one row per price kind. Each row's
            // prdisname becomes the column caption, and its prtypeid, passed through
            // CovertPRTypeID, becomes the data field.
            IList tbar = base.Service.SelectSaveTmptab(IsKtype);
            foreach (IHashObject item in tbar)
            {
                   XWNumberColumn col = (HHColumn.PriceColumn(item.GetValue<string>("prdisname"), CovertPRTypeID(item.GetValue<string>("prtypeid")), true, true)) as XWNumberColumn;
                   // Every price column gets this display-text hook before it is added, so each
                   // one renders 0 and -1 the same way.
                   col.GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(col_GetDisplayText);
                   columns.Add(col);

                   // The same converted field name is kept so col_GetDisplayText can recognise
                   // these columns.
                   custPriceCols.Add(CovertPRTypeID(item.GetValue<string>("prtypeid")));
            }
        }


        private void col_GetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject dataItem = e.RowData as IHashObject;
            if (dataItem == null)
            {
                return;
            }


            Column col = e.Column;
            // Only rows that have data and columns listed in custPriceCols are handled. The loop
            // then acts only on the key equal to this column's field.
            if (!custPriceCols.Contains(e.Column.DataField)) {
                return;
            }
            foreach (string colKey in custPriceCols)
            {
                if (dataItem.ContainsKey(colKey))
                {
                    // A price of 0 shows "0" and -1 shows "/", while other values keep the grid's
                    // own text. For example, recprice -1 shows "/" and 8.5 is left unchanged.
                    if (e.Column.DataField ==colKey && dataItem.GetValue<decimal>(colKey, 0) == 0)
                    {
                       
                        e.Text = "0";
                        continue;
                    }
                    if (e.Column.DataField == colKey && dataItem.GetValue<decimal>(colKey, 0) == -1)//同现有物价调整逻辑  -1为不调整
                    {

                        e.Text = "/";
                        continue;
                    }
                }
            }
        }




        /// <summary>
        /// Maps a price-kind code to its row field, so "0002" gives preprice1 and "0102" gives
        /// recprice. An unlisted code gets an f prefix through char-plus-string concatenation, so
        /// "0105" becomes "f0105".
        /// </summary>
        public string CovertPRTypeID(string fieldValue)
        {
            string result = "";
            switch (fieldValue)
            {
                case "0001":
                    result = "preprice4";
                    break;
                case "0002":
                    result = "preprice1";
                    break;
                case "0003":
                    result = "preprice2";
                    break;
                case "0004":
                    result = "preprice3";
                    break;
                case "0102":
                    result = "recprice";
                    break;
                case "0013":
                    result = "rationprice";
                    break;
                case "0103":
                    result = "minprice";
                    break;
                default:
                    result = 'f' + fieldValue;
                    break;
            }
            return result;
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            DropDownEdit ddlFilter = MainForm.FindControl<DropDownEdit>("Filter");
            // The first entry of the Filter drop-down is renamed, and the grid allows distributing
            // once the page has loaded.
            ddlFilter.Items[0].Text = "全部显示";
            MainForm.Grid.AllowDistributing = true;
        }


        protected override void InitPage()
        {
            base.MainForm.PageTitle.Text = "物价调整明细";
            base.MainForm.PrintReport.ReportName = "物价调整明细";

            base.MainForm.BaseInfoTreeView.IsVisible = false;
            base.MainForm.BaseInfoTreeSpacer.IsVisible = false;
            base.MainForm.Help.IsVisible = false;
         
            MainForm.Grid.ShowFooter = false;



            // This hook makes row tagging and the cost check run every time data is bound to the
            // grid.
            MainForm.Grid.BeforeDataBind += DoBeforeDataBind;

           
        }

        public override string HelpFileName()
        {
            // Mode 2 opens the warehouse help topic, and any other mode opens the general price
            // topic.
            if (IsKtype)
            {
                return "仓库物件管理"; 
            }
            return "物价管理";
        }
    }
}
