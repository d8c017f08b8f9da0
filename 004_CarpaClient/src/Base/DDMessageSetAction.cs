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
    public class DDMessageSetAction : PageAction<DDMessageSetForm, DDMessageSetServiceProxy>
    {
        /// <summary>
        /// Holds the edited text of each template at index id-1. Row ids must run 1..n in load
        /// order, or lookups miss or hit another template.
        /// </summary>
        private IList<string> Messagearray = new List<string>();
        /// <summary>
        /// 1 means unsaved edits; only saving sets it back to 0, and closing checks it.
        /// </summary>
        private int SaveFlag;
        public DDMessageSetAction(DDMessageSetForm form) : base(form) { }
        public DDMessageSetAction() { }
        protected override DDMessageSetForm CreateForm()
        {
            return GamlReader.LoadForm<DDMessageSetForm>("Base/DDMessageSet.gaml");
        }
        public override void Initialize()
        { 
        	base.Initialize();
		// The grid must be filled before IniMessagearray, which builds the cache from its rows.
		Form.DDGrid.DataSource = Service.LoadDDMessageSet();
        	IniMessagearray();
        	Form.Notice.Text="注：1、在\"管家婆辉煌-钉钉传输客服端\"上正确设置了\"钉钉关联信息\"\r\n"+
		"\t\t2、钉钉消息发送对象，已被加入了所关联钉钉企业群中";
        }
        
	//OnLoading
	internal void DoLoading(object sender, System.EventArgs e)
	{
		 InitGrid();
		 Form.DDGrid.RowDoubleClick += DoDoubleClick;
		 Form.Loaded+=Form_Loaded;
		 Form.DDGrid.SelectionChanged += Grid_SelectionChanged;
		 Form.Closing +=Form_Closing;
		 // Bound to TextChanged, so the cache is updated on every keystroke, not only on leaving
		 // the box.
		 Form.Messages.TextChanged +=Messages_LostFocus;
	}

	//Grid
	public void InitGrid()
	{
		Form.DDGrid.Columns.Add(HHColumn.TextColumn("模板名称", "setname", true, true,HorizontalAlignment.Left, 0));
		
		DropDownColumn IsSet = new DropDownColumn();
		IsSet.Width= new DataGridLength(120);
		IsSet.DataField = "isset";
		IsSet.Caption = "自动发送";
		// isset is stored as 0 (blank) or 1 (check mark).
		IsSet.Items.Add(new ListItem { Text = "", Value = 0 });
		IsSet.Items.Add(new ListItem { Text = "√", Value = 1 });
		Form.DDGrid.Columns.Add(IsSet);

	}

	//FormLoading
	internal void Form_Loaded(object sender, System.EventArgs e)
	{
		Carpa.Collections.IHashObject currData = Form.DDGrid.SelectedRowData;
		if (currData == null) return;
			
		int id = currData.GetValue<int>("id", 0);
		SetBtnState(id);
		LoadMessage(id);
	}
	//ini数组
	public void IniMessagearray()
	{
		IList data=Form.DDGrid.SaveData();
		foreach(Carpa.Collections.IHashObject item in data)
		{
			string tmpMessagearray=item.GetValue<string>("setmessage", "");	
			// An empty saved message falls back to the default, so the cache never starts blank
			// for a row that has a default.
			Messagearray.Add(tmpMessagearray==""?item.GetValue<string>("defmessage",""):tmpMessagearray);
		}
	}
	//Set按钮状态
	public void SetBtnState(int id)
	{
		// Each template id 1-7 shows its own set of placeholder buttons; 7 hides them all. Other
		// ids leave the buttons as they were.
		switch(id)
		{
			case 1:
				Form.CurSaveBtn.IsVisible =true;
				Form.SaveConsumeTotalBtn.IsVisible =true;
				Form.WeiNoBtn.IsVisible =true;
				Form.ConsumeDateBtn.IsVisible =true;
				Form.IntegralBtn.IsVisible =false;
				Form.WcljfBtn.IsVisible=false;
				Form.totalBtn.IsVisible =false;
			return;
			case 2:
				Form.WeiNoBtn.IsVisible =true;
				Form.ConsumeDateBtn.IsVisible =true;
				Form.IntegralBtn.IsVisible =true;
				Form.WcljfBtn.IsVisible=true;
				Form.totalBtn.IsVisible =true;
				Form.SaveConsumeTotalBtn.IsVisible =false;
				Form.CurSaveBtn.IsVisible =false;
			return;
			case 3:
				Form.WeiNoBtn.IsVisible =true;
				Form.ConsumeDateBtn.IsVisible =true;
				Form.CurSaveBtn.IsVisible =true;
				Form.SaveConsumeTotalBtn.IsVisible =true;
				Form.IntegralBtn.IsVisible =false;
				Form.WcljfBtn.IsVisible=false;
				Form.totalBtn.IsVisible =true;
			return ;
			case 4:
				Form.WeiNoBtn.IsVisible =true;
				Form.ConsumeDateBtn.IsVisible =true;
				Form.IntegralBtn.IsVisible =true;
				Form.WcljfBtn.IsVisible=true;
				Form.totalBtn.IsVisible =true;
				Form.SaveConsumeTotalBtn.IsVisible =true;
				Form.CurSaveBtn.IsVisible =true;
			return;
			case 5:
				Form.WeiNoBtn.IsVisible =true;
				Form.ConsumeDateBtn.IsVisible =true;
				Form.IntegralBtn.IsVisible =true;
				Form.WcljfBtn.IsVisible=true;
				Form.SaveConsumeTotalBtn.IsVisible =false;
				Form.CurSaveBtn.IsVisible =false;
				Form.totalBtn.IsVisible =false;
			return ;
			case 6:
				Form.WeiNoBtn.IsVisible =true;
				Form.ConsumeDateBtn.IsVisible =true;
				Form.IntegralBtn.IsVisible =true;
				Form.WcljfBtn.IsVisible=true;
				Form.SaveConsumeTotalBtn.IsVisible =true;
				Form.CurSaveBtn.IsVisible =true;
				Form.totalBtn.IsVisible =false;
			return ;
			case 7:
				Form.WeiNoBtn.IsVisible =false;
				Form.ConsumeDateBtn.IsVisible =false;
				Form.IntegralBtn.IsVisible =false;
				Form.WcljfBtn.IsVisible=false;
				Form.SaveConsumeTotalBtn.IsVisible =false;
				Form.CurSaveBtn.IsVisible =false;
				Form.totalBtn.IsVisible =false; 
			return ;
		}
	}

	//Messages TextChanged事件
	internal void Messages_LostFocus(object sender, System.EventArgs e)
	{
			Carpa.Collections.IHashObject currData = Form.DDGrid.SelectedRowData;
			if (currData == null) return;
			
			int id = currData.GetValue<int>("id", 0);
			// Selecting a row sets the text, which fires this too; that text matches the cache, so
			// the flag stays unchanged.
			SaveFlag=Messagearray[id-1]==Form.Messages.Text?SaveFlag:1;
			Messagearray[id-1]=Form.Messages.Text;
	}
	//Grid_SelectionChanged
	internal void Grid_SelectionChanged(object sender, System.EventArgs e)
	{
		Carpa.Collections.IHashObject currData = Form.DDGrid.SelectedRowData;
		if (currData == null) return;
			
		int id = currData.GetValue<int>("id", 0);
		SetBtnState(id);
		LoadMessage(id);
	}
	//插入消息数据项
	internal void HolderBtnClick(object sender, System.EventArgs e)
	{
		// The button caption is the placeholder and is always appended at the end.
		string msg=Form.Messages.Text+((GraspButton)sender).Text;
		Form.Messages.Text=msg;
		Carpa.Collections.IHashObject currData = Form.DDGrid.SelectedRowData;
		if (currData == null) return;
			
		int id = currData.GetValue<int>("id", 0);
		Messagearray[id-1]=Form.Messages.Text;
		SaveFlag=1;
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
				Messagearray[id-1]=Form.Messages.Text;
				SaveFlag=1;
			}
		});
	}
	//保存设置
	internal void OkBtnClick(object sender, System.EventArgs e)
	{
	  		 IList data= Form.DDGrid.SaveData();
                for (int i = 0; i < data.Count; i++)
                {
                    Carpa.Collections.IHashObject obj = (Carpa.Collections.IHashObject)data[i];
                    int id = obj.GetValue<int>("id", 0);
                    int isset = obj.GetValue<int>("isset", 0);
                    // Uses the row index i, not id-1, so row i must have id i+1. Each row goes out
                    // in its own call, and no result is awaited.
                    Service.SaveDDMessageSet(isset,Messagearray[i],id);
                }
		// The flag is cleared as soon as the calls are issued.
		SaveFlag=0;
		GraspMessageBox.Show("消息设置保存完成！");
	}

	//Form关闭事件
	internal void Form_Closing(object sender, CancelEventArgs e)
	{
		if(SaveFlag==1)
		{
			// Close is held while the prompt is open; either answer then calls Close(true), saving
			// first when confirmed.
			e.Cancel=true;
			GraspMessageBox.Confirm("设置信息已被修改，是否保存？",OK=>
			{
				if(OK)
				{
					OkBtnClick(null,null);
					Form.Close(true);
				}
				else
					Form.Close(true);
			});
		}
	}
        internal void DoDoubleClick(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject data = Form.DDGrid.SelectedRowData as Carpa.Collections.IHashObject;

            if (Form.DDGrid.SelectedRowIndex == -1) return;

            if (Form.DDGrid.FocusedColumn.DataField=="isset")
            {
                // Double-clicking the isset cell flips it between 0 and 1.
                data["isset"] = data.GetValue<int>("isset",0)==0?1:0;
                Form.DDGrid.ModifySelectedRowData(data);
            }
        }



	//显示消息设置数据
	public void LoadMessage(int id)
	{
		// id must be 1..row count, the range the cache was built with.
		Form.Messages.Text=Messagearray[id-1];
	}
    }
}
