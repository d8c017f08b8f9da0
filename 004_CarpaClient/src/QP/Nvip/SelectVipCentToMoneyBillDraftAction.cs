/*
 * A dialog for choosing a draft bill from a grid that is filled page by page through its pager.
 * doQuery takes the date range and filter controls and refreshes the pager with them. doConfirm
 * checks the current user's draft permissions for the selected row. If editing is not allowed, it
 * opens the bill in a modal view through doShowBill and leaves this dialog open. Otherwise it
 * formats the money fields, stores the row in ReturnRowData and closes with OK. doShowBill's
 * handlers either refresh this grid or close the dialog, depending on the flags the bill page
 * sets.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Nvip.Proxy;
using CarpaClient.Utils;
using CarpaClient.Vch;
using Button = Galbenia.Windows.Controls.Button;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.QP.Nvip
{
    public class SelectVipCentToMoneyBillDraftAction : PageAction<SelectVipCentToMoneyBillDraftForm, SelectVipCentToMoneyBillDraftServiceProxy>
    {
        private IHashObject returnRowData;

        /// <summary>
        /// Written only by doConfirm, just before the dialog closes with OK. The money fields in
        /// the stored row are display text, not decimals.
        /// </summary>
        public IHashObject ReturnRowData 
        {
            get { return returnRowData; }
            set { returnRowData = value; }
        }

        public SelectVipCentToMoneyBillDraftAction(SelectVipCentToMoneyBillDraftForm form) : base(form)
        {
        }

        public SelectVipCentToMoneyBillDraftAction()
            : base()
        {
        }

        protected override SelectVipCentToMoneyBillDraftForm CreateForm()
        {
            return GamlReader.LoadForm<SelectVipCentToMoneyBillDraftForm>("QP/Nvip/SelectVipCentToMoneyBillDraft.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doQuery(object sender, EventArgs e)
        {
            HashObject head = new HashObject();
            IHashObject paramObj = new HashObject();
            head["startDate"] = DateUtils.DateToStr(Form.startDate.Value);
            head["endDate"] =DateUtils.DateToStr(Form.endDate.Value);
            // These null checks are what stop a query with a missing date. CheckAlert only shows
            // the message, and the explicit return ends the query.
            if (head["startDate"] == null)
            {
                UIUtils.CheckAlert(true, "请输入开始时间！");
                return;
            }
            if (head["endDate"] == null)
            {
                UIUtils.CheckAlert(true, "请输入结束时间！");
                return;
            }
            // The saved form data is cloned and used only to read dtypeid and stypeid. Later reads
            // cannot affect the form's own data.
            var copyobj = Form.SaveData();
            copyobj = copyobj.Clone();
            paramObj["startdate"] = DateUtils.DateToStr(Form.startDate.Value) == null ? "" : DateUtils.DateToStr(Form.startDate.Value);
            paramObj["enddate"] = DateUtils.DateToStr(Form.endDate.Value) == null ? "" : DateUtils.DateToStr(Form.endDate.Value);
            paramObj["billcode"] = Form.billcode.Value;
            paramObj["btypeid"] = Form.Denominated.Value;
            paramObj["etypeid"] = Form.etypeFullName.Value;
            paramObj["dtypeid"] = copyobj.GetValue<string>("dtypeid");
            paramObj["stypeid"] = copyobj.GetValue<string>("stypeid");
            paramObj["vipcardcode"] = Form.VipCardCode.Text;
            this.Form.grid.Pager.Refresh(paramObj);
        }

        private bool ExtShowBill //是否展示
        {
            get { return AppUtils.CheckExists("181", ServerContext["ExtBillType"].ToString()); }
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            var form = Form;
            var grid = form.GetControl<DataGrid>("grid");
            var rowdata = grid.SelectedRowData;
            if (rowdata == null) return;
            // Defaults to type 181. A non-empty "billType" page parameter replaces it, and it must
            // be numeric because each check below runs int.Parse on it.
            string billType = "181";
            if (PageParams.ContainsKey("billType") && !string.IsNullOrEmpty(PageParams.GetValue<string>("billType", "")))
            {
                billType = PageParams.GetValue<string>("billType", "");
            }
            // The "checke" column is compared with the current user ID to tell your own drafts
            // from other users' drafts. Any failed check opens the bill view and returns without
            // handing back a row. Example: another user's draft, LIMIT_DRAFTREADONLY true, and
            // GetDraftEditLimit(181) true. The first test gives BILLPASS && (false || false) =
            // false, and the third gives false || false = false. The final check also passes, so
            // the row is returned.
            if (rowdata["checke"].ToString() != UserInfo.UserID)
            {
                if (Limit.LIMIT_DRAFTREADONLY_BILLPASS && (!Limit.LIMIT_DRAFTREADONLY || !ClientBillUtils.GetDraftEditLimit(int.Parse(billType))))
                {
                    doShowBill(new Button(), null);
                    return;
                }
            }
            if (rowdata["checke"].ToString() == UserInfo.UserID)
            {
                if (!Limit.LIMIT_MYSELF_DRAFTREADONLY || !ClientBillUtils.GetDraftEditLimit(int.Parse(billType)))
                {
                    doShowBill(new Button(), null);
                    return;
                }
            }
            if (rowdata["checke"].ToString() != UserInfo.UserID)
            {
                if (!Limit.LIMIT_DRAFTREADONLY || !ClientBillUtils.GetDraftEditLimit(int.Parse(billType)))
                {
                    doShowBill(new Button(), null);
                    return;
                }
            }
            if (!ClientBillUtils.GetDraftEditLimit(int.Parse(billType)))
            {
                doShowBill(new Button(), null);
                return;
            }
            // Each money field is converted to a decimal and rewritten as total display text
            // before the row is exposed through ReturnRowData.
            rowdata["afterczmoney"] = rowdata.GetValue<decimal>("afterczmoney").ToTotalDisplay();
            rowdata["beforeczmoney"] = rowdata.GetValue<decimal>("beforeczmoney").ToTotalDisplay();
            rowdata["changemoney"] = rowdata.GetValue<decimal>("changemoney").ToTotalDisplay();
            this.ReturnRowData = rowdata;
            form.DoOk();
        }
        /// <summary>
        /// 查看生成单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            var rowdata = this.Form.grid.SelectedRowData;
            if (rowdata == null)
            {
                return;
            }
            // Looks up the page URL and window size for code 427. An empty URL stops the method
            // with an alert.
            var url = CarpaClient.Common.CommonUtils.doReturnVchUrl(427);
            if (url["url"].ToString() == "")
            {
                UIUtils.CheckAlert(true, "没有找到单据链接地址！");
                return;
            }
            string allowPass = string.Empty;
            var param = new HashObject();
            param.Add("BillnumberId", rowdata["billnumberid"]);
            param.Add("showsourcebill", "1");
            param.Add("ismodalform", "1");
            param.Add("allowPass", allowPass);
            var form = PageManager.ShowModal(url["url"].ToString(), param, url.GetValue<double>("width"), url.GetValue<double>("height"));
            form.FormParams.Add("ifClose", true);
            // The exact type comparison matches only XWPrintButton itself, not derived types.
            // Printing and export are switched off on each matching button's report action.
            foreach (IControl control in form.Controls)
            {
                if (control.GetType() == typeof(XWPrintButton))
                {
                    var rptAction = ((XWPrintButton)control).Action as ReportAction;
                    rptAction.AllowPrint = false; //不可以打印
                    rptAction.AllowExport = false; //导出也不行
                }
            }
            // Closing the bill view always refreshes this grid, so changes made there show up
            // here.
            form.Closed += (s1, e1) =>
            {
                this.Form.grid.Pager.Refresh();
            };
            // The bill page reports back through FormParams. If "draftselectclose" is "1", this
            // dialog closes. Otherwise, if "needrefresh" is "1", only the grid is reloaded.
            form.Ok += (sender_, e_) =>
            {
                string draftclose = form.FormParams.GetValue<string>("draftselectclose");
                string needrefresh = form.FormParams.GetValue<string>("needrefresh");
                if (draftclose == "1")
                {
                    this.Form.Close();
                }
                else
                {
                    if (needrefresh == "1")
                    {
                        Form.grid.Pager.Refresh();
                    }
                }
            };
        }
        /// <summary>
        /// 窗体载入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doFormLoaded(object sender, EventArgs e)
        {
            // Sets the stype control's value and displayed name from the server context's stypeid
            // and sfullname.
            Form.stype.Value = ServerContext["stypeid"];
            Form.stype.Text = ServerContext["sfullname"].ToString();
        }
    }
}
