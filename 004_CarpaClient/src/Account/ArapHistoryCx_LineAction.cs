/*
 * Drives the history receivable/payable line report page. Initialize sets the window title,
 * heading and report name from the flag parameter: "a" gives the receivable titles and any other
 * value the payable ones. It then copies the start and end dates and passes the print button to
 * AppUtils.PrintButtonVisible. Grid events open detail by typeid, show a row tip on hover and
 * filter on btype. doFormLoading picks grid configuration 1 when ntype is "1" and 2 otherwise.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    /// [历史往来收付线性表执行程序类]
    /// </summary>
    public class ArapHistoryCx_LineAction : PageAction<ArapHistoryCx_LineForm, ArapHistoryCx_LineServiceProxy>
    {
        #region 重写

        /// <summary>
        /// 初始化窗体
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Init();

            AppUtils.PrintButtonVisible(Form.btnPrint);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void Init()
        {
            // flag is read once here. Any value other than "a" keeps the payable titles set below.
            string titles = PageParams.GetValue<string>("flag");

            // The payable titles are set first as the default and are overwritten only in the
            // receivable case.
            Form.Title = "历史应付查询线性表";
            Form.lblTitle.Text = "历史应付查询线性表";
            Form.report.ReportName = "历史应付查询线性表";
            if (titles == "a")
            {
                Form.Title = "历史应收查询线性表";
                Form.lblTitle.Text = "历史应收查询线性表";
                Form.report.ReportName = "历史应收查询线性表";
            }
            Form.startdate.Text = PageParams.GetValue<string>("startdate");
            Form.enddate.Text = PageParams.GetValue<string>("enddate");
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
            // DetailTraveler is keyed on the typeid column and given a new ArApCx_DetailAction.
            // Unlike the account time line page, no category check or type condition is made here.
            DetailTraveler detailTraveler = new DetailTraveler("typeid");
            detailTraveler.ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(ArApCx_DetailAction)));
        }

        /// <summary>
        /// 鼠标滑过
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">附带参数</param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The tip is set on every hovered row, with no type condition.
            new SetTipLineTraveler().Set(sender, e);
        }

        /// <summary>
        /// 过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilter(object sender, EventArgs e)
        {
            // Filtering always uses btype, whatever ntype holds.
            new FilterTraveler("btype").Filter(Form.grid);
        }

        /// <summary>
        ///加载后触发事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">附带参数</param>
        public void doFormLoading(object sender, EventArgs e)
        {
            // ntype is compared with "1" here, not with "B" as on the account time line page.
            Form.grid.ConfigID = PageParams["ntype"].ToString() == "1" ? 1 : 2;
        }
        #endregion

        #region 构造方法

        /// <summary>
        /// 初始化执行程序类
        /// </summary>
        /// <param name="form">对应窗体</param>
        public ArapHistoryCx_LineAction(ArapHistoryCx_LineForm form)
            : base(form) { }

        /// <summary>
        /// 初始化执行程序类
        /// </summary>
        public ArapHistoryCx_LineAction()
            : base()
        { }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns>窗体</returns>
        protected override ArapHistoryCx_LineForm CreateForm()
        {
            return GamlReader.LoadForm<ArapHistoryCx_LineForm>(@"Account/ArapHistoryCx_Line.gaml");
        }
        #endregion
    }
}
