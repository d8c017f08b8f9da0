/*
 * Lets the user pick accounts from two grids, gridin and gridout, and saves the picks for the
 * value in SendCtypeId. Each grid's check-column handler refuses a new check when an already
 * checked row in the same grid is an ancestor or descendant of it, judged by typeid prefixes. DoOk
 * requires 1 to 80 checked rows across both grids and stores both grids' saved data on the form.
 * It then calls SaveAtype and closes the form only after that call returns.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Account
{
	/// <summary>
	/// 以科目为单位设置往来科目Action文件
	/// 在此创建事件处理方法及其他方法，并不要手工修改InitializeComponent()方法。
	/// </summary>
	public class SelectSubjectAction : PageAction<SelectSubjectForm, SelectSubjectServiceProxy>
	{
		/// <summary>
		/// 初始化
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
		}

		#region 事件处理方法
		internal void DoOk(object sender, EventArgs e)
		{
				// When both grids are empty there is nothing to save, so the click is ignored and
				// no message is shown.
				if(Form.gridin.RecordCount < 1 && Form.gridout.RecordCount < 1)
					return;
                // The 1 to 80 limit counts both grids together, e.g. 50 checked in gridin plus 31
                // in gridout makes 81 and is refused.
                if (Form.gridin.SelectedItems.Count + Form.gridout.SelectedItems.Count == 0)
                {
                    Galbenia.Windows.Common.MessageBox.Show("请至少选择一个科目！");
                    return;
                }
                if (Form.gridin.SelectedItems.Count + Form.gridout.SelectedItems.Count > 80)
                {
                    Galbenia.Windows.Common.MessageBox.Show("选择的科目不能大于80个！");
                    return;
                }
                
                IList selectedin = Form.gridin.SaveData();
                IList selectedout = Form.gridout.SaveData();
				// The same lists are written to the form's InComeData and OutPayData values and
				// are also sent to SaveAtype.
				Form.InComeData.Value = selectedin;
				Form.OutPayData.Value = selectedout;
                // The form is closed only inside the completion callback, so it stays open until
                // SaveAtype has returned.
                Service.SaveAtype(selectedin, selectedout, Form.SendCtypeId.Value.ToString(), () => 
				{
					Form.DoOk();
				});
		}

		/// <summary>
		/// Runs when a check cell in gridin changes, and only a change to checked is validated, so
		/// unchecking always passes. SelectedRowData is taken as the row being checked and is
		/// compared with every other checked row by typeid.
		/// </summary>
		internal void inCheckOnChange(object sender, ColumnChangeEventArgs e)
		{
            XWGrid grid = new XWGrid();
            grid = Form.gridin;
            if ((bool)e.Value == true)
            {
                IHashObject en = grid.SelectedRowData;
                for (int i = 0; i < grid.RecordCount; i++)
                {
                    if (!grid.GetRowSelected(i))
                    {
                        continue;
                    }
                    // A typeid of the same length, including the row's own, never counts as
                    // related, so it is skipped.
                    if(((IHashObject)grid.FindRowData(i))["typeid"].ToString().Length == en["typeid"].ToString().Length)
                    {
                        continue;
                    }
                    else if (((IHashObject)grid.FindRowData(i))["typeid"].ToString().Length > en["typeid"].ToString().Length
                        && ((IHashObject)grid.FindRowData(i))["typeid"].ToString().Substring(0, en["typeid"].ToString().Length) == en["typeid"].ToString())
                    {
                        Galbenia.Windows.Common.MessageBox.Show("科目【" + en["fullname"].ToString() + "】有子级科目存在，不能选择此科目！");
                        e.Value = e.OldValue;
                        return;
                    }
                    else if(((IHashObject)grid.FindRowData(i))["typeid"].ToString().Length < en["typeid"].ToString().Length
                                && ((IHashObject)grid.FindRowData(i))["typeid"].ToString() == en["typeid"].ToString().Substring(0, ((IHashObject)grid.FindRowData(i))["typeid"].ToString().Length))
                    {
                        Galbenia.Windows.Common.MessageBox.Show("科目【" + en["fullname"].ToString() + "】有父级科目存在，不能选择此科目！");
                        e.Value = e.OldValue;
                        return;
                    }
                 
                }
            }
		}

        /// <summary>
        /// Applies the same rule as inCheckOnChange to gridout. Rows in gridin are not looked at,
        /// so an ancestor and its descendant can still be checked in different grids.
        /// </summary>
        internal void outCheckOnChange(object sender, ColumnChangeEventArgs e)
        {
            XWGrid grid = new XWGrid();
            grid = Form.gridout;
            if ((bool)e.Value == true)
            {
                IHashObject en = grid.SelectedRowData;
                for (int i = 0; i < grid.RecordCount; i++)
                {
                    if (!grid.GetRowSelected(i))
                    {
                        continue;
                    }
                    if (((IHashObject)grid.FindRowData(i))["typeid"].ToString().Length == en["typeid"].ToString().Length)
                    {
                        continue;
                    }
                    else if (((IHashObject)grid.FindRowData(i))["typeid"].ToString().Length > en["typeid"].ToString().Length
                        && ((IHashObject)grid.FindRowData(i))["typeid"].ToString().Substring(0, en["typeid"].ToString().Length) == en["typeid"].ToString())
                    {
                        Galbenia.Windows.Common.MessageBox.Show("科目【" + en["fullname"].ToString() + "】有子级科目存在，不能选择此科目！");
                        e.Value = e.OldValue;
                        return;
                    }
                    else if (((IHashObject)grid.FindRowData(i))["typeid"].ToString().Length < en["typeid"].ToString().Length
                                && ((IHashObject)grid.FindRowData(i))["typeid"].ToString() == en["typeid"].ToString().Substring(0, ((IHashObject)grid.FindRowData(i))["typeid"].ToString().Length))
                    {
                        Galbenia.Windows.Common.MessageBox.Show("科目【" + en["fullname"].ToString() + "】有父级科目存在，不能选择此科目！");
                        e.Value = e.OldValue;
                        return;
                    }
                }
            }
        }
		#endregion

		#region 代码生成器生成方法
		/// <summary>
		/// 无参构造函数
		/// </summary>
		public SelectSubjectAction(SelectSubjectForm form) : base(form)
		{
		}

		/// <summary>
		/// 无参构造函数
		/// </summary>
		public SelectSubjectAction() : base()
		{
		}

		/// <summary>
		/// 创建Form实例
		/// </summary>
		protected override SelectSubjectForm CreateForm()
		{
			return GamlReader.LoadForm<SelectSubjectForm>("Account/SelectSubject.gaml");
		}
		#endregion

		#region Service的回调方法
		/// <summary>
		/// Closes the form with Form.DoOk, the same step DoOk runs after SaveAtype completes.
		/// </summary>
		private void aue()
		{
			Form.DoOk();
		}
		#endregion
	}
}
