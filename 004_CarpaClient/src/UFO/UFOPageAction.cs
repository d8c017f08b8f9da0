/*
 * Hosts a report template in an embedded web frame and opens ledger pages that the template asks
 * for. Initialization reads template and filter values from the page parameters, then titles and
 * sizes the frame and builds its URL. It sends the id filters to the service through SetParameters
 * and sets the URL only once that call returns. For a page whose parid is "00000", a static timer
 * calls DoOpenFile every two seconds. Each call asks the service for a pending open request and
 * opens a general or detail ledger page built from the returned data.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

using CarpaServer.UFO.Proxy;
using CarpaClient.Account;
using System.Windows.Threading;
using System.Windows.Browser;



namespace CarpaClient.UFO
{
    public class UFOPageAction : PageAction<UFOPageForm, UFOPageServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            #region 数据准备
            base.Initialize();
            // Missing string parameters become empty strings, so the values formatted into the URL
            // below are never null.
            string templename = PageParams.GetValue<string>("templeName", string.Empty);
            string actionType = PageParams.GetValue<string>("actionType", string.Empty);
            string templeID = PageParams.GetValue<string>("templeID", string.Empty);
            string CreateEtypeID = PageParams.GetValue<string>("createetypeid", string.Empty);
            string templecategoryID = PageParams.GetValue<string>("templecategoryID", string.Empty);
            string classid = PageParams.GetValue<string>("classid", string.Empty);
            string modeid = PageParams.GetValue<string>("modeid", string.Empty);

            string stypeid = PageParams.GetValue<string>("stypeid", string.Empty);
            string fyear = PageParams.GetValue<string>("fyear", string.Empty);
            string fperiod = PageParams.GetValue<string>("fperiod", string.Empty);
            string shownotpost = PageParams.GetValue<string>("shownotpost", string.Empty);
            string f = PageParams.GetValue<string>("f", string.Empty);
            string departmentid = PageParams.GetValue<string>("departmentid", string.Empty);

            DateTime begindate = PageParams.GetValue<DateTime>("begindate");
            DateTime enddate = PageParams.GetValue<DateTime>("enddate");
            int typeid = PageParams.GetValue<int>("typeid");//销售类别
            string dealbtypeid = PageParams.GetValue<string>("dealbtypeid", string.Empty);//往来单位属性
            string btypeid = PageParams.GetValue<string>("btypeid", string.Empty);
            string etypeid = PageParams.GetValue<string>("etypeid", string.Empty);
            string ktypeid = PageParams.GetValue<string>("ktypeid", string.Empty);
            string dtypeid = PageParams.GetValue<string>("dtypeid", string.Empty);

            int cid = PageParams.GetValue<int>("cid", 0);

            // The "open" action type gets the template suffix on the title; any other action type
            // shows the plain template name.
            if (actionType == "open")
                base.Form.Title = templename + "（模板）";

            else
                base.Form.Title = templename;
            // The frame takes the host size minus 20 pixels of width and 50 of height, and a query
            // page gives up 125 more. For example, a 1000x700 host gives 980x650, or 980x525 for a
            // query.
            base.Form.wbCell.Width = UIUtils.ApplicationHostSize.Width - 20;
            base.Form.wbCell.Height = UIUtils.ApplicationHostSize.Height - 50;
            if (actionType == "query")
            {
                base.Form.wbCell.Height = base.Form.wbCell.Height - 125;
            }
            base.Form.wbCell.IsShowFrameBorder = false;

            #endregion

            #region 关键是设置这条url 与代码后台串连起来 

            // The random value plus milliseconds in "s" makes each URL unique so the browser
            // doesn't serve a cached page. stypeid, departmentid, dealbtypeid, btypeid, EtypeId,
            // KTypeId and dtypeId go out empty; their real values go through SetParameters
            // instead. The template name is URL-encoded so that & or = stay within its value.
            string url = string.Format("~/UFO/IFrameUFO.aspx?templeID={0}&actionType={1}&createEtypeID={2}&templeName={3}&stypeid={4}&fyear={5}&fperiod={6}&shownotpost={7}&f={8}&classID={9}&templecategoryID={10}&s={11}&begindate={12}&enddate={13}&typeid={14}&modeid={15}&departmentid={16}&dealbtypeid={17}&btypeid={18}&EtypeId={19}&KTypeId={20}&dtypeId={21}&cid={22}", templeID, actionType, CreateEtypeID, System.Uri.EscapeDataString(templename ?? string.Empty), "", fyear, fperiod, shownotpost, f, classid, templecategoryID, (new Random().NextDouble()).ToString() + DateTime.Now.Millisecond.ToString(), begindate, enddate, typeid, modeid, "", "", "", "", "", "", cid);

            #endregion

            // A fresh row holds only the seven id filters that the URL leaves empty.
            IHashObject row = new HashObject();

            row["stypeid"] = stypeid;//是否选定系列
            row["departmentid"] = departmentid;
            row["dealbtypeid"] = dealbtypeid;
            row["btypeid"] = btypeid;
            row["etypeid"] = etypeid;
            row["ktypeid"] = ktypeid;
            row["dtypeid"] = dtypeid;
            // The URL is set inside the completion callback, so the frame starts loading only
            // after SetParameters has returned.
            this.Service.SetParameters(row, delegate()
                {
                    base.Form.wbCell.Url = url;
                    base.Form.ShowCloseButton = false;
                    // Polling starts only when parid is present and equal to "00000". The
                    // ContainsKey check comes first, so a page without parid never subscribes.
                    if (PageParams.ContainsKey("parid") && PageParams.GetValue<string>("parid") == "00000")
                    {
                        // Interval and Start act on the single static timer, so every polling page
                        // shares the same two-second tick. Each page adds its own DoOpenFile
                        // handler to that timer.
                        Timer.Interval = TimeSpan.FromSeconds(2);
                        Timer.Tick += new EventHandler(DoOpenFile);
                        Timer.Start();
                        // A closed page stops polling through the shared timer.
                        base.Form.Closed += delegate { Timer.Tick -= new EventHandler(DoOpenFile); };
                    }
                   
                });
        }
        #endregion

        #region 事件
        /// <summary>
        /// 是否循环执行
        /// </summary>
        public Boolean istrue = true;
        //打开文件
        public void DoOpenFile(object sender, EventArgs e)
        {
            // istrue works as a busy flag. It is cleared here and set again only when the service
            // reply is handled, so ticks that arrive while a request is pending return at once.
            lock (this)
            {
                if (!istrue) { return; }
                istrue = false;

                /***获取提交给后台的数据***/
                this.Service.GetOpenFileData(new WebServiceSucceedEventHandler<IHashObject>(delegate(IHashObject data)
                {
                    //如果没有打开过文件
                    if (data == null || data.Count <= 0)
                    {
                        // With no pending request, the flag is reopened so the next tick asks
                        // again.
                        istrue = true;
                        return;
                    }
                    PageAction mdiaction;
                    // type 1 leads to the general ledger; any other type leads to the detail
                    // ledger page.
                    if (data.GetValue<int>("type") == 1)
                    {
                        /***打开总账***/
                        if (!Limit.LIMIT_GENERAL_LEDGER)
                        {
                            // The flag is reset before the permission error is raised, so later
                            // ticks can still poll.
                            istrue = true;
                            UIUtils.CheckError(true, "无总账权限不能查看账簿!");
                        }

                        mdiaction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(GeneralLedgerAction));

                        mdiaction.PageParams.Add("sfullname", data["sfullname"]);
                        mdiaction.PageParams.Add("atypeid", data["atypeid"]);
                        mdiaction.PageParams.Add("leveal", "9");//联查科目级数

                        mdiaction.PageParams.Add("cid", "0");
                        mdiaction.PageParams.Add("fyear", data["fyear"]);
                        // The same fiscal year is sent as both fyear and year. The single returned
                        // period serves as both start and end, so the ledger covers that one
                        // period.
                        mdiaction.PageParams.Add("year", data["fyear"]);
                        mdiaction.PageParams.Add("fperiodstart", data["fperiod"]);
                        mdiaction.PageParams.Add("fperiodend", data["fperiod"]);
                        // A shownotpost of 0 becomes ispost false; any other value gives true.
                        mdiaction.PageParams.Add("ispost", data.GetValue<int>("shownotpost") == 0 ? false : true);
                        mdiaction.PageParams.Add("isperiodnull", false);
                        mdiaction.PageParams.Add("isbalancenull", true);
                        mdiaction.PageParams.Add("isyearnull", false);
                        mdiaction.PageParams.Add("isdetail", false);
                        mdiaction.PageParams.Add("chvoperatorid", data["createdby"]);

                    }
                    else
                    {
                        /***财务-打开明细账***/
                        string s = data.GetValue<string>("atypeid");
                        // The length check keeps Substring from throwing on ids shorter than ten
                        // characters. Ids that start with this fixed ten-character prefix get the
                        // not-supported message.
                        if (s.Length >= 10 && s.Substring(0, 10) == "0000100002")
                        {
                            istrue = true;
                            UIUtils.CheckError(true, "当前选择联查项为固定资产项目，请在对应报表下查询。不支持联查！");
                        }
                        string functionname = data.GetValue<string>("functionname");

                        mdiaction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(Js_SaleListReportBASEAction));

                        mdiaction.PageParams.Add("atypeid", data["atypeid"]); //【科目ID】
                        // Both dates are sent as short date strings, which ToShortDateString
                        // formats using the current culture.
                        mdiaction.PageParams.Add("startdate", data.GetValue<DateTime>("begindate").ToShortDateString()); //【开始时间】
                        mdiaction.PageParams.Add("enddate", data.GetValue<DateTime>("enddate").ToShortDateString());   //【结束时间】
                        mdiaction.PageParams.Add("orderby", "ByDate_a");    //【ByDate_a按日期升序,ByBillNo_a按单据编号升序,ByBillType_a按单据类型升序,ByBillID_a按单据真实过账顺序升序】
                    }

                    #region 都传
                    mdiaction.PageParams.Add("stypeid", data["stypeid"]);//【是否选定系列stypeid】
                    mdiaction.PageParams.Add("operatorid", data["createdby"]);//【操作员ID】
                    #endregion

                    // Opens the chosen page as an MDI child. Only after that is the busy flag
                    // reopened for the next request.
                    mdiaction.ExecuteMDI();

                    istrue = true;
                }));
            }

        }
        /// <summary>
        /// Static, so all UFOPageAction objects share one timer, created when the class is first
        /// used.
        /// </summary>
        public static DispatcherTimer Timer = new DispatcherTimer();

        #endregion


        #region 构造函数
        public UFOPageAction(UFOPageForm form)
            : base(form)
        {

        }
        public UFOPageAction()
        {

        }
        protected override UFOPageForm CreateForm()
        {
            return GamlReader.LoadForm<UFOPageForm>("UFO/UFOPage.gaml");
        }
        #endregion
    }
}
