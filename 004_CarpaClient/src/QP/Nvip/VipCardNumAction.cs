/*
 * Shows the paged VIP card-issuing statistics report, using VipCardNumServiceProxy as its data
 * service through ReportBasePager. Initialize fills the start and end date labels from the page
 * parameters. doInput reopens the VipCardNumInputAction criteria page. When that page confirms,
 * the new dates go to the header and its saved data reloads the grid. Export and print are each
 * allowed only when their Limit permission flag is true.
 */
using System;
using System.Data;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.QP.Nvip.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.QP.Nvip
{
    /// <summary>
    /// VIP发卡统计窗口类
    /// </summary>
    [GamlBind(typeof(VipCardNumForm))]
    public class VipCardNumAction : ReportBasePager<VipCardNumForm, VipCardNumServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
            // ToString is called directly on each page parameter, so a null "startdate" or
            // "enddate" value throws here.
            this.Form.startdate.Text = PageParams["startdate"].ToString();
            this.Form.enddate.Text = PageParams["enddate"].ToString();
        }
        //导出权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEE_DISCARID_SUM_EXPORT;
        }

        //打印权限
        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEE_DISCARID_SUM_PRINT;
        }
        /// <summary>
        /// 重新录入统计条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(VipCardNumInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // When the criteria page raises Ok, its saved data updates the date labels. The same
            // hash is then handed to doGridPagerRefresh as the new query for this grid.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject hashtable = action.Form.SaveData();
                this.Form.startdate.Text = hashtable.GetValue<string>("startdate");
                this.Form.enddate.Text = hashtable.GetValue<string>("enddate");
                GridPagerRefresh.doGridPagerRefresh(hashtable, null, null, this.Form.grid);
            };
        }

        public VipCardNumAction(VipCardNumForm form)
            : base(form)
        { 
        
        }

        public VipCardNumAction()
        { 
        
        }

        protected override VipCardNumForm CreateForm()
        {
            // Builds the bound form from the GAML layout at this relative path.
            return GamlReader.LoadForm<VipCardNumForm>("QP/Nvip/VipCardNum.gaml");
        }
    }
}
