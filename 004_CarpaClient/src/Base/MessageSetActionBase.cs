// Written after DDMessageSetAction: its editing of the message templates (the text cache per row, placeholder buttons, buttons shown per template, auto-send column, save and the unsaved-changes prompt) moved here unchanged but for naming the grid and the memo through IMessageSetForm, so that WxTemplateMessageSetAction, whose form has the same buttons, shares it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using GraspControls;
using DataGridLength = System.Windows.Controls.DataGridLength;

namespace CarpaClient.Base
{
    /// <summary>
    /// The controls a message-template page has: the grid of templates (id 1..n, setname, isset,
    /// setmessage, defmessage), the memo of the selected template's text and its placeholder
    /// buttons.
    /// </summary>
    public interface IMessageSetForm
    {
        XWGrid MessageGrid { get; }
        GraspMemoEdit MessageEdit { get; }
        GraspButton WeiNoBtn { get; }
        GraspButton ConsumeDateBtn { get; }
        GraspButton IntegralBtn { get; }
        GraspButton WcljfBtn { get; }
        GraspButton totalBtn { get; }
        GraspButton SaveConsumeTotalBtn { get; }
        GraspButton CurSaveBtn { get; }
    }

    /// <summary>
    /// Edits message templates: each grid row's text is cached while the user switches rows and
    /// inserts placeholders, and OkBtnClick saves every row through SaveMessageSet.
    /// </summary>
    public abstract class MessageSetActionBase<TForm, TProxy> : PageAction<TForm, TProxy>
        where TForm : Form, IMessageSetForm
        where TProxy : PageServiceProxy
    {
        protected MessageSetActionBase(TForm form) : base(form) { }
        protected MessageSetActionBase() { }

        /// <summary>
        /// Saves one template row with its edited text.
        /// </summary>
        protected abstract void SaveMessageSet(Carpa.Collections.IHashObject row, int isset, string message, int id);

        /// <summary>
        /// Holds the edited text of each template at index id-1. Row ids must run 1..n in load
        /// order, or lookups miss or hit another template.
        /// </summary>
        protected IList<string> Messagearray = new List<string>();
        /// <summary>
        /// 1 means unsaved edits; only saving sets it back to 0, and closing checks it.
        /// </summary>
        protected int SaveFlag;
	//OnLoading
	internal void DoLoading(object sender, System.EventArgs e)
	{
		 InitGrid();
		 Form.MessageGrid.RowDoubleClick += DoDoubleClick;
		 Form.Loaded+=Form_Loaded;
		 Form.MessageGrid.SelectionChanged += Grid_SelectionChanged;
		 Form.Closing +=Form_Closing;
		 // Bound to TextChanged, so the cache is updated on every keystroke, not only on leaving
		 // the box.
		 Form.MessageEdit.TextChanged +=Messages_LostFocus;
	}

	//Grid
	public void InitGrid()
	{
		Form.MessageGrid.Columns.Add(HHColumn.TextColumn("模板名称", "setname", true, true,HorizontalAlignment.Left, 0));
		
		DropDownColumn IsSet = new DropDownColumn();
		IsSet.Width= new DataGridLength(120);
		IsSet.DataField = "isset";
		IsSet.Caption = "自动发送";
		// isset is stored as 0 (blank) or 1 (check mark).
		IsSet.Items.Add(new ListItem { Text = "", Value = 0 });
		IsSet.Items.Add(new ListItem { Text = "√", Value = 1 });
		Form.MessageGrid.Columns.Add(IsSet);

	}

	//FormLoading
	internal void Form_Loaded(object sender, System.EventArgs e)
	{
		Carpa.Collections.IHashObject currData = Form.MessageGrid.SelectedRowData;
		if (currData == null) return;
			
		int id = currData.GetValue<int>("id", 0);
		SetBtnState(id);
		LoadMessage(id);
	}
	//ini数组
	public void IniMessagearray()
	{
		IList data=Form.MessageGrid.SaveData();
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
			Carpa.Collections.IHashObject currData = Form.MessageGrid.SelectedRowData;
			if (currData == null) return;
			
			int id = currData.GetValue<int>("id", 0);
			// Selecting a row sets the text, which fires this too; that text matches the cache, so
			// the flag stays unchanged.
			SaveFlag=Messagearray[id-1]==Form.MessageEdit.Text?SaveFlag:1;
			Messagearray[id-1]=Form.MessageEdit.Text;
	}
	//Grid_SelectionChanged
	internal void Grid_SelectionChanged(object sender, System.EventArgs e)
	{
		Carpa.Collections.IHashObject currData = Form.MessageGrid.SelectedRowData;
		if (currData == null) return;
			
		int id = currData.GetValue<int>("id", 0);
		SetBtnState(id);
		LoadMessage(id);
	}
	//插入消息数据项
	internal void HolderBtnClick(object sender, System.EventArgs e)
	{
		// The button caption is the placeholder and is always appended at the end.
		string msg=Form.MessageEdit.Text+((GraspButton)sender).Text;
		Form.MessageEdit.Text=msg;
		Carpa.Collections.IHashObject currData = Form.MessageGrid.SelectedRowData;
		if (currData == null) return;
			
		int id = currData.GetValue<int>("id", 0);
		Messagearray[id-1]=Form.MessageEdit.Text;
		SaveFlag=1;
	}

	//保存设置
	internal void OkBtnClick(object sender, System.EventArgs e)
	{
	  		 IList data= Form.MessageGrid.SaveData();
                for (int i = 0; i < data.Count; i++)
                {
                    Carpa.Collections.IHashObject obj = (Carpa.Collections.IHashObject)data[i];
                    int id = obj.GetValue<int>("id", 0);
                    int isset = obj.GetValue<int>("isset", 0);
                    // Uses the row index i, not id-1, so row i must have id i+1. Each row goes out
                    // in its own call, and no result is awaited.
                    SaveMessageSet(obj,isset,Messagearray[i],id);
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
            Carpa.Collections.IHashObject data = Form.MessageGrid.SelectedRowData as Carpa.Collections.IHashObject;

            if (Form.MessageGrid.SelectedRowIndex == -1) return;

            if (Form.MessageGrid.FocusedColumn.DataField=="isset")
            {
                // Double-clicking the isset cell flips it between 0 and 1.
                data["isset"] = data.GetValue<int>("isset",0)==0?1:0;
                Form.MessageGrid.ModifySelectedRowData(data);
            }
        }



	//显示消息设置数据
	public virtual void LoadMessage(int id)
	{
		// id must be 1..row count, the range the cache was built with.
		Form.MessageEdit.Text=Messagearray[id-1];
	}
    }
}
