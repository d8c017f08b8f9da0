/*
 * Drives a sales-distribution report whose grouping is chosen by the nflag page parameter (B, D,
 * K, E or AREA). Initialize sets titles and labels from nflag. The export and print permissions
 * are looked up per nflag, and doLoading picks the grid config id the same way. Row handlers open
 * a modal condition form, and once it raises Ok they open a line or detail report in an MDI
 * window, with parameters taken from the pager's query parameters. doonchange and doorderyby
 * refresh the grid with updated parameters.
 */
using System;
using System.Collections.Generic;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaClient.Common;
using SelneFen.Stat;

namespace CarpaClient.Stat
{
    public class PTypeSaleDistributingListAction : ReportBasePager<PTypeSaleDistributingListForm, PTypeSaleDistributingListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // Missing dates fall back to empty strings rather than failing.
            base.Form.lblStartDate.Text = base.PageParams.GetValue<string>("startdate", "");
            base.Form.lblendDate.Text = base.PageParams.GetValue<string>("enddate", "");
            string strnflag = base.PageParams.GetValue<string>("nflag", "");
            string title = "";
            string pgLabel = "";
            // An nflag outside the five known codes leaves title and pgLabel empty, so the form
            // title, report names and summary label are all set to empty text.
            switch (strnflag)
            {
                case "B":
                    title = "单位销售分布树型表";
                    pgLabel = "单位信息";
                    break;
                case "D":
                    title = "部门销售分布树型表";
                    pgLabel = "部门信息";
                    break;
                case "K":
                    title = "仓库销售分布树型表";
                    pgLabel = "仓库信息";
                    break;
                case "E":
                    title = "职员销售分布树型表";
                    pgLabel = "职员信息";
                    break;
                case "AREA":
                    title = "地区销售分布树型表";
                    pgLabel = "地区信息";
                    break;
                default:
                    break;
            }
            base.Form.Title = title;
            base.Form.lblReport.Text = title;
            base.Form.tAllReport.ReportName = title;
            base.Form.tReport.ReportName = title;
            base.Form.pgCustomer.SummaryLabel = pgLabel;
            // fpg is queued on the form's dispatcher, so it runs after Initialize returns rather
            // than inline.
            base.Form.Dispatcher.BeginInvoke(fpg);
        }

        /// <summary>
        /// Returns the Limit flag mapped to the current nflag, for example
        /// LIMIT_KTYPE_SALE_DIST_EXPORT for "K". An nflag with no entry returns true. The map is
        /// rebuilt on every call.
        /// </summary>
        public override bool ExportLimit()
        {
            string strnflag = base.PageParams.GetValue<string>("nflag", "");
            Dictionary<string, bool> dics = new Dictionary<string, bool>();
            dics.Add("B", Limit.LIMIT_BTYPE_SALE_DIST_EXPORT);
            dics.Add("D", Limit.LIMIT_DEPARTMENT_SALE_DIST_EXPORT);
            dics.Add("K", Limit.LIMIT_KTYPE_SALE_DIST_EXPORT);
            dics.Add("E", Limit.LIMIT_EMPLOYEE_SALE_DIST_EXPORT);
            dics.Add("AREA", Limit.LIMIT_AREATYPE_SALE_DIST_EXPORT);
            bool isLimit = false;
            if (dics.TryGetValue(strnflag, out isLimit))
            {
                return isLimit;
            }
            else return true;
        }
        /// <summary>
        /// Same lookup as ExportLimit, using the print flags. An unmatched nflag also returns true
        /// here.
        /// </summary>
        public override bool PrintLimit()
        {
            string strnflag = base.PageParams.GetValue<string>("nflag", "");
            Dictionary<string, bool> dics = new Dictionary<string, bool>();
            dics.Add("B", Limit.LIMIT_BTYPE_SALE_DIST_PRINT);
            dics.Add("D", Limit.LIMIT_DEPARTMENT_SALE_DIST_PRINT);
            dics.Add("K", Limit.LIMIT_KTYPE_SALE_DIST_PRINT);
            dics.Add("E", Limit.LIMIT_EMPLOYEE_SALE_DIST_PRINT);
            dics.Add("AREA", Limit.LIMIT_AREATYPE_SALE_DIST_PRINT);
            bool isLimit = false;
            if (dics.TryGetValue(strnflag, out isLimit))
            {
                return isLimit;
            }
            else return true;
        }

        /// <summary>
        /// Only nflag is passed on, so the input form is opened modally for the same grouping, with
        /// this form as owner.
        /// </summary>
        public void doInput(object sender, EventArgs e)
        {
            IHashObject param = base.Form.PageParams;
            ActionFormEvent af = new ActionFormEvent();
            IHashObject paramInput = new HashObject();
            paramInput["nflag"] = param["nflag"];
            af.doExecuteModal(ObjectFactory.Create<PageAction>(typeof(PTypeSaleDistributingInputAction)), paramInput, base.Form);
        }
        public void doShowLine(object sender, EventArgs e)
        {
            // No selected row means the handler does nothing.
            IHashObject data = base.Form.grid.SelectedRowData;
            if (data == null) return;   //空单据时不动作

            // Works on a copy of the pager's query parameters, so the reads below leave the
            // pager's own set untouched.
            IHashObject para = base.Form.grid.Pager.QueryParams.Clone();

            string dTypeId = "";
            string bTypeId = "";
            string dealBTypeId = string.Empty;
            string eTypeId = "";
            string kTypeId = "";
            string areaTypeId = "";
            // For "B" the customer ids come from btypeid and dealbtypeid. Every other known flag
            // copies strbasetypeid into its one matching id, and the remaining ids stay empty
            // strings.
            switch (para["nflag"].ToString())
            {   
                case "D":
                    dTypeId = para["strbasetypeid"].ToString();
                    break;
                case "B":
                    
                    bTypeId = para.GetValue<string>("btypeid", "");
                    dealBTypeId = para.GetValue<string>("dealbtypeid", "");
                    break;
                case "E":
                    eTypeId = para["strbasetypeid"].ToString();
                    break;
                case "K":
                    kTypeId = para["strbasetypeid"].ToString();
                    break;
                case "AREA":
                    areaTypeId = para["strbasetypeid"].ToString();
                    break;
                default:
                    break;
            }

            // The condition form is captured before ExecuteModal so that its Ok handler can be
            // attached further down.
            PageAction act = ObjectFactory.Create<PageAction>(typeof(ShowLineConditionAction));
            Form actinline = act.Form;
            // The condition form is told to work on the ptype table and the selected row's typeid.
            act.PageParams.Add("dbname", "ptype");
            act.PageParams.Add("typeid", data["typeid"]);
            act.ExecuteModal();

            IHashObject hashLineParams = new HashObject();
            hashLineParams["startDate"] = para["startdate"];
            hashLineParams["endDate"] = para["enddate"];
            hashLineParams["dTypeId"] = dTypeId;
            hashLineParams["bTypeId"] = bTypeId;
            hashLineParams["eTypeId"] = eTypeId;
            hashLineParams["kTypeId"] = kTypeId;
            hashLineParams["areatypeid"] = areaTypeId;
            hashLineParams["billType"] = para["billtype"];
            hashLineParams["nType"] = para["nType"];
            hashLineParams["nflag"] = para["nflag"];
            hashLineParams["Stypeid"] = para["stypeid"];
            hashLineParams["dealbtypeid"] = dealBTypeId;

            // Null or empty category and product filters are normalised to "".
            hashLineParams["ptypecategoryid"] = string.IsNullOrEmpty(para.GetValue<string>("ptypecategoryid")) ? "" : para.GetValue<string>("ptypecategoryid");
            hashLineParams["queryptypeids"] = string.IsNullOrEmpty(para.GetValue<string>("queryptypeids")) ? "" : para.GetValue<string>("queryptypeids");
            // checkzero is forwarded only for "B" and "AREA", and it comes from this action's
            // PageParams, not from the pager's query.
            if (para["nflag"].ToString() == "B" || para["nflag"].ToString() == "AREA")
                hashLineParams["checkzero"] = base.PageParams["checkzero"];


            actinline.Ok += (sendLine, eLine) =>
            {
                IHashObject dataLine = actinline.SaveData();
                // intvalue "1" sends the placeholder product id "00000". Any other value sends the
                // selected row's typeid.
                if (dataLine["intvalue"].ToString() == "1")
                {
                    hashLineParams["pTypeId"] = "00000"; //非商品图
                }
                else
                {
                    hashLineParams["pTypeId"] = data["typeid"];                        //是商品图
                }
                hashLineParams["intValue"] = dataLine["intvalue"];
                ActionFormEvent af = new ActionFormEvent();
                // The line report opens as an MDI child, with the parameters gathered above plus
                // the choice made on the condition form.
                af.doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(PTypeSaleDistributingLineAction)), hashLineParams, base.Form);
            };
        }
        public void doShowDetail(object sender, EventArgs e)
        {

            // Same guard as doShowLine: nothing happens without a selected row.
            IHashObject data = base.Form.grid.SelectedRowData;
            if (data == null) return;   //空单据时不动作

            PageAction action = ObjectFactory.Create<PageAction>(typeof(SearchMoreInfoAllAction));
            Form actionForm = action.Form;
            // This refers to the pager's live query parameters, not a copy, so the handler below
            // reads their values at the moment Ok fires.
            IHashObject hashParams = base.Form.grid.Pager.QueryParams;
            action.PageParams.Add("strFlag", hashParams["nflag"]);
            action.PageParams.Add("strBaseId", hashParams["strbasetypeid"]);

            action.ExecuteModal();
            // The detail report's ptypeid comes from the selected grid row, while strBaseId comes
            // from the typeid returned by the search form.
            actionForm.Ok += (sendDetail, eDetail) =>
            {
                IHashObject formData = actionForm.SaveData();

                PageAction act = ObjectFactory.Create<PageAction>(typeof(PTypeSaleDistributingDetailAction));
                IHashObject p = new HashObject();
                p["startDate"] = hashParams["startdate"];
                p["endDate"] = hashParams["enddate"];
                p["ptypeid"] = data["typeid"];
                p["strBaseId"] = formData["typeid"];
                p["nflag"] = hashParams["nflag"];
                p["billtype"] = hashParams["billtype"];
                p["nType"] = hashParams["nType"];
                p["Stypeid"] = hashParams["stypeid"];
                p["ptypecategoryid"] = hashParams["ptypecategoryid"];
                p["queryptypeids"] = string.IsNullOrEmpty(hashParams.GetValue<string>("queryptypeids")) ? "" : hashParams.GetValue<string>("queryptypeids");
                // btypeid is passed only for the "B" grouping. Other groupings get an empty
                // string.
                if (hashParams["nflag"].ToString() == "B")
                {
                    p["btypeid"] = hashParams["btypeid"];
                }
                else
                {
                    p["btypeid"] = "";
                }
                // The detail action gets a fresh parameter set, which replaces its PageParams
                // wholesale before it opens as an MDI child.
                act.PageParams = p;

                act.ExecuteMDI();
            };

        }
        public void doCustomerPageIndexChanged(object sender, EventArgs e)//子行列表翻页
        {
            // Paging of the child rows is delegated to MultiHeadPagerEvent, which uses "bpageno"
            // as the page-number key.
            new MultiHeadPagerEvent().doPagerIndexChanged(sender as DataPager, "bpageno", this.Form.grid);
        }
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            // Hands the loaded summary grid and the pgCustomer pager to MultiHeadPagerEvent.
            new MultiHeadPagerEvent().doSummaryLoaded(sender as XWGrid, this.Form.pgCustomer);
        }

        // 完整报表执行前的用户提示
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // 获得引发 Click 事件的 Button 对象, 从而得到 Action 对象
            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的分布状况，本打印最多提供打印256列，如果数据量大" + "\n\n"
                        + "可能导致打印管理器无法响应，是否继续？",
                        delegate ()
                        {
                            (((sender) as Button).Action as IAction).Execute();
                        });
        }

        // 行鼠标进入事件(不监视行列表父子行改变事件)
        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // 设置列之间的父子关系
            SetTipFatherListTraveler setFatherListTraveller = new SetTipFatherListTraveler();
            // The traveler receives the raw sender and event arguments and sets the tips itself.
            setFatherListTraveller.Set(sender, e);
        }

        public void doLoading(object sender, EventArgs e)
        {
            // Grid config ids run 1 to 5 for B, D, K, E and AREA. An unknown nflag leaves 0.
            int configid = 0;
            switch (base.PageParams.GetValue<string>("nflag", ""))
            {
                case "B":
                    configid = 1;
                    break;
                case "D":
                    configid = 2;
                    break;
                case "K":
                    configid = 3;
                    break;
                case "E":
                    configid = 4;
                    break;
                case "AREA":
                    configid = 5;
                    break;
                default:
                    break;
            }
            base.Form.grid.ConfigID = configid;

        }
        public void doonchange(object sender, EventArgs e)
        {
            IHashObject para = base.Form.SaveData();
            // The unit toggle is cast to bool and turned into the text "True" or "False" before
            // the pager refresh.
            para["unitconvert"] = (bool)base.Form.unit.Value+"";
            base.Form.grid.Pager.Refresh(para);
        }

        /// <summary>
        /// 排序
        /// </summary>
        internal void doorderyby(object sender, EventArgs e)
        {
            // The sort choice is written into this action's own PageParams, so later refreshes
            // that use PageParams keep it.
            var action = ObjectFactory.Create<PageAction>(typeof(DistributingOrderbyAction));
            action.ExecuteModal();
            action.Form.Ok += (sendSort, eSort) =>
            {
                IHashObject data = action.Form.SaveData();
                this.PageParams["sort"] = data["sort"];
                this.PageParams["ck"] = data["ck"];
                // The refresh passes this action's PageParams with sort and ck already set.
                GridPagerRefresh.doGridPagerRefresh(this.PageParams, null, null, this.Form.grid);
            };
        }
        #region Constructors

        /// <summary>
        /// 初始化 <see cref="PTypeSaleDistributingListAction"/> 类的新实例。
        /// </summary>
        /// <param name="form">将此行为绑定到指定窗体。</param>					
        public PTypeSaleDistributingListAction(PTypeSaleDistributingListForm form) : base(form) { }
        /// <summary>
        /// 初始化 <see cref="PTypeSaleDistributingListAction"/> 类的新实例。
        /// </summary>
        public PTypeSaleDistributingListAction() : base() { }
        #endregion

        #region Create Form
        protected override PTypeSaleDistributingListForm CreateForm()
        {
            // The report layout is loaded from Stat/PTypeSaleDistributingList.gaml.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PTypeSaleDistributingListForm>("Stat/PTypeSaleDistributingList.gaml");
        }
        #endregion

        /// <summary>
        /// Any exception raised while turning on AutoDisableFormWhenLoading is swallowed, so the
        /// report still opens without that setting.
        /// </summary>
        private void fpg() {
            try
            {
                base.Form.grid.Pager.AutoDisableFormWhenLoading = true;
            }
            catch (Exception)
            { }
        }
    }
}
