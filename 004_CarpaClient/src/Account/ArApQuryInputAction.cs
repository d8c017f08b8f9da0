/*
 * Runs a query-conditions dialog whose date range defaults to SysData.MothFirstDay through
 * SysData.CruDate. On confirm it hands the entered values to one of several result pages, chosen
 * by the form page parameter. ardis/apdis go to the tree distribution page and ardisline/apdisline
 * go to the line page, each after merging the dialog data with the page parameters. Every other
 * form value goes to the detail page. On all routes, notre equal to 1 calls Form.DoOk instead of
 * opening a page. doLoaded fills the two unit selectors from ids and names passed in by the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Common;
using CarpaClient.Plug;
using CarpaServer.Account;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    /// <summary>
    /// 往来收付款日记账查询条件窗体执行器类
    /// </summary>
    public class ArApQuryInputAction : PageAction<ArApQuryInputForm, ArApQuryInputServiceProxy>
    {
        private delegate void Fun();

        #region 重写实现方法
        /// <summary>
        /// 初始化窗体
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // One title string is used for both the window title and the heading label.
            string title = "查询条件";
            Form.Title = title;
            Form.lblTitle.Text = title;
            Form.startdate.Value = SysData.MothFirstDay;
            Form.enddate.Value = SysData.CruDate;
        }

        #endregion

        #region 事件处理
        /// <summary>
        /// 确定按钮点击处理事件
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">附带参数</param>
        public void doConfirm(object sender, EventArgs e)
        {
            string form = PageParams.GetValue<string>("form");
            // The distribution forms return early, so the detail-page path below never runs for
            // them.
            if (form == "ardis" || form == "apdis")
            {
                ArApDis();
                return;
            }
            if (form == "ardisline" || form == "apdisline")
            {
                ArApDisLine();
                return;
            }
            // On this route only the dialog's saved data is copied into the detail page's
            // parameters. The incoming page parameters are not merged, unlike on the distribution
            // routes.
            IHashObject dataSource = Form.SaveData();
            // With notre equal to 1 no page is opened and the saved data is not forwarded from
            // here; the dialog just calls DoOk.
            if (PageParams.GetValue<int>("notre") == 1)
                Form.DoOk();
            else
            {
                PageAction pageAction = ObjectFactory.Create<PageAction>(typeof(ArApCx_DetailQhAction));
                dataSource.CopyTo(pageAction.PageParams);
                pageAction.ExecuteMDI();
                // The dialog is closed only after the detail page has been started.
                Form.Close();
            }
        }

        #endregion

        #region 私有方法



        /// <summary>
        /// [获取标题]
        /// </summary>
        /// <returns>标题</returns>
        private string GetTitle()
        {
            // Maps each form key to a report title. The loop returns the first matching entry:
            // form "ap" gives 应付查询, and a key not in the table gives an empty string.
            Dictionary<string, string> title = new Dictionary<string, string>();
            title.Add("ardis", "应收按分支机构分布-树形表");
            title.Add("apdis", "应付按分支机构分布-树形表");
            title.Add("ar", "应收查询");
            title.Add("ap", "应付查询");
            title.Add("ardisline", "应收按分支机构分布-线性表");
            title.Add("apdisline", "应付按分支机构分布-线性表");
            foreach (KeyValuePair<string, string> item in title)
            {
                if (PageParams["form"].ToString() == item.Key)
                    return item.Value;
            }
            return "";
        }

        /// <summary>
        /// [往来收付账套明细]
        /// </summary>
        private void ArApList()
        {
            IHashObject dataSource = Form.SaveData();
            // Page parameters are added only where the dialog data lacks the key, so a dialog
            // value wins over a passed-in one. If both hold startdate, the dialog's date is kept.
            foreach (var item in PageParams)
                if (!dataSource.ContainsKey(item.Key)) dataSource.Add(item.Key, item.Value);
            if (PageParams.GetValue<int>("notre") == 1)
                Form.DoOk();
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(ArApCx_ListAction)), dataSource, Form);
        }

        /// <summary>
        /// [往来收付账套树]
        /// </summary>
        private void ArApDis()
        {
            // This is the tree route for ardis/apdis. It uses the same merge and notre handling as
            // ArApList, with ArApQeuryListAction as the target.
            IHashObject dataSource = Form.SaveData();
            foreach (var item in PageParams)
                if (!dataSource.ContainsKey(item.Key)) dataSource.Add(item.Key, item.Value);
            if (PageParams.GetValue<int>("notre") == 1)
                Form.DoOk();
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(ArApQeuryListAction)), dataSource, Form);
        }

        /// <summary>
        /// [往来收付账线性表]
        /// </summary>
        private void ArApDisLine()
        {
            // This is the line route for ardisline/apdisline. It uses the same merge and notre
            // handling, with ArApQueryLineAction as the target.
            IHashObject dataSource = Form.SaveData();
            foreach (var item in PageParams)
                if (!dataSource.ContainsKey(item.Key)) dataSource.Add(item.Key, item.Value);
            if (PageParams.GetValue<int>("notre") == 1)
                Form.DoOk();
            else
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(ArApQueryLineAction)), dataSource, Form);
        }

        /// <summary>
        /// [带入查询条件赋值]
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">附带参数</param>
        public void doLoaded(object sender, EventArgs e)
        {
            // Each selector gets its id as Value and its full name both in the data controller's
            // display field and in its text. This keeps the id and the shown name paired.
            Form.Stype.Value = PageParams.GetValue<string>("stypeid");
            Form.DataController.SetValue(Form.Stype.DisplayField, PageParams.GetValue<string>("sfullname"));
            Form.Stype.Text = PageParams.GetValue<string>("sfullname");

            Form.Dtype.Value = PageParams.GetValue<string>("dtypeid");
            Form.DataController.SetValue(Form.Dtype.DisplayField, PageParams.GetValue<string>("dfullname"));
            Form.Dtype.Text = PageParams.GetValue<string>("dfullname");
        }

        #endregion

        #region 构造方法

        /// <summary>
        /// 初始化执行程序类
        /// </summary>
        /// <param name="form">往来收付账窗体</param>
        public ArApQuryInputAction(ArApQuryInputForm form)
            : base(form)  { }

        /// <summary>
        /// 初始化执行程序类
        /// </summary>
        public ArApQuryInputAction()
            : base() { }

        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns>窗体</returns>
        protected override ArApQuryInputForm CreateForm()
        {
            return GamlReader.LoadForm<ArApQuryInputForm>(@"Account/ArApQuryInput.gaml");
        }

        #endregion


    }
}
