using SelneFen.Tray;
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using System.Windows.Controls;
using Carpa.Silverlight;
namespace CarpaClient.Tray
{
	public class DataBaseCleanAction: PageAction<DataBaseCleanForm, CarpaServer.Tray.Proxy.DataBaseCleanServiceProxy>
	{  
		public override void Initialize()
		{
			base.Initialize();
		}
		
		public void DoCancel(object sender,EventArgs e)
		{
			this.Form.Close();
        }
		
		public void DoAdd(object sender,EventArgs e)
		{
			PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(DataBaseCleanDataAction));
			action.PageParams["bflag"] = 0;
			action.PageParams["plan_name"] = "QuavoZa 帐套整理计划_"+DateTime.Now.ToString("yyyy-MM-dd");
            action.ExecuteModal();
			action.Form.Ok += (sender1,e2)=>{ 
				Form.grid.DataSource = Service.getPlan();
			};
		}
		
		public void DoModfly(object sender,EventArgs e)
		{
			Carpa.Collections.IHashObject dr = this.Form.grid.SelectedRowData;
			if(dr != null)
			{
				PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(DataBaseCleanDataAction));
				dr.CopyTo(action.PageParams);
				action.PageParams["bflag"] = 1;
				action.ExecuteModal();
				action.Form.Closed +=(sender1,e1)=>{ 
				Form.grid.DataSource = Service.getPlan();
				};
			}
				
		}
		
		public void DoDel(object sender, EventArgs e)
		{
			Carpa.Collections.IHashObject dr = this.Form.grid.SelectedRowData;
			if(dr != null)
			{
				Service.RemovePlan(dr,result=>{
					if(!result)
					{
						string content = "删除失败！";
						Galbenia.Windows.Common.MessageBox.Show(content,()=>{
							
						}) ;
					}
					else
					{
						Galbenia.Windows.Common.MessageBox.Show("删除成功！",()=>{
							Form.grid.DeleteSelectedRow();
						});
					}
				})	;
			}
		}
		
		public DataBaseCleanAction(DataBaseCleanForm form) : base(form) { }
		public DataBaseCleanAction() { }
		
		protected override DataBaseCleanForm CreateForm()
		{
			return GamlReader.LoadForm<DataBaseCleanForm>("Tray/DataBaseClean.gaml");
		}
	}
}
