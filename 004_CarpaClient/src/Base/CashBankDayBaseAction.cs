/*
 * Drives a cash and bank daily report page: it loads the form layout, applies export and print
 * permissions, and handles the page's toolbar actions. Two page parameters shared with the
 * server-side pager steer what comes back: "format", set in doFormat, and the zero-row flag, kept
 * in ToggleZero and sent on refresh. Product names V3 and V1 drop the stypeid column and its sort
 * option. The "format" value set by doFormat also decides which sort fields doSort offers and
 * whether the zero toggle button is shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;


using CarpaClient.Utils;

using CarpaServer.Base.Proxy;





namespace CarpaClient.Base
{
    public class CashBankDayBaseAction : ReportBasePager<CashBankDayBaseForm,CashBankDayBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Resetting ToggleZero to 0 here means the label check below starts from the first
            // branch on every initialization.
            Form.ToggleZero.Value = 0;
            Form.grid.RefreshExpressionColumns();
            // V3 and V1 builds hide stypeid, matching doSort, which leaves the branch sort option
            // out for the same products.
            if (AppUtilsClient.produceName.Equals("V3") || AppUtilsClient.produceName.Equals("V1"))
            {
                Form.grid.Columns["stypeid"].IsVisible = false;
            }
            var result = Form.ToggleZero.Value;
            // The label names the action the next click performs: while the value is 0, rows are
            // still shown and the button offers to hide them.
            if (result.ToString() == "0")
            {
                Form.btnToggleZero.Text = "不显示实收、实付为零";
            }
            else
            {
                Form.btnToggleZero.Text = "显示实收、实付为零";
            }
        
       
        }
        /// <summary>
        /// Export and print availability come straight from the account cash-bank daily report
        /// permission flags.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_ACCOUNT_CASHBANK_DAIRY_REPORT_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_ACCOUNT_CASHBANK_DAIRY_REPORT_PRINT;
        }
        public void doFormat(object sender, EventArgs e)
        {
            // Format switching is refused while the grid is grouped or merged; the user gets a
            // message and nothing else changes.
            if (Form.grid.XWGridState != XWGridState.Normal)
            {
                Galbenia.Windows.Common.MessageBox.Show("当前为分组、合并状态下，禁止格式切换");
                return;
            }
            // A null input becomes an empty string, which is not "0", so it leads to format 0 with
            // the toggle button visible.
            string value = Form.FormatHInput.Value == null ? string.Empty : Form.FormatHInput.Value.ToString();
            IHashObject cond = new HashObject();            
            
            // These four id columns are made visible only for the duration of Refresh and are
            // hidden again right after it, on every product.
            Form.grid.Columns["btypeid"].IsVisible = true;
            Form.grid.Columns["etypeid"].IsVisible = true;
            Form.grid.Columns["atypeid"].IsVisible = true;
            Form.grid.Columns["stypeid"].IsVisible = true;

            // The stored format is the inverse of the input: input "0" gives format 1 and hides
            // the zero toggle, and any other input gives format 0.
            Form.PageParams["format"]=value=="0"?1:0;
            Form.btnToggleZero.IsVisible = value == "0" ? false : true;

            // The current zero-toggle state is carried along so the refreshed page keeps the same
            // row filter.
            Form.PageParams["showZero"] = Form.ToggleZero.Value;

            Form.Refresh();

            Form.grid.Columns["btypeid"].IsVisible = false;
            Form.grid.Columns["etypeid"].IsVisible = false;
            Form.grid.Columns["atypeid"].IsVisible = false;
            Form.grid.Columns["stypeid"].IsVisible = false;
        }
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        /// <summary>
        /// Flips ToggleZero between 0 and 1 and refreshes the pager with "hidezero" set to the new
        /// value; for example, from 0 it sends hidezero=1, stores 1 and relabels the button to
        /// offer showing the rows again.
        /// </summary>
        internal void ToggleReport(object sender, System.EventArgs e)
        {
            var result = Form.ToggleZero.Value;

            IHashObject in1 = new HashObject();
            

            if (result.ToString() == "0")
            {
                in1["hidezero"] = 1;
                Form.ToggleZero.Value = 1;
                Form.btnToggleZero.Text = "显示实收、实付为零";
                Form.grid.Pager.Refresh(in1);
            }
            else
            {
                in1["hidezero"] = 0;
                Form.ToggleZero.Value = 0;
                Form.btnToggleZero.Text = "不显示实收、实付为零";
                Form.grid.Pager.Refresh(in1);
            }
        }
        public void doInput(object sender, EventArgs e)
        {
            // The query page is created through the object factory and run modally, so this
            // handler waits until that dialog closes.
            PageAction run = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CashBankDayQueryAction), new object[0]);
            run.ExecuteModal();
        }
        public void doSort(object sender, EventArgs e)
        {
            string names;
            string fieldNames;
            string lastFieldNames;
            string defaultIndexes;
            string title;
            string selected;
            // Each branch passes parallel comma-separated lists of equal length, where position i
            // in names pairs with position i in fieldNames, lastFieldNames and defaultIndexes;
            // format "0" adds the four received and payable sort fields.
            if (AppUtilsClient.produceName.Equals("V3") || AppUtilsClient.produceName.Equals("V1"))
            {
                if (PageParams.GetValue<string>("format") == "0")
                {
                    names = "按日期排序,按单据编号排序,按结算单位排序,按单据金额排序,按实收排序,按应收排序,按实付排序,按应付排序";
                    fieldNames = "abilldate,abillcode,abtypeid,atotalmoney,atotalinmoney_ar,atotalmoney_ar,atotalinmoney_ap,atotalmoney_ap";
                    lastFieldNames = "dbilldate,dbillcode,dbtypeid,dtotalmoney,dtotalinmoney_ar,dtotalmoney_ar,dtotalinmoney_ap,dtotalmoney_ap";
                    defaultIndexes = "0,1,2,3,4,5,6,7";
                    title = "选中即按升序排列（缺省）";
                    selected = "1";
                    new SortMoreNoRedReturnOneFieldTraveler(names, fieldNames, lastFieldNames, defaultIndexes, title, selected, "orderby").Sort(Form.grid);
                }
                else
                {
                    names = "按日期排序,按单据编号排序,按结算单位排序,按单据金额排序";
                    fieldNames = "abilldate,abillcode,abtypeid,atotalmoney";
                    lastFieldNames = "dbilldate,dbillcode,dbtypeid,dtotalmoney";
                    defaultIndexes = "0,1,2,3";
                    title = "选中即按升序排列（缺省）";
                    selected = "1";
                    new SortMoreNoRedReturnOneFieldTraveler(names, fieldNames, lastFieldNames, defaultIndexes, title, selected, "orderby").Sort(Form.grid);
                }
            }
            else
            {
                // Other products add the stypeid entry at position 2, giving nine or five entries
                // instead of eight or four.
                if (PageParams.GetValue<string>("format") == "0")
                {
                    names = "按日期排序,按单据编号排序,按分支机构排序,按结算单位排序,按单据金额排序,按实收排序,按应收排序,按实付排序,按应付排序";
                    fieldNames = "abilldate,abillcode,astypeid,abtypeid,atotalmoney,atotalinmoney_ar,atotalmoney_ar,atotalinmoney_ap,atotalmoney_ap";
                    lastFieldNames = "dbilldate,dbillcode,dstypeid,dbtypeid,dtotalmoney,dtotalinmoney_ar,dtotalmoney_ar,dtotalinmoney_ap,dtotalmoney_ap";
                    defaultIndexes = "0,1,2,3,4,5,6,7,8";
                    title = "选中即按升序排列（缺省）";
                    selected = "1";
                    new SortMoreNoRedReturnOneFieldTraveler(names, fieldNames, lastFieldNames, defaultIndexes, title, selected, "orderby").Sort(Form.grid);
                }
                else
                {
                    names = "按日期排序,按单据编号排序,按分支机构排序,按结算单位排序,按单据金额排序";
                    fieldNames = "abilldate,abillcode,astypeid,abtypeid,atotalmoney";
                    lastFieldNames = "dbilldate,dbillcode,dstypeid,dbtypeid,dtotalmoney";
                    defaultIndexes = "0,1,2,3,4";
                    title = "选中即按升序排列（缺省）";
                    selected = "1";
                    new SortMoreNoRedReturnOneFieldTraveler(names, fieldNames, lastFieldNames, defaultIndexes, title, selected, "orderby").Sort(Form.grid);
                }
            }
        }
        public CashBankDayBaseAction(CashBankDayBaseForm form) : base(form) { }

        
        public CashBankDayBaseAction() { }
        /// <summary>
        /// The form layout is read from the GAML resource at Base/CashBankDayBase.gaml.
        /// </summary>
        protected override CashBankDayBaseForm CreateForm()
        {
            return GamlReader.LoadForm<CashBankDayBaseForm>("Base/CashBankDayBase.gaml");
        }
    }
}
