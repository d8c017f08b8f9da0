/*
 * Drives the express template selection page. On start it prepares the print script through an
 * ExpressPrintHelper. On OK it asks the service for express info for the passed list, merges page
 * parameters into the first record, then prints or sets up printing with the chosen template,
 * depending on the flag parameter, and finally completes the form.
 */
using SelneFen.Vch;
namespace CarpaClient.Vch
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows;
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaServer.Vch.Proxy;
	
	public class ExpressModelSelectAction : PageAction<ExpressModelSelectForm, ExpressModelSelectServiceProxy>
	{
		public override void Initialize ()
		{
			base.Initialize ();
			// This helper is a separate instance from the one doOk creates; here it only runs
			// InitPrintHtmlScript.
			var exph=new ExpressPrintHelper();
			exph.InitPrintHtmlScript();
		}
		
		/// <summary>
		/// Everything after the request runs in the service callback, so the form completes only
		/// once the express info has arrived.
		/// </summary>
		internal void doOk(object sender, EventArgs e)
		{
			var flag=this.PageParams.GetValue<string>("flag");//标识选择模板确定后是根据条件打印快递还是只传递值出来
			IList btypeList=PageParams.GetValue<IList>("btypeList");//事务包单号列表
			Service.GetExpressInfo(btypeList,
			                       delegate(IList result) {
			                       		var selectModel=this.Form.ExpressModel.Text;
							  			var exph=new ExpressPrintHelper();//实例化快递打印助手类
							  		    // Only the first returned record gets the page's extra
							  		    // fields, and a missing parameter becomes "" (no "tel"
							  		    // parameter gives tel ""); an empty result is passed on
							  		    // unchanged.
							  		    if(result.Count>0)
		                             	{
		                                    HashObject exprInfo = result[0] as HashObject;
		                                    exprInfo.Add("efullname",PageParams.GetValue<string>("efullname",""));
		                                    exprInfo.Add("waybillcode",PageParams.GetValue<string>("waybillcode",""));
		                                    exprInfo.Add("goodsnumber",PageParams.GetValue<string>("goodsnumber",""));
		                                    exprInfo.Add("packway",PageParams.GetValue<string>("packway",""));
					                     	exprInfo.Add("tel",PageParams.GetValue<string>("tel",""));
						                    exprInfo.Add("deliveryaddress",PageParams.GetValue<string>("deliveryaddress",""));
					                     	exprInfo.Add("explain",PageParams.GetValue<string>("explain",""));
					                     	exprInfo.Add("comment",PageParams.GetValue<string>("comment",""));
		                             	}
		                             	// Only the text "1" takes the ExpressPrint path; any other
		                             	// flag value goes to ExpressPrintSet with the same
		                             	// arguments.
		                             	if(flag == "1")
							  			{
							  				// custominfo is passed as an extra list only when the
							  				// page supplied it.
							  				if(PageParams.ContainsKey("custominfo"))
							  				exph.ExpressPrint(result, PageParams.GetValue<IList>("custominfo"),selectModel);
							  				else
							  				exph.ExpressPrint(result,selectModel);
							  			}
							  			else
							  			{
							  				if(PageParams.ContainsKey("custominfo"))
							  				exph.ExpressPrintSet(result, PageParams.GetValue<IList>("custominfo"),selectModel);
							  				else
							  				exph.ExpressPrintSet(result,selectModel);
							  			}
							  			// Runs after printing, inside the callback.
							  			this.Form.DoOk();
							  			
			                       });
		}
		
		public ExpressModelSelectAction (ExpressModelSelectForm form) : base(form)
		{
		}
		
		public ExpressModelSelectAction ()
		{
		}
		
		protected override ExpressModelSelectForm CreateForm()
		{
			return GamlReader.LoadForm<ExpressModelSelectForm>("Vch/ExpressModelSelect.gaml");
		}
	}
}
