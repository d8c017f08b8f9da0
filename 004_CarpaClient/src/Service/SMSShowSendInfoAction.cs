/*
 * Shows the result of an SMS send query, with a label giving total, failed and succeeded counts.
 * On load, the counts come from the countlist entry in the server context. Querying again opens
 * SMSSendInfoParmsAction modally with show set to 1. When that dialog reports Ok, its data becomes
 * this page's parameters, the grid is refreshed and the counts are recomputed in the GetRes
 * callback.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using CarpaClient.Service;
using CarpaServer.Service;
using CarpaClient.Common;
using System.IO;
using CarpaClient.Plug;

namespace CarpaClient.Service
{
	
	[PageModule("SmsSendInfo")]
	public class SMSShowSendInfoAction : ReportBasePager<SMSShowSendInfoForm, SMSShowSendInfoServiceProxy> 
	{
        
		public override void Initialize()
        { 
            base.Initialize();
		}
        #region 重新点击
        /// <summary>
        /// 点击查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doGridPagerRefresh(object sender, EventArgs e)
        {
          var action=CarpaClient.Plug.ObjectFactory.Create<SMSSendInfoParmsAction>(typeof(SMSSendInfoParmsAction));
            IHashObject parms = new HashObject();
            parms["show"] = "1";
            action.PageParams = parms;
            action.ExecuteModal();

            // The Ok handler reads the dialog's saved form data, so the entered criteria drive
            // both the grid refresh and the count query.
            action.Form.Ok += (sender1, e1) =>
            {
                var data = action.Form.SaveData();

                data.CopyTo(this.PageParams);
                GridPagerRefresh.doGridPagerRefresh(data,null,null,this.Form.grid);

                // GetRes reports through a callback, and the label is updated only when that
                // callback runs.
                this.Service.GetRes(this.PageParams, (list) =>
                {
                    int count_z = 0;//总数
                    int count_w=0;//未成功
                    int count_y=0;//已成功
                    // Every row adds to the total; rows whose state is exactly the success text
                    // add to succeeded and those with the failure text add to failed. Any other
                    // state counts only in the total, e.g. success, failure and pending give 3, 1
                    // and 1.
                    foreach (Carpa.Collections.IHashObject obj in list)
                    {
                        if (obj.GetValue<string>("state") == "发送成功") count_y++;
                        if (obj.GetValue<string>("state") == "发送失败") count_w++;
                        count_z++;
                    }
                    this.Form.lblshowcount.Text = "发送数量：" + count_z + "条  未发送数量:" + count_w + "条  发送成功：" + count_y + "条";

                });

            };

        }
        #endregion

        #region 加载赋值
        internal void DOLoad(object sender, EventArgs e)
        {
            // Expects the server context to already hold a list under countlist; each item is read
            // as a hash object.
            IList list = (IList)ServerContext["countlist"];


            int count_z = 0;//总数
            int count_w = 0;//未成功
            int count_y = 0;//已成功
            foreach (IHashObject obj in list)
            {
                if (obj.GetValue<string>("state") == "发送成功") count_y++;
                if (obj.GetValue<string>("state") == "发送失败") count_w++;
                count_z++;
            }
            this.Form.lblshowcount.Text = "发送数量：" + count_z + "条  未发送数量:" + count_w + "条  发送成功：" + count_y + "条";
        }
        #endregion 
        #region constructure
        public SMSShowSendInfoAction(SMSShowSendInfoForm form) : base(form) { }
        
		public SMSShowSendInfoAction(){}

		protected override SMSShowSendInfoForm CreateForm()
        {
			return GamlReader.LoadForm<SMSShowSendInfoForm>("Service/SMSShowSendInfo.gaml");
        }
        #endregion


    }
}
