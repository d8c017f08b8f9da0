/*
 * Drives a report page that lists account amounts for either settlement units or employees, chosen
 * by an ntype value of "B" or anything else. doFormLoading reads ntype from PageParams to pick the
 * grid configuration and the lookup type of the typeid column. Initialize then copies the start
 * and end dates from the page parameters into the form. The row handlers and the filter read the
 * form's own ntype control instead. Only when that control holds "B" does a hover show a tip or a
 * detail request open the detail page. Export and print rights come from two Limit flags.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaServer.Account;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    /// 往来账发生额(线型)执行程序类
    /// </summary>
    public class AccountTimeLineAction : ReportBasePager<AccountTimeLineForm, AccountTimeLineServiceProxy>
    {
        #region 初始化
        /// <summary>
        /// 初始化窗体
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            AppUtils.PrintButtonVisible(Form.btnPrint);
            // The dates are copied as strings from the keys datstartdate and datenddate.
            // doShowDetail later forwards these same keys under other names.
            Form.datstartdate.Text = PageParams.GetValue<string>("datstartdate");
            Form.datenddate.Text = PageParams.GetValue<string>("datenddate");
        }
        #endregion

        #region 重写权限实现部分

        /// <summary>
        /// [获取导出权限]
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // The right is read straight from a static Limit flag, with no condition tied to this
            // page or row.
            return Limit.LIMIT_ACCOUNT_TIME_QUERY_EXPORT;
        }

        /// <summary>
        /// [获取打印权限]
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_ACCOUNT_TIME_QUERY_PRINT;
        }
        #endregion

        #region 事件
        /// <summary>
        /// 明细账查看
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">附带参数</param>
        public void doShowDetail(object sender, EventArgs e)
        {
            // With no row selected the handler returns without doing anything.
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            // A row whose sonnum exceeds zero is a category of units, as the message says.
            // CheckError is given that condition before any detail parameters are built.
            UIUtils.CheckError((Convert.ToInt32(row["sonnum"]) > 0), "不能选择某类往来单位查看明细账本！");
            // The detail parameters start from PageParams.Clone() rather than PageParams itself,
            // and the detail page's own keys are added to the clone.
            IHashObject dataSource = PageParams.Clone();
            dataSource["flag"] = "a";
            dataSource["form"] = "account";
            dataSource["typeid"] = row["typeid"];
            // The dates go out as startdate and enddate. includepre and ntype get the fixed values
            // 0 and 1, whatever this page's own ntype is.
            dataSource["startdate"] = PageParams["datstartdate"];
            dataSource["enddate"] = PageParams["datenddate"];
            dataSource["includepre"] = 0;
            dataSource["ntype"] = 1;
            PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(ArApCx_DetailAction));
            pageAction.PageParams = dataSource;
            // The detail page is executed only when the form's ntype control holds "B".
            if (Form.ntype.Value.ToString() == "B")
            {
                pageAction.ExecuteMDI();
            }
        }

        /// <summary>
        /// 鼠标滑过
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">附带参数</param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Only the "B" type gets a row tip; for other types hovering does nothing.
            if (Form.ntype.Value.ToString() == "B")
            {
                new SetTipLineTraveler().Set(sender, e);
            }
        }

        /// <summary>
        /// 过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilter(object sender, EventArgs e)
        {
            // For "B" the filter works on btype, otherwise on employee. In both cases chvUserCode
            // and chvFullName are passed as the field names to replace.
            new FilterTraveler(Form.ntype.Value.ToString() == "B" ? "btype" : "employee").FilterReplaceField(Form.grid, "chvUserCode", "chvFullName");
        }


        /// <summary>
        ///加载后触发事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">附带参数</param>
        public void doFormLoading(object sender, EventArgs e)
        {
            // ntype here comes from PageParams, not from the form control the row handlers use.
            // "B" selects grid configuration 1 and any other value selects 2.
            Form.grid.ConfigID = PageParams["ntype"].ToString() == "B" ? 1 : 2;
            // For "B" the typeid column looks up btype and shows the settlement unit number and
            // name captions. Otherwise it looks up etype and keeps the column's existing captions.
            if (PageParams["ntype"].ToString() == "B")
            {
                (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "btype";
                (Form.grid.Columns["typeid"] as XWBaseInfoColumn).DisplayCaptions = "结算单位编号,结算单位名称";
            }
            else
                (Form.grid.Columns["typeid"] as XWBaseInfoColumn).TypeName = "etype";
        }
        #endregion

        #region 构造方法
        /// <summary>
        /// 初始化执行程序类
        /// </summary>
        /// <param name="form">往来账发生额窗体</param>
        public AccountTimeLineAction(AccountTimeLineForm form)
            : base(form)
        { }

        /// <summary>
        /// 初始化执行程序类
        /// </summary>
        public AccountTimeLineAction()
            : base()
        { }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns>往来账发生额窗体</returns>
        protected override AccountTimeLineForm CreateForm()
        {
            return GamlReader.LoadForm<AccountTimeLineForm>(@"Account/AccountTimeLine.gaml");
        }
        #endregion
    }
}
