/*
 * Backs a paged report of employees. Export and print are allowed according to the two
 * LIMIT_EMPLOYEE_LIFT_QUERY flags. From a selected row, it opens a detail page that reuses the
 * report's query conditions plus that employee's id and the chosen bill types. A BillConfigAction
 * popup lets the user pick bill types; its result is written back to billType and used to refresh
 * the grid. Row mouse-enter shows a tip through SetTipLineTraveler.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

namespace CarpaClient.Stat
{
    public class EmployeeLiftBaseAction : ReportBasePager<EmployeeLiftBaseForm, CarpaServer.Stat.Proxy.EmployeeLiftBaseServiceProxy>
    {
        public EmployeeLiftBaseAction(EmployeeLiftBaseForm form) : base(form)
        {
        }

        public EmployeeLiftBaseAction()
        {
        }

        protected override EmployeeLiftBaseForm CreateForm()
        {
            return GamlReader.LoadForm<EmployeeLiftBaseForm>("Stat/EmployeeLiftBase.gaml");
        }

        #region 初始化 Initialize
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 导出/打印权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEE_LIFT_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEE_LIFT_QUERY_PRINT;
        }
        #endregion


        #region 自定义方法 doXXX
        public void doLiftMx(object sender, EventArgs e)
        {
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(EmployeeLiftPtypeDetailBaseAction));
            IHashObject rowData = this.Form.grid.SelectedRowData;
            // With no selected row, no detail page opens.
            if (rowData == null)
                return;

            //使用查询界面的条件
            IHashObject pageParams = this.Form.PageParams;
            // The detail page gets a clone, so its parameters do not change this report's
            // PageParams.
            IHashObject data = pageParams.Clone();
            data["etypeid"]=rowData["typeid"];
            data["billType"] =this.Form.billType.Value;
            action.PageParams = data;
            action.ExecuteMDI();
        }
        public void doInput(object sender, EventArgs e)
        {
            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(EmployeeLiftInputAction));
            action.ExecuteModal();
        }
     	public void doBillType(object sender, EventArgs e) {
	        PageAction action= Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.BillConfigAction));

	        object selectid=this.Form.billType.Value;
	        // When no bill type has been chosen yet, the popup preselects the full default list,
	        // extended by two codes when SysData.CombinAtionProduct is set.
	        if (selectid == null)
	        {
	            selectid = "11,45,305,141,160,4,215";

	            if (SysData.CombinAtionProduct)
	            {
	                selectid = selectid + ",12,46";
	            }
	        }
	        
	        var popup=action.Form;
	        popup.Ok+=(senderOk,eOk)=>{
	            var pageParams=popup.PageParams;
				// The popup's chosen billType is kept on the form, and its whole PageParams set
				// becomes the grid's refresh query.
				this.Form.billType.Value=pageParams["billType"].ToString();
				this.Form.grid.Pager.Refresh(pageParams);
	        };
	        
	        // billType and billName are comma lists kept in the same order. The extra codes and
	        // names are appended together so that the positions stay matched.
	        var billType= "11,45,305,141,160,4,215";
	        var billName="销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,收款单,零售退货单";
	        	        
	        if (SysData.CombinAtionProduct)
	        {
	            billType=billType + ",12,46";
	            billName=billName+",组合品销售出库单,组合品销售退货单";
	        }
	        
	        action.PageParams.Add("selectBillType", selectid);
	        action.PageParams.Add("billType", billType);
	        action.PageParams.Add("billName", billName);
	        action.ExecuteModal();
		}
        
		public void doMouseEnter(object sender,DataGridRowMouseEnterEventArgs e){
        	SetTipLineTraveler tip = new SetTipLineTraveler();
            tip.Set(sender,e);
        }
        #endregion
    }
}
