using System;
using System.Collections.Generic;

using System.Collections;
using System.Security.Cryptography;

using System.IO.IsolatedStorage;

using System.Windows.Browser;
using System.Runtime.Serialization.Json;

using Carpa.Silverlight.Framework;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

#if WinLib
using Visifire.Charts;
using Visifire.Gauges;
using CarpaServer.Proxy;



using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
#endif

using Galbenia.Windows.Controls;


using Galbenia.Windows.Gaml;



using CarpaServer.Nvip.Proxy;

using GProgressBar;



using CarpaClient.Controls;



namespace CarpaClient.Nvip
{
	public class VipBirthdayAction : ReportBasePager<VipBirthdayForm, VipBirthdayServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			 Form.grid.Height=UIUtils.ApplicationHostSize.Height - 255;
			
		}

		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

		public override bool ExportLimit()
		{
			return Limit.LIMIT_NVIP_BIRTHDAY_EXPORT;
		}

		public override bool PrintLimit()
		{
			return Limit.LIMIT_NVIP_BIRTHDAY_PRINT;
		}

		public void dook(object sender, EventArgs e)
		{
			FilterEvent.action.Form.Ok+=delegate(object s1, System.ComponentModel.CancelEventArgs e1)
			    {
			      	// 只传字段、比较方式和值，条件由服务端的数据源生成
					IList conditions=new ArrayList();
					IList list=FilterEvent.action.hash;
					for(int i=0;i<list.Count;i++)
					{
						HashObject obj=(HashObject)list[i];
						conditions.Add(new HashObject(new string[]{"field","op","value"}, new object[]{getvalue(obj["namelist"].ToString()), Convert.ToString(obj["serachlist"]), Convert.ToString(obj["comment"])}));
					}

					IHashObject data=new HashObject();
					data["conditions"]=conditions;
					Form.grid.Pager.Refresh(data); 
			    };
			
		}

		  private string getvalue(string name)
	    {
	    	string str="";
	    	  for (int i = 0; i < Form.grid.Columns.Count - 1; i++)
                {
                    if (Form.grid.Columns[i + 1].Caption.ToString().Equals(name))
                    {
						str=Form.grid.Columns[i + 1].DataField;
						break;
                    }
                }

		    return str;
		   
	    }
		

		public void doSendMessage(object sender, EventArgs e)
		{
		
		    AppUtils.sendMultiMessage(this.Form.grid.SequenceSelectedItems, "btel","bname");
		  
		}





		
		public VipBirthdayAction(VipBirthdayForm form)
            : base(form)
        {
        }

        public VipBirthdayAction()
        {
        }

        protected override VipBirthdayForm CreateForm()
        {
            return GamlReader.LoadForm<VipBirthdayForm>("Nvip/VipBirthday.gaml");
        }
    }
}
