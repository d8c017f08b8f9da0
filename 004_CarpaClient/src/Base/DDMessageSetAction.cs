/*
 * Runs the message settings page. Initialize loads the settings rows from the service into the
 * grid, fills the message array and shows a notice. The reset handler puts one row's default text
 * back into the editor and into the array. The SaveMessageSet override sends each save to the
 * service.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.Base.Proxy;
using Column = Galbenia.Windows.Controls.Column;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient;
using GraspControls;
using DataGridLength = System.Windows.Controls.DataGridLength;
using SelneFen.Base;
namespace CarpaClient.Base
{
    /// <summary>
    /// 销售日汇总以及钉钉设置
    /// </summary>
    public class DDMessageSetAction : MessageSetActionBase<DDMessageSetForm, DDMessageSetServiceProxy>
    {
        public DDMessageSetAction(DDMessageSetForm form) : base(form) { }
        public DDMessageSetAction() { }
        protected override DDMessageSetForm CreateForm()
        {
            return GamlReader.LoadForm<DDMessageSetForm>("Base/DDMessageSet.gaml");
        }
        public override void Initialize()
        { 
        	base.Initialize();
		Form.DDGrid.DataSource = Service.LoadDDMessageSet();
        	IniMessagearray();
        	Form.Notice.Text="注：1、在\"管家婆辉煌-钉钉传输客服端\"上正确设置了\"钉钉关联信息\"\r\n"+
		"\t\t2、钉钉消息发送对象，已被加入了所关联钉钉企业群中";
        }
        
	//恢复默认设置
	internal void RdefaultBtnClick(object sender, System.EventArgs e)
	{
		Carpa.Collections.IHashObject data=Form.DDGrid.SelectedRowData;
		if (data == null) return;
		int id=data.GetValue<int>("id",0);
		GraspMessageBox.Confirm("是否恢复"+data.GetValue<string>("setname","")+"的默认设置？",OK=>
		{
			if(OK) 
			{	Form.Messages.Text=data.GetValue<string>("defmessage","");
				// Row ids are taken as 1-based: for example, id 3 writes Messagearray[2].
				Messagearray[id-1]=Form.Messages.Text;
				// The reset changes only the text box and the array here, and SaveFlag records it;
				// this handler calls no service.
				SaveFlag=1;
			}
		});
	}

        protected override void SaveMessageSet(Carpa.Collections.IHashObject row, int isset, string message, int id)
        {
            // Only isset, message and id are passed to the service; the row argument is not used.
            Service.SaveDDMessageSet(isset, message, id);
        }
    }
}
