/*
 * Edits one size group by moving size rows between two grids: grid holds the group's sizes and
 * grid1 the available ones. Initialize clones grid's rows into olddata as a baseline and hooks the
 * sWtype selector so that it jumps to a matching row in grid1. doAdd and doAddAll move rows into
 * grid and refuse duplicate names or barcodes, while doDel and doDelAll move rows back without
 * checks. doOk sends the current rows, the baseline rows no longer present (tagged mode "D") and
 * the header fields to Service.Save, and closes the form when the result is 0.
 */
using System;
using CarpaClient;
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
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Gaml;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Base
{
	/// <summary>
	/// 尺码组表编辑Action文件
	/// 在此创建事件处理方法及其他方法，并不要手工修改InitializeComponent()方法。
	/// </summary>
	public class SizeGroupEditAction : PageAction<SizeGroupEditForm, SizeGroupEditServiceProxy>
	{
		/// <summary>
		/// Snapshot of grid's rows taken at Initialize. doOk works on a clone of it, so tagging
		/// rows never changes the snapshot.
		/// </summary>
		private IList olddata;
        /// <summary>
        /// 获取商品选择信息，并传值给相应的控件
        /// </summary>
        public void SelectorSize(object sender, EventArgs e, IHashObject selecteddata)
        {
            // Only the first returned item is used; an empty return leaves grid1's selection
            // unchanged.
            IList datalist = selecteddata.GetValue<IList>("returndata");
            if (datalist.Count == 0)
                return;
            IHashObject data = datalist[0] as IHashObject;
            IList dataSource = Form.grid1.DataSource;
            int index = -1;
            for (int i=0; i<dataSource.Count; i++)
            {
                // pstypeid arrives as a string and is converted with Convert.ToInt16, which throws
                // for non-numeric text or values above 32767. Rows that have no sizeid read as 0.
                if (((IHashObject)dataSource[i]).GetValue<int>("sizeid", 0) == System.Convert.ToInt16(data.GetValue<string>("pstypeid","0")))
                {
                    index = i;
                    break;
                }
            }
            // When no row matches, the current selection stays as it was.
            if (index == -1)
                return;
            else
            {
                Form.grid1.SelectedRowIndex = index;
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Taken before any user edit, so it holds the rows the group had when the form opened.
            olddata = ObjectUtils.Clone(Form.grid.DataSource);
            // 业务下拉框
            SelectorUtils.SetSelectorReturnEvent(Form.sWtype, SelectorSize);
            // SelectorSize handles both a value returned by the selector and Enter pressed in it.
            SelectorUtils.SetSelectorAfterEnterEvent(Form.sWtype, SelectorSize);
        }
		#region 事件处理方法
		#region 保存
        internal void doOk(object sender, EventArgs e)
        {
            IHashObject en = Form.SaveData();
            // Works on a clone, so the deletion rows appended below never show up in grid.
            IList dataSource = ObjectUtils.Clone(Form.grid.DataSource);
            UIUtils.CheckError(en.GetValue<string>("name", "") == "", "名称不能为空");
            UIUtils.CheckError(dataSource.Count==0, "请选择尺码");
            string csgroupid = en.GetValue<string>("typeid", "");
            // An empty typeid gives current 0 and mode "A". Any other typeid gives mode "M" with
            // the parsed id, e.g. typeid "12" gives csgroupid 12 and mode "M".
            int current = csgroupid == "" ? 0 : System.Convert.ToInt16(csgroupid);
            en["tablename"] = "SG";
            en["mode"] = (current == 0 ? "A" : "M");
            en["csgroupid"] = current;
            bool del = false;
            IList old = ObjectUtils.Clone(olddata);
            // Each baseline row that Equals matches to no current row is tagged "D" and appended,
            // e.g. baseline A,B,C and current A,C,D sends A,C,D plus B tagged "D".
            for (int i = 0; i < old.Count; i++)
            {
                del = false;
                IHashObject row = (IHashObject)old[i];
                for (int j = 0; j < dataSource.Count; j++)
                {
                    IHashObject row2 = (IHashObject)dataSource[j];
                    if (row.Equals(row2))
                    {
                        del = true;
                        break;
                    }
                }
                if (!del)
                {
                    row["mode"] = "D";
                    dataSource.Add(row);
                }
            }
            Service.AutoDisableOwningForm = true;
            // The form closes only when the service returns 0; any other result leaves it open.
            Service.Save(dataSource, en, (re) => {
                if (re == 0)
                {
                    Form.DoOk();
                }
            });
        }
		#endregion
		internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			e.Hint = "双击删除";
		}

		internal void doRowMouseEnter1(object sender, DataGridRowMouseEnterEventArgs e)
		{
			e.Hint = "双击添加";
		}
        #region 增加
        /// <summary>
        /// Moves grid1's selected row into grid; without a selected row nothing happens.
        /// </summary>
        internal void doAdd(object sender, EventArgs e)
        {
            DataGrid grid = Form.grid;
            DataGrid grid1 = Form.grid1;
            IHashObject en = grid1.SelectedRowData;
            int index = grid1.SelectedRowIndex;
            if (en == null) return;
            if (index < 0) return;
            IList dataSource = Form.grid.DataSource;
            IList dataSource1 = Form.grid1.DataSource;
            // Name and barcode must each be unique within grid, and a clash is reported through
            // UIUtils.CheckError with its message.
            for (int i = 0; i < dataSource.Count; i++)
            {
                UIUtils.CheckError(en.GetValue<string>("name") == ((IHashObject)dataSource[i]).GetValue<string>("name"), "同一尺码组中，不能存在相同名称的尺码！");
                UIUtils.CheckError(en.GetValue<string>("barcode") == ((IHashObject)dataSource[i]).GetValue<string>("barcode"), "同一尺码组中，不能存在相同条码的尺码！");
            }
            // The row is removed from grid1 and added to grid by editing both source lists in
            // place, and then both grids are refreshed.
            grid1.DeleteRow(index);
            dataSource1.Remove(en);
            dataSource.Add(en);

            Form.grid.Refresh(dataSource);
            Form.grid1.Refresh(dataSource1);
            // The selection stays at the same index if a row is still there, otherwise it moves to
            // the first row, e.g. taking index 4 of 5 rows leaves 4 rows and selects index 0.
            Form.grid1.SelectedRowIndex = dataSource1.Count > index ? index : 0;
        }
        #endregion
        #region 删除
        /// <summary>
        /// Moves grid's selected row back to grid1 with no duplicate checks. The source lists are
        /// cloned, changed and then handed to Refresh.
        /// </summary>
        internal void doDel(object sender, EventArgs e)
        {
            DataGrid grid = Form.grid;
            DataGrid grid1 = Form.grid1;
            IHashObject en = grid.SelectedRowData;
            int index = grid.SelectedRowIndex;
            if (en == null) return;
            if (index < 0) return;
            grid.DeleteRow(index);
            IList dataSource = ObjectUtils.Clone(Form.grid.DataSource);
            IList dataSource1 = ObjectUtils.Clone(Form.grid1.DataSource);
            dataSource.Remove(en);
            dataSource1.Add(en);
            Form.grid.Refresh(dataSource);
            Form.grid1.Refresh(dataSource1);
            // Uses the same index rule as doAdd, applied to grid.
            Form.grid.SelectedRowIndex = dataSource.Count > index ? index : 0;
        }
        #endregion
        #region 删除全部
        /// <summary>
        /// Moves every row of grid to grid1 in place and without checks; an empty grid returns
        /// early.
        /// </summary>
        internal void doDelAll(object sender, EventArgs e)
        {
            DataGrid grid = Form.grid;
            DataGrid grid1 = Form.grid1;
            IList dataSource1 = Form.grid1.DataSource;
            IList dataSource = Form.grid.DataSource;
            if (dataSource.Count == 0)
                return;
            for (int i = 0; i < dataSource.Count; i++)
            {
                dataSource1.Add(dataSource[i]);
            }
            dataSource.Clear();
            Form.grid.Refresh(dataSource);
            Form.grid1.Refresh(dataSource1);
        }
        #endregion
        #region 增加全部
        /// <summary>
        /// Moves every row of grid1 into grid, checking each against the rows already in grid,
        /// including those added earlier in this loop.
        /// </summary>
        internal void doAddAll(object sender, EventArgs e)
        {
            DataGrid grid = Form.grid;
            DataGrid grid1 = Form.grid1;
            IList dataSource1 = ObjectUtils.Clone(Form.grid1.DataSource);
            if (dataSource1.Count == 0)
                return;
            IList dataSource = ObjectUtils.Clone(Form.grid.DataSource);
            IList dataSource2 = ObjectUtils.Clone(dataSource1);
            // Loops over a second copy, so removing items from dataSource1 does not shift the
            // indices being iterated.
            for (int i = 0; i < dataSource2.Count;i++)
            {
                for (int j = 0; j < dataSource.Count; j++)
                {
                    if (((IHashObject)dataSource2[i]).GetValue<string>("name") == ((IHashObject)dataSource[j]).GetValue<string>("name"))
                    {
                        Galbenia.Windows.Common.MessageBox.Show("同一尺码组中，不能存在相同名称的尺码！");
                        // Only clones have been changed so far, so returning at the first clash
                        // leaves both grids exactly as they were.
                        return;
                    }
                    if (((IHashObject)dataSource2[i]).GetValue<string>("barcode") == ((IHashObject)dataSource[j]).GetValue<string>("barcode"))
                    {
                        Galbenia.Windows.Common.MessageBox.Show("同一尺码组中，不能存在相同条码的尺码！");
                        return;
                    }
                }
                dataSource.Add(dataSource2[i]);
                dataSource1.Remove(dataSource2[i]);
            }
           
            // After a full move dataSource1 is already empty, and grid1 is refreshed with no rows.
            dataSource1.Clear();
            Form.grid.Refresh(dataSource);
            Form.grid1.Refresh(dataSource1);
        }
        #endregion
		#endregion
		#region 代码生成器生成方法
		/// <summary>
		/// 无参构造函数
		/// </summary>
		public SizeGroupEditAction(SizeGroupEditForm form) : base(form)
		{
		}

		/// <summary>
		/// 无参构造函数
		/// </summary>
		public SizeGroupEditAction() : base()
		{
		}

		/// <summary>
		/// 创建Form实例
		/// </summary>
		protected override SizeGroupEditForm CreateForm()
		{
			return GamlReader.LoadForm<SizeGroupEditForm>("Base/SizeGroupEdit.gaml");
		}
		#endregion

		#region Service的回调方法
		/// <summary>
		/// Uses the same rule as the Save callback in doOk and closes the form only when re is 0.
		/// </summary>
		private void aud(int re)
		{
			if (re == 0)
				{
					Form.DoOk();
				}
		}
		#endregion
	}
}
