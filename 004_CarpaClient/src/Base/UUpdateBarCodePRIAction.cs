/*
 * Edits the barcode priority rows of one item. The grid handlers lock and grey the barcode and
 * printfirst cells in row 0, grey barname in every row, and make print-first exclusive. doSave
 * copies each row's bartypeid, pri and printfirst under the form's ptypeid. It checks that every
 * row has a nonzero priority, that some row is print-first and that no priority repeats. Only then
 * does it call SaveBarCodeInfo, and it closes the form on result "0".
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using System.Collections;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Base
{
	public class UUpdateBarCodePRIAction : PageAction<UUpdateBarCodePRIForm, UUpdateBarCodePRIServiceProxy>
	{

		#region UUpdateBarCodePRIForm的方法列表
		#region 事件处理列表

        public override void Initialize()
        {
            base.Initialize();
        }
		//设置条码的栏目为只读
		internal void doCellIsReadOnly(object sender, DataGridCellBeginEditEventArgs e)
		{
			DataGrid dg = sender as DataGrid;
			// The check uses the grid's selected row index rather than the edited cell's row; only
			// index 0 is locked.
			if (dg.SelectedRowIndex == 0)
			{
				//区块信息表单中不可编辑栏目：barcode条码，printfirst打印优先两个栏目为只读
				if (e.Column.DataField == "barcode")
				{
					// Cancelling the begin-edit event keeps the cell from entering edit mode.
					e.Cancel = true;
				}
				if (e.Column.DataField == "printfirst")
				{
					e.Cancel = true;
				}
			}
		}
		//设置条码的颜色
		internal void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
		{
			if (e.RowIndex == 0)//区块信息表单中
			{
				//区块信息表单中不可编辑栏目：barcode条码，printfirst打印优先两个栏目为只读
				if (e.Column.DataField == "barcode")
				{
					e.BackColor = "#cccccc";
				}
				if (e.Column.DataField == "printfirst")
				{
					e.BackColor = "#cccccc";
				}
			}
			//不论什么表单内都让barname的颜色变灰
			if (e.Column.DataField == "barname")
			{
				// Only colours barname grey; this handler does not block editing of it.
				e.BackColor = "#cccccc";
			}
		}


		//设置条码的打印优先
		internal void doChange(object sender, ColumnChangeEventArgs e)
		{
			//设置记录中的栏目打印优先值全部为False
			for (int i = 0; i < Form.grid.RecordCount; i++)
			{
				// Clears printfirst on every row, including the current one. e.Value = true then
				// sets only the changed cell. Example: with 3 rows and row 1 changed, all become
				// false and then row 1 becomes true.
				IHashObject obj = Form.grid.GetRowData(i);
				obj["printfirst"] = false;
				Form.grid.ModifyRowData(i, obj, true);
			}
			//最后再把当前行的栏目PRINTFIRST的值设置为true
			e.Value = true;
		}
		//保存数据
		internal void doSave(object sender, EventArgs e)
		{
			// ptypeid comes from the form data and is applied to every row sent.
			IHashObject param = Form.SaveData();
			//新增记录列表
			IList itemList = Form.grid.DataSource;
			//找到上一级代码
			string ptypeid = param["ptypeid"].ToString();
			//定义集合
			IList newList = new Carpa.Collections.HashObjectList();
			//定义提示标志
			bool flag = true;
			bool flag3 = false;//打印优先判断，判断至少有一条记录是打印优先为打印的
			bool flag2 = true;//判断相同内容的优先级是否重复
			System.Collections.ArrayList list = new System.Collections.ArrayList();//定义数组
			foreach (IHashObject var in itemList)
			{
				//处理数据
				IHashObject tempobj = new HashObject();
				//上级栏目
				tempobj["ptypeid"] = ptypeid;
				//条码类型
				tempobj["bartypeid"] = var.GetValue<int>("bartypeid");
				//优先级
				tempobj["pri"] = var.GetValue<int>("pri");
				//打印优先
				tempobj["printfirst"] = var.GetValue<int>("printfirst");
				//新增记录集合
				newList.Add(tempobj);
				//判断优先级是否为0
				if (var.GetValue<int>("pri") == 0)
				{
					//判断没有填写优先级
					flag = false;
				}
				// printfirst is read as an int, and only the value 1 counts as print-first.
				if (var.GetValue<int>("printfirst") == 1) //判断打印优先是否为1
				{
					flag3 = true;
				}
				//把优先级的信息存在数组中
				if (var.GetValue<int>("pri") != 0)
				{
					// Only nonzero priorities are collected; a zero has already cleared flag.
					list.Add(var.GetValue<int>("pri"));
				}
			}
			//判断提示条件
			if (!flag)
			{
				// The checks run in order: missing priority, then no print-first row, then
				// duplicates. Only the first failing message shows.
				MessageBox.Show("必须为设定的条码输入优先级！");
			}
			else if (!flag3) //判断打印优先选择为true可以保存数据
			{
				MessageBox.Show("请设定打印优先的条码！");
			}
			else
			{
				//判断优先级是否有重复
				for (int k = 0; k < list.Count; k++)
				{
					// Compares every pair. Example: priorities 1, 2, 1 match at k = 0, j = 2, so
					// flag2 becomes false.
					for (int j = k + 1; j < list.Count; j++)
					{
						if (Convert.ToInt32(list[k]) == Convert.ToInt32(list[j]))
						{
							flag2 = false;
						}
					}
				}
				if (!flag2)
				{
					MessageBox.Show("优先级输入重复！");
				}
				else
					Service.SaveBarCodeInfo(newList, delegate(String result)
					{
						// Any result other than "0" leaves the form open and shows no message.
						if (result == "0")
						{
							Form.DoOk();
						}
					});
			}
		}
		#endregion
		#endregion



		public UUpdateBarCodePRIAction(UUpdateBarCodePRIForm form) : base(form)
		{
		}
        
		public UUpdateBarCodePRIAction()
		{
		}
		
		protected override UUpdateBarCodePRIForm CreateForm()
		{
			return GamlReader.LoadForm<UUpdateBarCodePRIForm>("Base/UUpdateBarCodePRI.gaml");
		}
	}
}
