/*
 * Shows a list of cards and reports back through the shared PageParams whether the user cancelled.
 * isCancel starts true and is set false only by the OK button or a row double-click, both of which
 * close the form. A caller that finds it still true therefore knows no choice was made.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.vch.Retail;
using CarpaServer.vch.Retail.Proxy;

namespace CarpaClient.vch.Retail
{
	public class MoreCard_ListInfoAction : PageAction<MoreCard_ListInfoForm, MoreCard_ListInfoServiceProxy>
	{
		
		public override void Initialize()
        {
			//用于该页数据初始化和页面上的各控件设置初始与应用权限
            base.Initialize();
            // Defaults to cancelled, so closing the form by any other route keeps this value.
            PageParams["isCancel"] = true; 
        }
		

		internal void OnOk(object sender, EventArgs e)
        {
        	PageParams["isCancel"] = false;
            Form.DoOk();
        }	

       internal void GridOnRowDoubleClick(object sender, EventArgs e)
        {
        	PageParams["isCancel"] = false;
            Form.DoOk();
        }	
		
		#region 自定义实现
		
		public MoreCard_ListInfoAction(MoreCard_ListInfoForm form) : base(form)
		{

		}
		public MoreCard_ListInfoAction()
		{

		}		
		
		protected override MoreCard_ListInfoForm CreateForm()
		{
			return GamlReader.LoadForm<MoreCard_ListInfoForm>("vch/Retail/MoreCard_ListInfo.gaml");
		}		
		#endregion
	}
}
