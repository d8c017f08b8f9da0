/*
 * Runs the gross profit report and its drill-downs. Query state lives in the page parameters: the
 * handlers write the scope (stypeid, sfullname), the level (leveal), the date range and the
 * hidezero flag there, and Form.Refresh reloads the report with them. A selected row opens a sale
 * list detail. A history selection dialog leads to a history report in a new MDI window, and for
 * printing the grid's last row is supplied as master data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Common;
using CarpaClient.Common;

namespace CarpaClient.Account
{
    /// <summary>
    /// 毛利分析--Iaction
    /// </summary>
    public class Js_GainReportBaseAction : ReportBasePager<Js_GainReportBaseForm, Js_GainReportBaseServiceProxy>
    {
        public Js_GainReportBaseAction(Js_GainReportBaseForm form) : base(form) { }
        public Js_GainReportBaseAction() { }

        public override void Initialize()
        {
            base.Initialize();
            // The sfullname field is shown only when SysData.IfSType is true.
            Form.sfullname.IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_PROFIT_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_PROFIT_SEARCH_PRINT;
        }

        /// <summary>
        /// 明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            string usercode = row["usercode"].ToString();
            // Codes are wrapped in commas on both sides so only whole codes match. "032" becomes
            // ",032," and is refused, while "0321" becomes ",0321,", which is not in the list. An
            // empty code is refused as well.
            string codeNot = ",03,032,5102,04,042,043,0445,";
            if (codeNot.Contains(string.Format(",{0},", usercode)) || usercode == "")
            {
                MessageBox.Show(row["fullname"] + "科目不能查看明细！");
                return;
            }

            // These query parameters are placed on the grid's pager before the grid is passed to
            // DetailTwoTraveler, which opens Js_SaleListReportBASEAction matched on
            // atypeid/typeid.
            Form.grid.Pager.QueryParams["configid"] = 1;
            Form.grid.Pager.QueryParams["limit"] = "PROFIT_SEARCH";

            new DetailTwoTraveler("atypeid", "typeid").ShowDetail(Form.grid,
                ObjectFactory.Create<PageAction>(typeof(Js_SaleListReportBASEAction)));
        }

        public void doShowHistory(object sender, EventArgs e)
        {

            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.AtypeHistorySelectAction));
            // The current scope is passed in, and Form_Ok handles the history dialog's Ok.
            action.PageParams["stypeid"] = PageParams["stypeid"];
            action.PageParams["sfullname"] = PageParams["sfullname"];
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(Form_Ok);
        }

        void Form_Ok(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The sender is the history dialog's form, whose page parameters carry the chosen
            // period, year, scope and date range. These six values become the whole parameter set
            // of the new history report.
            Form form1 = (Form)sender;
            IHashObject data = new HashObject();
            data["period"] = form1.PageParams["period"];
            data["year"] = form1.PageParams["year"];
            data["stypeid"] = form1.PageParams["stypeid"];
            data["sfullname"] = form1.PageParams["sfullname"];
            data["startdate"] = form1.PageParams["startdate"];
            data["enddate"] = form1.PageParams["enddate"];

            PageAction js_GainReportHistory = (PageAction)ObjectFactory.Create<PageAction>(typeof(Js_GainReportHistoryBaseAction));
            js_GainReportHistory.PageParams = data;
            js_GainReportHistory.ExecuteMDI();
        }

        /// <summary>
        /// 手动调整设置要打印的Master数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            System.Collections.IList ds = Form.grid.DataSource;
            if (ds != null && ds.Count > 0)
            {
                // The last row serves as the print master data, e.g. index 11 of 12 rows; with a
                // null or empty data source, e.Data is left untouched.
                IHashObject lastdata = (IHashObject)ds[ds.Count - 1];
                e.Data = lastdata;
            }
        }

        public void doShowStypeSelect(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction));
            action.PageParams["input"] = Form.Title.ToString();
            // With IfSType on, the dialog returns scope and level and all three are stored.
            // Otherwise it opens with pro set to "v3" and only the level is taken over. In both
            // branches the Ok handler is attached before ExecuteModal, and Refresh reloads the
            // report with the new parameters.
            if (SysData.IfSType)
            {
                action.Form.Ok += delegate(object obj, System.ComponentModel.CancelEventArgs cancel)
               {

                   IHashObject data1 = action.Form.SaveData();
                   PageParams["stypeid"] = data1.GetValue<string>("stypeid");
                   PageParams["sfullname"] = data1.GetValue<string>("sfullname");
                   PageParams["leveal"] = data1.GetValue<string>("leveal");
                   Form.Refresh();
               };
                action.ExecuteModal();
            }
            else
            {
                action.PageParams["pro"] = "v3";
                action.Form.Ok += delegate(object obj, System.ComponentModel.CancelEventArgs cancel)
                {

                    IHashObject data1 = action.Form.SaveData();
                    PageParams["leveal"] = data1.GetValue<string>("leveal");
                    Form.Refresh();
                };
                action.ExecuteModal();
            }
        }

        public void SearchDateClick(object sender, EventArgs e)
        {
            // The chosen dates are stored as strings for the query and also shown as "start至end"
            // in txtDate.
            CommonHelper.GetDateRangeAssets(false, (startdate, enddate) =>
            {
                string start = DateToStr.doDateToStr(startdate, "");
                string end = DateToStr.doDateToStr(enddate, "");

                PageParams["startdate"] = start;
                PageParams["enddate"] = end;

                Form.Refresh();
                Form.txtDate.Text = start + "至" + end;
            });
        }

        protected override Js_GainReportBaseForm CreateForm()
        {
            return GamlReader.LoadForm<Js_GainReportBaseForm>("Account/Js_GainReportBase.gaml");
        }

        internal void ToggleZeroClick(object sender, EventArgs e)
        {
            // hidezero flips between 0 and 1 on each click, and any value other than 1 becomes 1.
            // The button text names what the next click will do, so while zero items are hidden it
            // offers to show them.
            int hideZero = PageParams.GetValue<int>("hidezero");
            if (hideZero == 1)
            {
                this.Form.btnToggleZero.Text = "隐藏为0的项目";
                PageParams["hidezero"] = 0;
            }
            else
            {
                this.Form.btnToggleZero.Text = "显示为0的项目";
                PageParams["hidezero"] = 1;
            }
            Form.Refresh();
        }
    }
}
