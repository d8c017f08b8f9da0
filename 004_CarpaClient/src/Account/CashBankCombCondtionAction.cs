/*
 * Two report page actions. CashBankCombCondtionAction is a condition dialog: Initialize sets the
 * date range to the current month, and the query type (a saved scheme's querytype or the rdoType
 * radio) decides which of the btype, etype and dtype selectors gets the rs-prefixed type name.
 * doConfirm validates the inputs, copies the matching selector id into partypeid and opens
 * CashBankCombListAction. BrandCompanyExpenseListAction filters its grid through a modal
 * BrandCompanyExpenseInputAction and keeps those conditions in PageParams, so doShowDetailsData
 * can reuse them with the selected row to open BrandCompanyExpenseDetailsAction.
 */
using System;
using System.IO;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Account;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;
using CarpaServer.Account.Proxy;
using System.ComponentModel;

namespace CarpaClient.Account
{
    public class CashBankCombCondtionAction : ReportBasePager<CashBankCombCondtionForm, CashBankCombCondtionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Subtracting Day-1 days gives the first of the current month; on the 17th, for
            // example, AddDays(-16) lands on the 1st. Only the date part is shown.
            base.Form.StartDate.Text =DateTime.Now.AddDays(1 - DateTime.Now.Day).ToShortDateString();
            // The first of this month plus one month, minus one day, is this month's last day: for
            // a 30-day month, the 1st moves to the 1st of the next month and then back to the
            // 30th.
            base.Form.EndDate.Text = DateTime.Now.AddDays(1 - DateTime.Now.Day).AddMonths(1).AddDays(-1).ToShortDateString();



        }

        /// <summary>
        /// Runs before saved scheme data is bound. When the scheme holds a querytype, the selectors
        /// are cleared and retyped so they match the type being restored.
        /// </summary>
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);

            var PostData = e.DataSource;
            if (PostData.ContainsKey("querytype"))
            {
                // Text is cleared before TypeName changes, so an id picked under the previous type
                // is not kept.
                this.Form.btype.Text = "";
                this.Form.etype.Text = "";
                this.Form.dtype.Text = "";
                // B, E and D give the same TypeName sets as rdoType indexes 0, 1 and 2 in
                // doQueryTypeChange. In each case only the matching selector gets the rs-prefixed
                // name. Any other querytype leaves the TypeNames unchanged.
                if (PostData.GetValue<string>("querytype") == "B")
                {
                    this.Form.btype.TypeName = "rsbtype";
                    this.Form.etype.TypeName = "rmetype";
                    this.Form.dtype.TypeName = "rmdtype";
                }
                if (PostData.GetValue<string>("querytype") == "E")
                {
                    this.Form.btype.TypeName = "rmbtype";
                    this.Form.etype.TypeName = "rsetype";
                    this.Form.dtype.TypeName = "rmdtype";
                }
                if (PostData.GetValue<string>("querytype") == "D")
                {
                    this.Form.btype.TypeName = "rmbtype";
                    this.Form.etype.TypeName = "rmetype";
                    this.Form.dtype.TypeName = "rsdtype";
                }
            }
        }



        internal void doConfirm(object sender, EventArgs e)
        {
            // The checks run in order: currency, both dates, then the range. Equal start and end
            // dates pass, and DateTime.Parse throws if either text cannot be parsed.
            UIUtils.CheckError(this.Form.cid.Value == null || this.Form.cid.Value.ToString() == "", "请选择币种！");
            UIUtils.CheckError(this.Form.StartDate.Text == "", "查询开始时间不能为空！");
            UIUtils.CheckError(this.Form.EndDate.Text == "", "查询结束时间不能为空！");
            UIUtils.CheckError(DateTime.Parse(this.Form.StartDate.Text) > DateTime.Parse(this.Form.EndDate.Text), "查询结束时间必须大于等于开始时间！");
            // Reached only after every check passes, and it runs only when UserConfig.saveinput is
            // set.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);

            // With PageParams notre = 1, the dialog just closes through DoOk and the list page is
            // not opened.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
                return;
            }

            IHashObject condtionData = this.Form.SaveData(false, true);


            // The list query takes a single partypeid, copied from the selector id that matches
            // querytype; for example, querytype "E" copies etypeid. For any other querytype,
            // partypeid is not set.
            if (condtionData.GetValue<string>("querytype") == "B")
            {
                condtionData["partypeid"] = condtionData["btypeid"];
            }
            else if (condtionData.GetValue<string>("querytype") == "E")
            {
                condtionData["partypeid"] = condtionData["etypeid"];
            }
            else if (condtionData.GetValue<string>("querytype") == "D")
            {
                condtionData["partypeid"] = condtionData["dtypeid"];
            }



            CarpaClient.ActionFormEvent ac = new CarpaClient.ActionFormEvent();
            ac.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(CashBankCombListAction)), condtionData, this.Form);
        }
        //用于切换客户 供应商下拉菜单
        internal void doQueryTypeChange(object sender, EventArgs e)
        {
           
            // Same clearing and retyping as doBeforeSchemeDataBind, but keyed on the radio index.
            // An index outside 0 to 2 clears the texts and keeps the TypeNames.
            this.Form.btype.Text = "";
            this.Form.etype.Text = "";
            this.Form.dtype.Text = "";
            if (base.Form.rdoType.SelectedIndex == 0)
            {
                this.Form.btype.TypeName = "rsbtype";
                this.Form.etype.TypeName = "rmetype";
                this.Form.dtype.TypeName = "rmdtype";
            }
            if (base.Form.rdoType.SelectedIndex == 1)
            {
                this.Form.btype.TypeName = "rmbtype";
                this.Form.etype.TypeName = "rsetype";
                this.Form.dtype.TypeName = "rmdtype";
            }
            if (base.Form.rdoType.SelectedIndex == 2)
            {
                this.Form.btype.TypeName = "rmbtype";
                this.Form.etype.TypeName = "rmetype";
                this.Form.dtype.TypeName = "rsdtype";
            }
        }

        #region 构造函数
        public CashBankCombCondtionAction(CashBankCombCondtionForm form)
            : base(form)
        {

        }
        public CashBankCombCondtionAction()
        {
        }
        #endregion

        #region 代码生成内容

        protected override CashBankCombCondtionForm CreateForm()
        {
            return GamlReader.LoadForm<CashBankCombCondtionForm>("Account/CashBankCombCondtion.gaml");
        }

        #endregion
    }
    public class BrandCompanyExpenseListAction : Galbenia.Windows.Controls.PageAction<BrandCompanyExpenseListForm, BrandCompanyExpenseListServiceProxy>
    {
        #region 代码生成内容

        public override void Initialize()
        {
            base.Initialize();
            // lblStype is visible only when SysData.IfSType is true.
            base.Form.lblStype.IsVisible = SysData.IfSType;

            // 允许导出
            base.Form.grid.AllowExport = CarpaClient.Limit.LIMIT_EXPENSE_COMPANYBRAND_EXPORT;
            // 允许导出
            base.Form.BrandCompanyExpenseList.AllowExport = CarpaClient.Limit.LIMIT_EXPENSE_COMPANYBRAND_EXPORT;
            // 允许打印
            base.Form.BrandCompanyExpenseList.AllowPrint = CarpaClient.Limit.LIMIT_EXPENSE_COMPANYBRAND_PRINT;

            // Details are gated by their own query limit, separate from the export and print
            // limits.
            base.Form.btnDetails.IsEnabled = CarpaClient.Limit.LIMIT_EXPENSE_COMPANYBRANDDETAILS_QUERY;


        }
        //部门品牌品类费用录入
        internal void doFilter(object sender, EventArgs e)
        {
            #region 处理方法体
            // notre = 1 is the flag that makes CashBankCombCondtionAction's confirm close with
            // DoOk instead of opening a list. The Ok handler below then reads the input form's
            // data itself.
            IHashObject inputParams = new HashObject();
            inputParams["notre"] = 1;
            Galbenia.Windows.Controls.PageAction InputAction = ObjectFactory.Create<PageAction>(typeof(BrandCompanyExpenseInputAction));
            InputAction.PageParams = inputParams;
            InputAction.ExecuteModal();
            InputAction.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                IHashObject condtionData = InputAction.Form.SaveData(false, true);
                // Shows the range as two yyyy-MM-dd dates joined by the 至 separator.
                this.Form.lblDate.Text = condtionData.GetValue<DateTime>("startdate").ToString("yyyy-MM-dd") + "   至   " + condtionData.GetValue<DateTime>("enddate").ToString("yyyy-MM-dd");
                this.Form.lblStype.Text = condtionData.GetValue<string>("sfullname", "");
                // Keeping the conditions in PageParams lets doShowDetailsData copy startdate,
                // enddate and stypeid from them later.
                this.PageParams = condtionData;
                this.Form.grid.Pager.Refresh(condtionData);
            };
            #endregion
        }
        //显示部门品牌品类交叉网格明细数据
        internal void doShowDetailsData(object sender, EventArgs e)
        {
            var PostData = this.Form.grid.SelectedRowData;
            // Nothing opens unless a non-empty row is selected.
            if (PostData == null || PostData.Count<1)
                return;

            Galbenia.Windows.Controls.PageAction Action = ObjectFactory.Create<PageAction>(typeof(BrandCompanyExpenseDetailsAction));
            // The filter values come from the conditions saved by doFilter; the row values come
            // from the selected grid row.
            Action.PageParams["startdate"] = this.PageParams["startdate"];
            Action.PageParams["enddate"] = this.PageParams["enddate"];
            Action.PageParams["stypeid"] = this.PageParams["stypeid"];

            Action.PageParams["dealbtypeid"] = PostData["dealbtypeid"];
            Action.PageParams["itemtypeid"] = PostData["itemtypeid"];
            // The row field is named "brtypeid", but the detail page reads it as "lanvatotypeid".
            Action.PageParams["lanvatotypeid"] = PostData["brtypeid"];
            Action.ExecuteMDI();

        }


        #region 构造函数
        public BrandCompanyExpenseListAction(BrandCompanyExpenseListForm form)
            : base(form)
        {

        }
        public BrandCompanyExpenseListAction()
        {
        }
        #endregion




        protected override BrandCompanyExpenseListForm CreateForm()
        {
            return GamlReader.LoadForm<BrandCompanyExpenseListForm>("Account/BrandCompanyExpenseList.gaml");
        }

        #endregion
    }
}
