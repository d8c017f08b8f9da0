/*
 * Sets up an employee receivable or payable tree report and keeps its labels in step with the
 * query held in PageParams. Initialize runs the base setup and then Init. Init rebuilds the
 * date-based column captions and header hints, the title (through HandTitle) and the header fields
 * from startdate, enddate, ntype, bhys, etypeid and efullname. doGridPagerRefresh collects new
 * criteria through two chained modal dialogs, merges them into PageParams, reruns Init and reloads
 * the form. The row handlers open detail or line pages for the selected grid row.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Controls;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using SelneFen.Account;
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.Account
{
    public class EmployeeWldzCxListAction : ReportBasePager<EmployeeWldzCxListForm, EmployeeWldzCxListServiceProxy>
    {
        #region frame
        public override void Initialize()
        {
            base.Initialize();
            // Init runs after the base setup because it reads PageParams and writes to the form's
            // grid and header controls.
            Init();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEEWLDZ_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEEWLDZ_QUERY_PRINT;
        }

        private void Init()
        {
            // Each caption embeds the date strings exactly as they are stored in PageParams. Init
            // is called again after a refresh, so the captions follow the new dates.
            Form.grid.Columns["colname1"].Caption = "原币(" + PageParams["startdate"].ToString() + "之前)";
            Form.grid.Columns["ncolname1"].Caption = "本币(" + PageParams["startdate"].ToString() + "之前)";
            Form.grid.Columns["colname2"].Caption = "原币（" + PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString() + ")";
            Form.grid.Columns["ncolname2"].Caption = "本币（" + PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString() + ")";

            // ntype is compared as the string "1". That value selects the receivable caption; any
            // other value, including an empty one, selects the payable caption.
            Form.grid.Columns["colname3"].Caption = PageParams["ntype"].ToString() == "1" ? "应收金额" : "应付金额";

            Form.grid.Columns["colname1"].HeaderHint = PageParams["startdate"].ToString() + "之前的发生额(不包含" + PageParams["startdate"].ToString() + ")";
            Form.grid.Columns["colname2"].HeaderHint = PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString() + "之间的发生额";

            HandTitle();

            // The header controls copy the current query so that the page shows what it was run
            // with.
            Form.etypeid.Value = PageParams["etypeid"].ToString();
            Form.efullname.Value = PageParams["efullname"].ToString();
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
        }

        /// <summary>
        /// 标题调整
        /// </summary>
        private void HandTitle()
        {
            // Worked example: ntype "1" with bhys "1" gives the receivable tree title followed by
            // "(包含预收)". When bhys is missing it defaults to "0", so no suffix is added.
            string title = PageParams["ntype"].ToString() == "1" ? "职员往来应收查询树型表" : "职员往来应付查询树型表";
            string bhys = PageParams.GetValue<string>("bhys", "0");
            if (bhys == "1")
            {
                title += "(包含";
                title += PageParams["ntype"].ToString() == "1" ? "预收)" : "预付)";
            }
            Form.Title = title;
            // The same title is used for the window, the report label and the print name, so
            // printed output matches the screen.
            Form.repLabel.Text = title;
            Form.printGrid.ReportName = title;
        }
        /// <summary>
        /// 显示提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            // sonnum is converted to an int. A row with 3 children is refused with the message,
            // and a row with 0 passes through to the detail page.
            UIUtils.CheckError(Convert.ToInt32(row["sonnum"]) > 0, "请选择具体的结算单位进行对账！"); //没下级，才进行对账查询
            // The traveler is given the field names "btypeid" and "typeid" for the selected row
            // and opens EmployeeWldzCxDetailAction.
            new DetailTwoTraveler("btypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(EmployeeWldzCxDetailAction)));
        }

        public void doShowLine(object sender, EventArgs e)
        {
            // The literal "00000" passed here is the same value that doGridPagerRefresh writes
            // into btypeid.
            new LineTwoTraveler("btype", "btypeid", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(EmployeeWldzCxLineAction)));
        }

        public void doShowHint(object sender, EventArgs e)
        {
            // efullname holds several names joined by ";". Example: "A;B" is shown as two separate
            // lines.
            MessageBox.Show(Form.efullname.Value.ToString().Replace(";", "\n"));
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns ntype into the grid's ConfigID. A non-numeric ntype would
            // throw a FormatException.
            Form.grid.ConfigID = Convert.ToInt32(PageParams["ntype"]);
        }

        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            // This is the first of two modal steps. Both the input dialog and the employee
            // selector receive "notre" = "1".
            var action = ObjectFactory.Create<PageAction>(typeof(EmployeeWldzCxInputAction));
            action.PageParams["notre"] = "1";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                
                var data = action.Form.SaveData();
                // The input data goes into this page's params and also into the selector's params,
                // so the selector starts from the same criteria.
                data.CopyTo(this.PageParams);
                var zycxaction = ObjectFactory.Create<PageAction>(typeof(MultiEmployeeSelectorAction));
                data.CopyTo(zycxaction.PageParams);
                zycxaction.PageParams["notre"] = "1";
                zycxaction.ExecuteModal();
                zycxaction.Form.Ok += (sender2, e2) =>
                {
                    var ho = zycxaction.Form.SaveData();
                    Form.startdate.Text = data["startdate"].ToString();
                    Form.enddate.Text = data["enddate"].ToString();
                    this.PageParams["startdate"] = data["startdate"].ToString();
                    this.PageParams["enddate"] = data["enddate"].ToString();
                    // The round trip leaves ho holding both the selector's saved values and the
                    // selector page's parameters.
                    ho.CopyTo(zycxaction.Form.PageParams);
                    zycxaction.Form.PageParams.CopyTo(ho);
                    // bhys is stored as an int, and becomes 0 when it is absent.
                    ho["bhys"] = ho.GetValue<int>("bhys", 0);
                    ho.CopyTo(this.PageParams);
                    // Init reruns before the reload so that captions, title and header reflect the
                    // merged dates and ntype.
                    this.Init(); 
                    this.PageParams["btypeid"] = "00000";
                    Form.Refresh(Form.Url,this.PageParams);
                };
            };
        }

        internal void doInit(object sender, EventArgs e)
        {
            string msg = "1、当存在经手人为空的期初单据时，【结算单位期初】按照结算单位统计期初余额，与选择的职员无关；\r\n2、当不存在经手人为空的期初单据时，【结算单位期初】按照选择的职员统计对应结算单位的期初余额。\r\n注：如存在经手人为空的期初单据，请到【期初单据查询】补录完善信息！";
            // The condition is literally true, so the note about opening balances is shown every
            // time doInit is invoked.
            UIUtils.CheckAlert(true, msg);
        }
        #endregion

        #region constructor
        public EmployeeWldzCxListAction(EmployeeWldzCxListForm form) : base(form) { }
        public EmployeeWldzCxListAction() { }
        protected override EmployeeWldzCxListForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeWldzCxListForm>("Account/EmployeeWldzCxList.gaml");
        }
        #endregion
    }
}
