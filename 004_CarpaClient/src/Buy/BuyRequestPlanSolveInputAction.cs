/*
 * Collects the query conditions for the plan handling report. Initialize sets both date ranges to
 * SysData.CruDate and shows the branch panel only when branches are in use. doConfirm saves the
 * conditions. When opened with notre = 1 by the report's re-query, it just completes the dialog.
 * Otherwise it opens a new BuyRequestPlanSolveAction with them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Net;
using CarpaServer.Buy.Proxy;
 
namespace CarpaClient.Buy
{
	/// <summary>
	/// BuyRequestPlanSolve业务交互逻辑类。
	/// </summary>
	public class BuyRequestPlanSolveInputAction : ReportBasePager<BuyRequestPlanSolveInputForm, BuyRequestPlanSolveInputServiceProxy>
	{
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = Form.enddate.Text = SysData.CruDate;
            Form.requeststartdate.Text = Form.requestenddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
            
        }

        public void doConfirm(object sender, EventArgs e)
        {
           // The saved hash holds the conditions that become the report's PageParams.
           IHashObject hsData = Form.SaveData(false, true);
           // With saveinput on, the entered conditions are kept as the default scheme.
           if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);

           // A notre of 1 means the caller is waiting on this dialog's Ok event to read SaveData
           // itself.
           if (PageParams.GetValue<int>("notre") == 1)
           {
               Form.DoOk();
           }
           else
           {
               // Starts the report page with hsData and closes this input form.
               new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(BuyRequestPlanSolveAction)), hsData, Form);
           }
        }
	    
        /// <summary>
        /// 构造函数
        /// </summary>
        public BuyRequestPlanSolveInputAction(BuyRequestPlanSolveInputForm form)
			: base(form)
		{
		}
		
		/// <summary>
		/// 无值构造函数
		/// </summary>
		public BuyRequestPlanSolveInputAction()
		{
		}
		
		/// <summary>
		/// 获取窗体对象的方法。
		/// </summary>
		/// <returns>BuyRequestPlanSolveInputForm</returns>
		protected override BuyRequestPlanSolveInputForm CreateForm()
		{
			return GamlReader.LoadForm<BuyRequestPlanSolveInputForm>("Buy/BuyRequestPlanSolveInput.gaml");
		}

	}
}
