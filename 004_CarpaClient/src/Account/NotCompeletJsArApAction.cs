/*
 * Lists unsettled receivable and payable bills and lets the user settle the selected one.
 * Initialize fills the date and currency labels from PageParams. The query dialog's result
 * relabels them and refreshes the grid. doJsGc copies the selected row, overwrites the settlement
 * fields, converts the bill type text into numeric balance and bill types, and opens the
 * balance-processing dialog. The grid is then handed to ActionFormEvent together with that dialog.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Plug;
using CarpaServer;
using CarpaServer.Account.Proxy;
using Carpa.Silverlight;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Vch;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

#endregion

namespace CarpaClient.Account
{
    public class NotCompeletJsArApAction : ReportBasePager<NotCompeletJsArApForm, NotCompeletJsArApServiceProxy>
    {

        #region 重写方法

        /// <summary>
        /// 功能号：
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Returns the unsettled AR/AP export flag unchanged, and PrintLimit returns its print
            // counterpart.
            return Limit.LIIMIT_NOTCOMPLETE_ARAP_EXPORT;
        }

        /// <summary>
        /// 功能号：
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIIMIT_NOTCOMPLETE_ARAP_PRINT;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = base.PageParams.GetValue<string>("startdate");
            this.Form.enddate.Text = base.PageParams.GetValue<string>("enddate");
            this.Form.cfullname.Text = base.PageParams.GetValue<string>("cfullname");

        }

        #endregion

        /// <summary>
        ///查询按钮的点击事件
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(NotCompeletJsArApInputAction));
            // Sends notre = 1 to the query dialog before it opens.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (s1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                Form.startdate.Text = data.GetValue<string>("startdate", string.Empty);
                Form.enddate.Text = data.GetValue<string>("enddate", string.Empty);
                Form.cfullname.Text=data.GetValue<string>("cfullname", string.Empty);
                // The grid is refreshed with everything the dialog saved, and a missing label
                // value becomes empty text.
                Form.grid.Pager.Refresh(data);
            };
        }

        /// <summary>
        /// 结算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doJsGc(object sender, EventArgs e)
        {
            //读取当前行数据
            IHashObject selectedItem = this.Form.grid.SelectedRowData;
            // Does nothing when no row is selected.
            if (selectedItem == null) return;

            // All row fields are copied first, and the fixed settlement values below then
            // overwrite the keys they share.
            IHashObject queryParms = new HashObject();

            //复制选中行（存放selectedItem）的数据到queryParms对应字段
            selectedItem.CopyTo(queryParms);

            queryParms["redword"] = 0;
            queryParms["draft"] = false;
            queryParms["ifcheck"] = "t";
            queryParms["details"] = null;
            queryParms["cid"] = selectedItem["cid"];
            // The row's ntotalmoney is passed on under the name ntotalinmoney.
            queryParms["ntotalinmoney"] = selectedItem["ntotalmoney"];
            queryParms["npreferencemoney"] = selectedItem["npreferencemoney"];
            // A row without isbylanvatotype gives 0.
            queryParms["islanvatobalance"] = selectedItem.GetValue<int>("isbylanvatotype", 0);
            // This reads the row's bill type text before it is overwritten. "收款单" gives
            // balancetype 3 and billtype 4; any other text gives 4 and 66. A null billtype makes
            // ToString throw.
            if (queryParms["billtype"].ToString() == "收款单")
            {
                queryParms["balancetype"] = 3;//收款单
                queryParms["billtype"] = 4; //单据类型
            }
            else
            {
                queryParms["balancetype"] = 4;//付款单
                queryParms["billtype"] = 66; //单据类型
            }
            // billdate is passed on as a string built by DateUtils.DateToStr, not as the row's raw
            // value.
            queryParms["billdate"] = DateUtils.DateToStr(selectedItem["billdate"]);//注意转换！！
            // The same company name fills both dealbname and bfullname.
            queryParms["dealbname"] = selectedItem["btypeid_fullname"];//销售公司
            queryParms["bfullname"] = selectedItem["btypeid_fullname"];//销售公司
            queryParms["efullname"] = selectedItem["etypeid_fullname"]; ;//员工
            queryParms["sfullname"] = selectedItem["stypeid_fullname"]; ;//部门
                //业务冲帐 
                PageAction action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(BalanceProcessAction));
                // The balance-processing dialog receives every settlement field through its
                // PageParams.
                queryParms.CopyTo(action.PageParams);
                action.ExecuteModal();
                //刷新处理
                new ActionFormEvent().doClosedRefreshPage(this.Form.grid,action);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public NotCompeletJsArApAction(NotCompeletJsArApForm form)
            :  base(form)
        {
        }

        public NotCompeletJsArApAction()
            : base()
        {
        
        }

        /// <summary>
        /// 重写CreateForm方法
        /// </summary>
        /// <returns>返回PageForm</returns>
        protected override NotCompeletJsArApForm CreateForm()
        {
            // The form layout is loaded from this gaml path.
            return GamlReader.LoadForm<NotCompeletJsArApForm>("Account/NotCompeletJsArAp.gaml");
        }

    }
}
