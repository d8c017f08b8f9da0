/*
 * Shows a paged tree report of deliveries. Initialize fills the date range and two warehouse
 * labels from the page parameters. Export and print depend on two limit flags. doShowDetail and
 * doShowBill both open DeliveryDetailQueryAction for the selected grid row through
 * DetailTwoTraveler. doShowLine opens DeliveryLineAction through LineTraveler, and doInput opens
 * the condition page modally.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Common;
using CarpaClient;
using CarpaServer.Pos.Proxy;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.Pos
{
    public class DeliveryTreeListAction : ReportBasePager<DeliveryTreeListForm, DeliveryTreeListServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
            // Dates missing from the page parameters leave the boxes empty.
            this.Form.startdate.Text = this.PageParams.GetValue<string>("startdate", "");
            this.Form.enddate.Text = this.PageParams.GetValue<string>("enddate", "");
            // For user "00001", the warehouse fields keep whatever the layout gives them. For
            // anyone else, a passed name is wrapped in 【】, and an empty one shows 【所辖仓库】. For
            // example, kfullname "Main" shows "【Main】".
            if (UserInfo.UserID != "00001")
            {
                //所辖仓库
                this.Form.ktypeid1.Text = string.IsNullOrEmpty(this.PageParams.GetValue<string>("kfullname1", "")) ? "【所辖仓库】" : "【" + this.PageParams.GetValue<string>("kfullname1", "") + "】";
                this.Form.ktypeid.Text = string.IsNullOrEmpty(this.PageParams.GetValue<string>("kfullname", "")) ? "【所辖仓库】" : "【" + this.PageParams.GetValue<string>("kfullname", "") + "】";
            }
           
        }

        #region 根据模块编码决定是否进行操作

        /// <summary>
        /// 根据模块编码决定是否导出Excel
        /// </summary>
        /// <returns>布尔值</returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_ERP_POS_TRANS_PTYPE_QUERY_EXPORT;
        }
        /// <summary>
        /// 根据模块编码决定是否打印
        /// </summary>
        /// <returns>布尔值</returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_ERP_POS_TRANS_PTYPE_QUERY_PRINT;
        }
        #endregion

        /// <summary>
        /// 显示明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, EventArgs e)
        {            
            // The grid's ptypeid and typeid values drive the detail page, which opens under this
            // form's Action.
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(DeliveryDetailQueryAction)), this.Form.Action);
        }

        /// <summary>
        /// 显示线图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowLine(object sender, EventArgs e)
        {
            PageAction subExecutor = ObjectFactory.Create<PageAction>(typeof(DeliveryLineAction));
            // The line chart is keyed on ptype and typeid, with an empty third argument.
            new LineTraveler("ptype", "typeid", "").ShowLine(this.Form.grid, subExecutor);
        }


        /// <summary>
        /// 打开录入页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInput(object sender, EventArgs e)
        { 
            //打开录入页面
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DeliveryTreeListInputAction));
            // No Ok handler is attached here, so this method never refreshes the grid.
            action.ExecuteModal();
        }


        /// <summary>
        /// This opens the same detail page, with the same keys, as doShowDetail.
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            new DetailTwoTraveler("ptypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(DeliveryDetailQueryAction)), this.Form.Action);
        }



        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="form">整单表单</param>
        public DeliveryTreeListAction(DeliveryTreeListForm form)
            : base(form)
        {
        }
        /***** 需要手动添加的代码 *****/
        public DeliveryTreeListAction()
        {
        }

        protected override DeliveryTreeListForm CreateForm()
        {
            //需要加载的gaml文件
            return GamlReader.LoadForm<DeliveryTreeListForm>("Pos/DeliveryTreeList.gaml");
        }


    }
}
