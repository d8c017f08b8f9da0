/*
 * Drives the receivables/payables aging report, which has one mode for trading units (ntype "B")
 * and another for employees. The ntype value in PageParams and on the form picks the grid
 * configuration, the tooltip behaviour and the drill-down target. Initialize fills the date boxes
 * from PageParams. doGridPagerRefresh reopens the query dialog, merges its answers back into
 * PageParams and reloads the same gaml layout that CreateForm uses.
 */
using Galbenia.Windows.Common;
using Carpa.Collections;
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
	/// <summary>
	/// 往来往账账龄分析行为类
	/// </summary>
	public class AccountTimeListAction : ReportBasePager<AccountTimeListForm, AccountTimeListServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();

            AppUtils.PrintButtonVisible(Form.btnPrint);
            // The report window shows dates supplied by the query that opened it, so missing keys
            // leave the boxes with whatever GetValue returns.
            Form.datstartdate.Text = PageParams.GetValue<string>("datstartdate");
            Form.datenddate.Text = PageParams.GetValue<string>("datenddate");
 		}

        public override bool ExportLimit()
        {
            return Limit.LIMIT_ACCOUNT_TIME_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_ACCOUNT_TIME_QUERY_PRINT;
        }

        #region  事件
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Unit mode hands the tooltip to a shared traveler. Employee mode builds its own hint
            // from the row's child count.
            if ((Form.ntype.Value).ToString() == "B")
                new SetTipListTraveler().Set(sender, e);
            else
            {
                 IHashObject dataRow = e.RowData as IHashObject;
                 // A row with sonnum above zero is a category with children, so only those rows
                 // get the drill-down hint.
                 int sonnum = dataRow.GetValue<int>("sonnum");
                 e.Hint = sonnum > 0 ? "鼠标双击即可进入子层" : "";
            }
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject dataRow = Form.grid.SelectedRowData;
            if (dataRow == null)
                return;
            // The condition sonnum > 0 is passed to UIUtils.CheckError with a message refusing
            // category rows for the detail ledger.
            UIUtils.CheckError(Convert.ToInt32(dataRow["sonnum"]) > 0, "不能选择某类往来单位查看明细账本！");

            // Cloning keeps the report's own PageParams unchanged while the detail page gets
            // overridden keys.
            IHashObject values = PageParams.Clone();
            values["flag"] = "a";
            values["form"] = "account";
            values["typeid"] = dataRow["typeid"];
            // The detail page expects startdate/enddate, so the report's datstartdate/datenddate
            // are renamed here.
            values["startdate"] = PageParams["datstartdate"];
            values["enddate"] = PageParams["datenddate"];
            values["includepre"] = 0;
            values["ntype"] = 1;
            values["cfullname"] = PageParams["cfullname"];
            values["billjsstype"] = true;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ArApCx_DetailAction));
            action.PageParams = values;
            if ((Form.ntype.Value).ToString() == "B")
            {
                action.ExecuteMDI();//显示
            }
        }

        public void doShowLine(object sender, EventArgs e)
        {
            // Each mode uses its own base-info type, ID field and default code for the line view.
            if ((Form.ntype.Value).ToString() == "B")
                new LineTwoTraveler("btype", "btypeid", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(AccountTimeLineAction)));
            else
                new LineTwoTraveler("employee", "etypeid", "typeid", "00001").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(AccountTimeLineAction)));
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            // Grid layout 1 is used for units and layout 2 for employees. The typeid column's
            // base-info type is switched to match.
            Form.grid.ConfigID = PageParams["ntype"].ToString() == "B" ? 1 : 2;
            if (PageParams["ntype"].ToString() == "B")
            {
                Form.grid.Columns["typeid"].TypeName = "btype";
                ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).DisplayCaptions = "结算单位编号,结算单位名称";
            }
            else
            {
                Form.grid.Columns["typeid"].TypeName = "etype";
            }
        }

        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            //打开查询对话框
            var action = ObjectFactory.Create<PageAction>(typeof(AccountTimeInputAction));
            // notre is set to 1 before the dialog opens, so the input page can see it when it
            // builds its form.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                //为空则传入00000这个代码，因默认btypeid代码为00000
                data["btypeid"] = data["btypeid"].ToString() == "" ? "00000" : data["btypeid"].ToString();
                // A missing or blank etypeid is normalised to an empty string, so the query always
                // receives the key.
                if (!data.ContainsKey("etypeid")||string.IsNullOrEmpty(Convert.ToString(data["etypeid"])))
                {
                    data["etypeid"] = "";
                }
                data["usercode"] = "";
                data["fullname"] = "";
                data["orderby"] = "";
                // The filter fields are cleared, and the query is tagged with the current user.
                data["operatorid"] = UserInfo.UserID;
                Form.enddate.Text = data["enddate"].ToString();
                Form.repname.Text = data.GetValue<string>("ntype") == "B" ? "单位账龄分析" : "职员账龄分析";
                // Merging into PageParams makes later drill-downs and tooltips read the new dates
                // and ntype.
                data.CopyTo(this.PageParams);
                Form.Refresh("Account/AccountTimeList.gaml", this.PageParams);
            });
        }
        #endregion

        public AccountTimeListAction(AccountTimeListForm form)
            : base(form)
        {
        }

        public AccountTimeListAction()
        {
        }

        /// <summary>
        /// The layout path here must stay the same as the one passed to Form.Refresh during a
        /// re-query.
        /// </summary>
        protected override AccountTimeListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AccountTimeListForm>("Account/AccountTimeList.gaml");
        }
    }
}
