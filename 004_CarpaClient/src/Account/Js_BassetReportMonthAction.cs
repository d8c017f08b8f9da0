/*
 * Sets up the query page for the fixed-asset situation report, on top of the shared paged-report
 * base class, which supplies the form, the service proxy and the page parameters. The toolbar
 * handlers change the page parameters "stypeid", "sfullname", "leveal" and "hidezero" and then
 * refresh the form, so the next query uses them. The detail handler checks the focused row against
 * several blocked account codes and types before it opens a drill-down page. Historical
 * fixed-asset accounts ask the service what the current conditions cover, and then open either the
 * asset-card history list or the ordinary two-level detail list.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Collections;
using System.Collections.Generic;
using CarpaClient.Plug;
using CarpaClient.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.Account
{
    /// <summary>
    /// 固定资产情况表查询条件.
    /// </summary>
    public class Js_BassetReportMonthAction : ReportBasePager<Js_BassetReportMonthForm, Js_BassetReportMonthServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The account-name field is shown only when the system uses the separate account type
            // flag in SysData.IfSType.
            Form.sfullname.IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            // Export is allowed only when the user has the asset query export permission.
            return Limit.LIMIT_ASSET_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            // Printing is allowed only when the user has the asset query print permission.
            return Limit.LIMIT_ASSET_SEARCH_PRINT;
        }
        /// <summary>
        /// 取得明细表数据输出数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGetReportMasterData(Object sender, ReportGetMasterDataEventArgs e)
        {
            // Takes the last row of the grid's current data as the report's master data, so a grid
            // of 5 rows supplies row index 4; an empty or null source leaves e.Data unset.
            IList res = Form.grid.DataSource;
            if (res != null && res.Count > 0)
            {
                e.Data = (IHashObject)res[res.Count - 1];
            }


        }
        ///  <summary>
        /// //查看明细
        ///  </summary>
        ///   <param name="sender">参数 </param>
        ///   <param name="e">参数 </param>
        public void doShowDetail(Object sender, System.EventArgs e)
        {   
            // The focused column is read but not used further in this method.
            Column col = Form.grid.FocusedColumn;
            IHashObject data = Form.grid.SelectedRowData;
            // Without a selected row or without an "ntypeid" there is nothing to drill into, so
            // the method returns silently.
            if (data==null) return;
            string usercode = "";   //账户代码
            string fullname = "";   //账户名称
            // The codes are wrapped in commas so that matching is on whole codes: usercode "02" is
            // searched as ",02," and matches, while "021" is searched as ",021," and does not.
            string strNoDetail = ",90,987,02,2121,05,3101,3131,3141,";
            string ntype = string.Empty;
            //账户类别
            if (data["ntypeid"] == null) return;
            usercode = data["usercode"].ToString();
            usercode = (usercode == null) ? "" : usercode;
            fullname = data["fullname"].ToString().Trim();
            //账户类别
            ntype = data.GetValue<string>("ntypeid").ToString();
            if (usercode == "" && fullname == "")
            {
                UIUtils.CheckError(true, "请选择相应科目查看明细！");
                return;
            }
            // A row whose code is in the blocked list above gets an error message.
            UIUtils.CheckError(strNoDetail.Contains(string.Format(",{0},", usercode)), fullname + "科目不能查看明细！");
            //存货类不能查看明细
            UIUtils.CheckError((ntype == "0000100005" || ntype == "0000200001" || ntype == "00001" || ntype == "00002" || ntype == "00005" || ntype == "0000500002" || ntype == "0000500005"), fullname + "科目不能查看明细！");

            string msg = "将会显示【" + fullname + "】科目的明细单据\n\n是否确定继续 ？";
            // The service maps the account type to its user code, and code "2211" is refused with
            // a plain message box.
            string usercode1 = Service.GetUserCode(ntype);
            if (usercode1 == "2211")
            {
                MessageBox.Show(fullname + "科目不能查看明细！");
                return;

            }
            // The account filter falls back to "00001" when the page has no "stypeid".
            string stypeid1 = this.PageParams.GetValue<string>("stypeid", "00001");

            //历史科目明细额外处理
            if (ntype == "0000100002")
            {
                // The service classifies the current end date, zero-hiding flag and account
                // filter: 2 blocks the drill-down, 1 opens the history list, and any other value
                // falls through to the normal detail path below.
                int re = Service.GetDataCase(this.PageParams.GetValue<string>("enddate"), this.PageParams.GetValue<int>("hidezero", 0), stypeid1);
                //查询条件中同时包含固定资产账户和其他固定资产项目母项账户
                if (re == 2)
                {
                    UIUtils.CheckError(true, "该合计包含固定资产项目和卡片数据，不能查看明细，请按分支机构分别查询");
                    return;
                }
                //查询条件中包含固定资产账户
                if (re == 1)
                {
                    // The history list needs its own permission, on top of the report's
                    // permissions.
                    if (!Limit.LIMIT_FIXED_HISTORY_SEARCH)
                    {
                        UIUtils.CheckError(true, "当前用户没有权限查看【" + fullname + "】历史记录列表!");
                        return;
                    }
                    msg = "将会显示【" + fullname + "】历史记录列表\n\n是否确定继续 ？";

                    MessageBox.Confirm(msg, result =>
                    {
                        if (result)
                        {
                            string ids = Service.GetHistoryIds(stypeid1, PageParams.GetValue<string>("enddate"));
                            // An empty id list is replaced by "-1", so the history page always
                            // receives a non-empty "ids" value.
                            ids = string.IsNullOrEmpty(ids) ? "-1" : ids;
                            IHashObject pars = new HashObject();
                            pars["stypeid"] = stypeid1;
                            pars["dtypeid"] = "";
                            pars["cardids"] = "";
                            pars["categoryid"] = "";
                            pars["businesstypeid"] = "";
                            pars["assetsstate"] = "1,2,3,4,5,";
                            pars["ids"] = ids;
                            PageAction action = ObjectFactory.Create<PageAction>(typeof(FixedassetscardHistoryAction));
                            action.PageParams = pars;
                            action.ExecuteMDI();
                        }
                    });
                    // Returning here keeps the normal detail confirmation below from also being
                    // shown.
                    return;
                }
            }
            //其他科目用现有逻辑
            MessageBox.Confirm(msg, result =>
            {
                // The config id is written to the grid's query parameters whether or not the user
                // confirms.
                Form.grid.Pager.QueryParams["configid"] = 2;
                if (result)
                {
                    Form.grid.Pager.QueryParams["limit"] = "ASSET_SEARCH";
                    // The traveler receives the two column names and opens the sales list report
                    // action as the detail page for the focused grid row.
                    DetailTwoTraveler traveler = new DetailTwoTraveler("atypeid", "ntypeid");
                    traveler.ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(Js_SaleListReportBASEAction)));
                }
            });
        }

        /// <summary>
        /// 账户选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowStypeSelect(Object sender, System.EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction));
            // Tells the account picker which permission applies to this report.
            action.PageParams["input"] = "LIMIT_ASSET_SEARCH";
            // When separate account types are in use, the picker returns an account id, a name and
            // a level, and all three are stored; otherwise only the level is kept and the picker
            // gets the extra "pro" parameter.
            if (SysData.IfSType)
            {
                action.Form.Ok += delegate(Object obj, System.ComponentModel.CancelEventArgs cancel)
                {
                    IHashObject retval = action.Form.SaveData();
                    this.PageParams["stypeid"] = retval.GetValue<string>("stypeid");
                    this.PageParams["sfullname"] = retval.GetValue<string>("sfullname");
                    this.PageParams["leveal"] = retval.GetValue<string>("leveal");
                    Form.Refresh();
                };
                action.ExecuteModal();
            }
            else
            {
                action.PageParams["pro"] = "v31";
                action.Form.Ok += delegate(Object obj, System.ComponentModel.CancelEventArgs cancel)
                {
                    IHashObject retval = action.Form.SaveData();
                    this.PageParams["leveal"] = retval.GetValue<string>("leveal");
                    Form.Refresh();
                };
                action.ExecuteModal();
            }
        }
        /// <summary>
        /// 切换0值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ToggleZeroClick(object sender, EventArgs e)
        {
            // Flips the flag between 1 and 0: a current value of 1 becomes 0, and any other value
            // becomes 1. The button text is set to the action the next click will perform.
            int hidezero = this.PageParams.GetValue<int>("hidezero");

            if (hidezero == 1)
            {
                Form.btnToggleZero.Text = "隐藏余额0的项目";
                this.PageParams["hidezero"] = 0;
            }
            else
            {
                Form.btnToggleZero.Text = "显示余额0的项目";
                this.PageParams["hidezero"] = 1;
            }

             Form.Refresh();

        }

   
        /// <summary>
        /// 科目级次设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ItemLevelClick(Object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AcItemLevealAction));
            // The level chosen in the dialog replaces "leveal", and the form is refreshed to apply
            // it.
            action.Form.Ok += delegate(Object obj, System.ComponentModel.CancelEventArgs cancel)
                {
                    IHashObject retval = action.Form.SaveData();
                    this.PageParams["leveal"] = retval.GetValue<string>("leveal");
                    Form.Refresh();
                };
            action.ExecuteModal();
        }

        public Js_BassetReportMonthAction(Js_BassetReportMonthForm form)
            : base(form)
        {
        }

        public Js_BassetReportMonthAction()
        {
        }

        protected override Js_BassetReportMonthForm CreateForm()
        {
            // The form layout is loaded from the GAML file at this path.
            return GamlReader.LoadForm<Js_BassetReportMonthForm>("Account/Js_BassetReportMonth.gaml");
        }
    }
}
