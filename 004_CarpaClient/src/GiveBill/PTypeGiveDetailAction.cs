/*
 * Works like the E-type give detail action but for the P-type view. It loads PTypeGiveDetail.gaml,
 * shows the date range from page parameters, masks costtotal without the cost-price permission and
 * shows stypeid only when SysData.IfSType is set. Export and print depend on the P-type give
 * permission flags, and the row events open the bill in audit mode or set the hover details.
 */
using System;

namespace CarpaClient.GiveBill 
{

    
    public class PTypeGiveDetailAction : ReportBasePager<PTypeGiveDetailForm, CarpaServer.GiveBill.Proxy.PTypeGiveDetailServiceProxy>
    {
    	#region
   	    public override void Initialize()
			{
   	     	 // Must stay ahead of base.Initialize, as in the E-type action, so the index flag is
   	     	 // set when the base setup runs.
   	     	 CsShowIndex=true;
				 base.Initialize();
				
		 ((Galbenia.Windows.Controls.LabelBase)(this.Form.startdate)).Text = base.PageParams["startdate"].ToString();
		 ((Galbenia.Windows.Controls.LabelBase)(this.Form.enddate)).Text = base.PageParams["enddate"].ToString();
			
		 ((Galbenia.Windows.Controls.DataGrid)(base.Form.grid)).Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
		 this.Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
				
			
   	     }
   	      public override bool ExportLimit()
		{
			return Limit.LIMIT_GIVE_P_VCHTYPE_EXPORT;
		}
		public override bool PrintLimit()
		{
			return Limit.LIMIT_GIVE_P_VCHTYPE_PRINT;
		}
			#endregion
			#region 按钮动作		
			/// <summary>
			/// 显示单据
			/// </summary>
			public void doShowBill(object sender, EventArgs e)
			{
				  new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill((Galbenia.Windows.Controls.DataGrid)base.Form.grid,0);
			}	
			
			 
			/// <summary>
			/// 鼠标进入行时设置相应详细信息
			/// </summary>
			public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
			{
					new SetTipDetailTraveler().Set(sender,e);
			}
			#endregion
			
			#region 生成函数
			public PTypeGiveDetailAction(PTypeGiveDetailForm form) : base(form) { }
			public PTypeGiveDetailAction() {}
			#endregion
			#region
			protected override PTypeGiveDetailForm CreateForm()
			{
		    	return Galbenia.Windows.Gaml.GamlReader.LoadForm<PTypeGiveDetailForm>("GiveBill/PTypeGiveDetail.gaml");
			}
			
			#endregion 
    }
}
