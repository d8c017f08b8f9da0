using System;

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


using Beetle.Sl.EditorControl;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
#endif

using Galbenia.Windows.Controls;


using Galbenia.Windows.Gaml;



using CarpaServer.OtherInOutBill.Proxy;

using GProgressBar;




using CarpaClient.Controls;





namespace CarpaClient.OtherInOutBill
{
	public class OtherOperationSortEdiAction : PageAction<OtherOperationSortEdiForm, OtherOperationSortEdiServiceProxy>
    {
		 IHashObject oldData;

		   public string modifyfullname{get;set;}
		 
        public override void Initialize()
        {
			 base.Initialize();
			  oldData = PageParams.Clone();
			 this.Form.atype.IsEnabled= (oldData.GetValue<int>("id") == 1 || oldData.GetValue<int>("id") == 2 ) ?false:true;
			 this.Form.atype1.IsEnabled= (oldData.GetValue<int>("id")  == 1 || oldData.GetValue<int>("id") == 2 ) ?false:true;
			 	 this.Form.InOutType.IsEnabled= (oldData.GetValue<int>("id")  == 1 || oldData.GetValue<int>("id") == 2 ) ?false:true;


			 this.Form.lableshow.Text=(oldData.GetValue<int>("id")  == 1 || oldData.GetValue<int>("id") == 2 )?"系统科目只能修改名称":"";
			 this.Form.lableshow.IsVisible=(oldData.GetValue<int>("id")  == 1 || oldData.GetValue<int>("id") == 2 )?true:false;


			 if(oldData.Count>1)
			{
				this.Form.atype.Value=oldData.GetValue<string>("atypeid");
				this.Form.DataController.SetValue(this.Form.atype.DisplayField,oldData.GetValue<string>("atypename",""));

				 this.Form.atype1.Value=oldData.GetValue<string>("atypeid1");
				this.Form.DataController.SetValue(this.Form.atype1.DisplayField,oldData.GetValue<string>("atypename1",""));
				 this.Form.fullname.Text=oldData.GetValue<string>("fullname");
			}
        }

		  

		public  void doOk(object sender, EventArgs e)
		{
			IHashObject data= Form.SaveData();
			data["fullname"]=this.Form.fullname.Text;
			data["inouttype"]=Form.InOutType.Value;
			data["atypeid"]=Form.atype.Value;
			data["atypefullname"]=this.Form.atype.Text;

			data["atypeid1"]=Form.atype1.Value;
			data["atypefullname1"]=this.Form.atype1.Text;
			AddData(data);

		}

		public void AddData(IHashObject data)
		{
			if(oldData.GetValue<string>("flag")=="m")
			{
				
			data["id"]=oldData.GetValue<string>("id");

				UIUtils.CheckError(Service.Exist(data)>0,"该名称已存在，请修改名称");
				Service.Save(data, delegate(bool success)
			        {
						if(success)
						{
							modifyfullname=data.GetValue<string>("fullname");
							 new ShowAlertMessage(0,"0","信息修改成功").doShowMessageDelegateOkCancel(0,Form,true,false);
						}
			        });
			}
			else
			{

				data["id"]="";

				UIUtils.CheckError(Service.Exist(data)>0,"该名称已存在，请修改名称");
				data["billtype"]=(oldData.GetValue<string>("BillType").ToString().Equals("INTYPE") ? "201" : "202");
				Service.Add(data, delegate(bool success)
				        {
				        	if(success)
				        		new ShowAlertMessage(0,"0","信息添加成功").doShowMessageDelegateOkCancel(0,Form,true,false);
				        });

			}
		}

		public void doFormLoading(object sender, EventArgs e)
		{
			this.Form.atype.TypeName="rszctype";
			this.Form.atype1.TypeName="rssrtype";
		}
		internal void doFormLoaded(object sender, EventArgs e)
		{
			int inouttype = PageParams.GetValue<int>("inouttype", -1);
			if (inouttype != -1)
				Form.InOutType.Value = inouttype;
			string inOutType = Form.InOutType.Value.ToString();
			if (inOutType == "0")
			{
				Form.panelOutType.IsVisible = false;
				Form.atype.Required = false;
			}
			else if (inOutType == "1")
			{
				Form.panelInType.IsVisible = false;
				Form.atype1.Required = false;
			}
			else if (inOutType == "2")
			{
				Form.InOutType.IsEnabled = false;
			}
		}

		internal void doInOutTypeChange(object sender, EventArgs e)
		{
			string inOutType = Form.InOutType.Value.ToString();
			if (inOutType == "0")
            {
                Form.panelOutType.IsVisible=false;
                Form.panelInType.IsVisible=true;
                Form.atype.Required=false;
                Form.atype1.Required=true;
                Form.atype.Value=string.Empty;
                Form.atype.Text=string.Empty;

			}
			else if (inOutType == "1")
			{
                Form.panelOutType.IsVisible = true;
                Form.panelInType.IsVisible = false;
                Form.atype.Required = true;
                Form.atype1.Required = false;
                Form.atype1.Value=string.Empty;
                Form.atype1.Text=string.Empty;
			}
			else if (inOutType == "2")
			{
				Form.panelOutType.IsVisible = true;
                Form.panelInType.IsVisible = true;
                Form.atype.Required = true;
                Form.atype1.Required = true;

			}

		}

		public OtherOperationSortEdiAction(OtherOperationSortEdiForm form)
            : base(form)
        {
        }

        public OtherOperationSortEdiAction()
        {
        }

        protected override OtherOperationSortEdiForm CreateForm()
        {
            return GamlReader.LoadForm<OtherOperationSortEdiForm>("OtherInOutBill/OtherOperationSortEdi.gaml");
        }

      

    }
}
