/*
 * Lists POS receipts for a date range, branch and POS name, and passes selected receipts to
 * PoseBalanceToBillAction to be carried into a bill. The dates default to SysData.MonthProcDate
 * and SysData.CruDate. doSearch validates the dates and the branch before querying. doInput
 * instead takes its query parameters from the modal PoseBalanceQueryAction page. When the bill
 * page confirms or closes, the current grid page is refreshed.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Pose.Proxy;
using ArrayList = System.Collections.ArrayList;
namespace CarpaClient.QP.Pose
{
    public class PoseBalanceMainAction : PageAction<PoseBalanceMainForm, PoseBalanceMainServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            //默认显示 接受数据的日期进去
            this.Form.StartDate.Text = SysData.MonthProcDate;
            this.Form.EndDate.Text = SysData.CruDate;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
        }

        public void doInput(object sender, EventArgs e)
        {
            IHashObject paramsHashObject = new HashObject();
            paramsHashObject["notre"] = 1;
            var action = ObjectFactory.Create<PageAction>(typeof(PoseBalanceQueryAction));
            action.PageParams = paramsHashObject;
            action.ExecuteModal();
            // The query page's saved hash goes to GridPagerRefresh with this grid, without passing
            // through the ValData checks that doSearch applies.
            action.Form.Ok += (sender1, e1) =>
            {
              
                    IHashObject extendParams = action.Form.SaveData();
                    GridPagerRefresh.doGridPagerRefresh(extendParams, null,null,this.Form.grid);
              
             
            };
        }

        public void doPassVch(object sender, EventArgs e)
        {
            // SelectedItems is read as an ArrayList of HashObject rows. Only the first row's
            // branchid is checked for retail info and passed on as stypeid.
            ArrayList chks = this.Form.grid.SelectedItems as ArrayList;
            UIUtils.CheckError(chks.Count == 0, "请选择要结存的小票！");
            string vchids = "";
            string typeid = (chks[0] as HashObject)["branchid"].ToString();
            // The branch wording of the message is used when branches are enabled, and the plain
            // wording otherwise.
            string stxt = SysData.IfSType ? "您选择的分支机构未配置零售收银信息，不能进行结转,请确认！" : "您未配置零售收银信息，不能进行结转,请确认！";
            UIUtils.CheckError(!this.Service.CheckRetailInfo(typeid), stxt);
            // Joins the vchids with commas and no trailing comma. For rows 11, 12 and 13 the
            // result is "11,12,13", and a single row gives just its own id.
            for (var i = 0; i < chks.Count; i++)
            {
                if (i != chks.Count - 1)
		             vchids = vchids+ (chks[i] as HashObject)["vchid"].ToString() +",";                    
               	else	  
                    vchids = vchids + (chks[i] as HashObject)["vchid"].ToString();              
            }
                        
            var paopageAction = ObjectFactory.Create<PageAction>(typeof(PoseBalanceToBillAction)); 
            paopageAction.PageParams["vchid"] = vchids;
            paopageAction.PageParams["stypeid"] = typeid;
            paopageAction.ExecuteModal();
            //作废或生成单据后重新刷新设置
            paopageAction.Form.Ok += (sender1, e1) =>
            {
               
                    this.initdata();
               

            };
            // Closing also refreshes the grid, so the list is reloaded even when the bill page is
            // closed without confirming.
            paopageAction.Form.Closing += (sender1, e1) =>
            {

                this.initdata();


            };
                   
		
        }

        private void initdata()
        {
            this.Form.grid.Pager.RefreshPage();
        }
        /// <summary>
        /// Checks, in order, for an empty start date, an empty end date, and then a null or empty
        /// branch value, each with its own message.
        /// </summary>
        private void ValData()
        {
            UIUtils.CheckError(this.Form.StartDate.Text == "", "请选择开始日期！");
            UIUtils.CheckError(this.Form.EndDate.Text == "", "请选择结束日期！");
            UIUtils.CheckError(this.Form.stypeFullName.Value == null || this.Form.stypeFullName.Value.ToString() == "", "请选择分支机构！");
        }

        public void doSearch(object sender, EventArgs e)
        {
            ValData();
            IHashObject paramsHashObject = new HashObject();
            paramsHashObject["startdate"] = this.Form.StartDate.Text;
            paramsHashObject["enddate"] = this.Form.EndDate.Text;
            // The branch id comes from the selector's Value, while the POS name is taken as typed
            // and may be empty.
            paramsHashObject["stypeid"] = this.Form.stypeFullName.Value.ToString();
            paramsHashObject["posname"] = this.Form.PosName.Text;                  
            this.Form.grid.Pager.Refresh(paramsHashObject);

        }

        public PoseBalanceMainAction(PoseBalanceMainForm form)
            : base(form)
        {
        }

        public PoseBalanceMainAction()
        {
        }

        protected override PoseBalanceMainForm CreateForm()
        {

            return GamlReader.LoadForm<PoseBalanceMainForm>("QP/Pose/PoseBalanceMain.gaml");
        }
    }
}
