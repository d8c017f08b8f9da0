/*
 * Serves one report page for both income and expense queries, choosing the mode from the form's
 * type value. That value picks the export and print permissions and the function id for the line
 * view. PageParams["type"] picks the grid ConfigID and the detail configid. The query dialog
 * receives the current type, and its result relabels the branch and date headers and refreshes the
 * grid under renamed query fields. Other handlers open the line view, the source bill, a new
 * income or expense entry, and a branch picker that refreshes the form.
 */
#region using

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

#endregion

namespace CarpaClient.Account
{
    public class IncExpListBaseAction : ReportBasePager<IncExpListBaseForm, IncExpListBaseServiceProxy>
    {

        #region 重写方法

        /// <summary>
        /// 功能号：
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // "expense" selects the expense flags. Any other value, "income" included, falls to
            // the income flags, and a null Value makes ToString throw. PrintLimit follows the same
            // rule.
            string value = ((object)this.Form.type.Value).ToString();
            //LIMIT_INCOME_SEARCH_EXPORT 收入查询导出
            //LIMIT_EXPENSE_SEARCH_EXPORT 费用查询导出
            if (value == "expense")
                return Limit.LIMIT_EXPENSE_SEARCH_EXPORT;
            else
                return Limit.LIMIT_INCOME_SEARCH_EXPORT;
        }

        /// <summary>
        /// 功能号：
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            string value = ((object)this.Form.type.Value).ToString();
            //LIMIT_INCOME_SEARCH_PRINT 收入查询打印
            //LIMIT_EXPENSE_SEARCH_PRINT 费用查询打印 
            if (value == "expense")
                return Limit.LIMIT_EXPENSE_SEARCH_PRINT;
            else
                return Limit.LIMIT_INCOME_SEARCH_PRINT;
        }

        /// <summary>
        /// 页面初始化事件
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The branch label is shown only when SysData.IfSType is true.
            this.Form.sfullname.IsVisible = SysData.IfSType;
        }
        #endregion

        #region 控件事件

        /// <summary>
        /// 双击数据行打开对应单据查看单据明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowLine(object sender, System.EventArgs e)
        {
            //根据类型区分功能号 费用00004； 收入00003
            //费用类型 expense 
            //收入类型 income 
            string value = ((object)this.Form.type.Value).ToString();
            // For example, "expense" gives "00004", while "income" or any other text gives
            // "00003".
            string functionId = "";
            switch (value)
            {
                case "expense":
                    functionId = "00004";
                    break;
                default:
                    functionId = "00003";
                    break;
            }
            // The line view is keyed by atype, atypeid and typeid, and the function id chosen
            // above is passed along.
            new LineTwoTraveler("atype", "atypeid","typeid", functionId).ShowLine(this.Form.grid, CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(IncExpLineBaseAction)));
        }

        /// <summary>
        /// 双击数据行打开对应原始单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, System.EventArgs e)
        {
            //0 所有类型单据翻译  1 收入类型单据翻译  2 费用类型单据翻译
            this.Form.grid.Pager.QueryParams["configid"] = (base.PageParams==null?0:base.PageParams.GetValue<string>("type") == "income" ? 1 : 2);
            // The configid set just above reads as PageParams null ? 0 : (type == "income" ? 1 :
            // 2). So 0 appears only when there are no PageParams, and a missing or "expense" type
            // gives 2.
            new DetailTwoTraveler("atypeid", "typeid").ShowDetailNoDateRange(this.Form.grid, CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(IncExpDetailBaseAction)));
        }

        /// <summary>
        /// 录入其他收入单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInput(object sender, System.EventArgs e)
        {
            var action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(IncExpInputAction));
            // The entry dialog gets the same type value that decides this page's mode.
            action.PageParams["type"] = this.Form.type.Value;
            action.ExecuteModal();
            //使用默认刷新
        }

        /// <summary>
        /// 鼠标进入弹出飘浮窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        /// <summary>
        /// 单据收支类型
        /// </summary>
        public void DoLoading(object sender, EventArgs e)
        {
            // Uses the same income → 1, else → 2 rule as doShowDetail, but without its null check,
            // so PageParams must be set by then.
            this.Form.grid.ConfigID = base.PageParams.GetValue<string>("type") == "income" ? 1 : 2;
        }

        /// <summary>
        ///机构查询事件
        /// </summary>
        public void doShowStypeSelect(object sender, EventArgs e)
        {
            var action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(AccountStypeInputAction));
            // Here the Ok handler is attached before the dialog runs, unlike doGridPagerRefresh.
            action.Form.Ok+=(obj,cancel)=>{
                IHashObject data = action.Form.SaveData();
                // Only stypeid is stored. Form.Refresh then reloads using the updated PageParams.
                this.PageParams["stypeid"] = data.GetValue<string>("stypeid");
                Form.Refresh();
            };
            action.ExecuteModal();  
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public IncExpListBaseAction(IncExpListBaseForm form)
            : base(form)
        {
        }

        public IncExpListBaseAction()
            : base()
        {
        
        }

        #region 重写事件

        /// <summary>
        /// 查询按钮的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            var action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(IncExpInputAction));
            IHashObject data = new HashObject();
            data["notre"] = 1;
            // inputflag comes from the page's type, with "" when that type is missing.
            data["inputflag"] = base.PageParams.GetValue<string>("type",""); ;
            // "notre", "inputflag" and "type" all go to the dialog before it opens.
            action.PageParams = data;
            // The dialog's type comes from the form control, which can differ from
            // PageParams["type"].
            action.PageParams["type"] = this.Form.type.Value;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject datas = action.Form.SaveData();
                // When no branch is chosen, whether the key is missing or its value is empty, the
                // header shows the "all branches under control" text.
                if (string.IsNullOrEmpty(datas.GetValue<string>("sfullname")))
                {
                    this.Form.sfullname.Text = "所辖分支机构";
                }
                else
                {
                    this.Form.sfullname.Text = datas["sfullname"].ToString();
                }
                // The date header here has no parentheses, unlike the other list pages.
                this.Form.cxrq.Text = datas["startdate"].ToString() + "至" + datas["enddate"].ToString();
                // The two lists have seven names each and line up by position: startdate goes with
                // billdatebegin, enddate with billdateend, and type with querytype. Keep both
                // lists the same length and order.
                GridPagerRefresh.doGridPagerRefresh(datas, "startdate,enddate,stypeid,btypeid,etypeid,atypeid,type", 
                    "billdatebegin,billdateend,stypeid,btypeid,etypeid,atypeid,querytype", Form.grid);
            };
        }


        /// <summary>
        /// 重写CreateForm方法
        /// </summary>
        /// <returns>返回PageForm</returns>
        protected override IncExpListBaseForm CreateForm()
        {
            // The form layout is loaded from this gaml path.
            return GamlReader.LoadForm<IncExpListBaseForm>("Account/IncExpListBase.gaml");
        }
        #endregion
    }
}
