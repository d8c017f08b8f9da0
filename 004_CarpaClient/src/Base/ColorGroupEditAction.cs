/*
 * Edits a color group using two grids: grid holds the group's colors and grid1 the colors still
 * available, and rows move between them one at a time or all at once. Initialize takes a snapshot
 * of grid's rows into olddata and wires the sCtype selector, so that picking or entering a color
 * selects its row in grid1. Every move handler works on cloned lists, then assigns them back as
 * new data sources, and checks name and barcode clashes whenever rows enter grid. doOk sends the
 * current rows to the service's Save, plus any snapshot rows no longer present, flagged with mode
 * "D".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;
using CarpaClient.Selector;
using System.Windows.Browser;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.Base
{
	public class ColorGroupEditAction: PageAction<ColorGroupEditForm, ColorGroupEditServiceProxy>
	{
        /// <summary>
        /// 颜色行数据（保存数据时，进行颜色组颜色对比）
        /// </summary>
        IList olddata;

        public ColorGroupEditAction(ColorGroupEditForm form)
            : base(form)
        {
        }

        public ColorGroupEditAction()
        {
        }

        protected override ColorGroupEditForm CreateForm()
        {
            return GamlReader.LoadForm<ColorGroupEditForm>("Base/ColorGroupEdit.gaml");
        }

        #region 颜色选择器

        /// <summary>
        /// Handles both selector events of sCtype and uses only the first returned item. Its
        /// pctypeid is parsed with Convert.ToInt16, so it must be numeric and within the Int16
        /// range, and is compared with each grid1 row's colorid. For example, pctypeid "7" selects
        /// the first grid1 row whose colorid is 7; if nothing matches or nothing was returned, the
        /// selection stays as it was.
        /// </summary>
        public void SelectorColor(object sender, EventArgs e, IHashObject selecteddata)
        {
            IList iDataList = selecteddata.GetValue<IList>("returndata");
            if (iDataList.Count == 0) return;
            IHashObject iData = iDataList[0] as IHashObject;

            // The clone is only searched, so grid1's data source is not touched here.
            IList dataSource = Galbenia.Common.ObjectUtils.Clone(Form.grid1.DataSource);

            int index = -1;
            for (int i = 0; i < dataSource.Count; i++)
            {
                if (((IHashObject)dataSource[i]).GetValue<int>("colorid",0) == Convert.ToInt16(iData.GetValue<string>("pctypeid","0")))
                {
                    index = i; break;
                }
            }
            if (index == -1)
            { 
                return;
            }                  
            Form.grid1.SelectedRowIndex =index;
        }
        #endregion

        public override void Initialize()
        {
            base.Initialize();
            // Taken once at load; it is the baseline doOk uses to detect colors taken out of the
            // group before saving.
            olddata = ObjectUtils.Clone(Form.grid.DataSource);
            SelectorUtils.SetSelectorReturnEvent(Form.sCtype, new SelectorAfterSelected(this.SelectorColor));
           SelectorUtils.SetSelectorAfterEnterEvent(Form.sCtype, new SelectorAfterEnterPress(this.SelectorColor));
        }

        #region 事件处理方法

        internal void doOk(object sender, EventArgs e)
        {
            IHashObject par = Form.SaveData();
            IList data2 = ObjectUtils.Clone(Form.grid.DataSource);

            // The name must be non-empty and the group must hold at least one color; both are
            // checked through UIUtils.CheckError before anything is sent.
            UIUtils.CheckError(par.GetValue<string>("name","") == "", "名称不能为空");
            UIUtils.CheckError(data2.Count == 0, "请选择颜色");

            // An empty typeid means a new group: parid 0 gives mode "A". A value such as "12"
            // gives parid 12 and mode "M". parid is also sent as csgroupid.
            string typeid = par.GetValue<string>("typeid","");
            var parid = typeid == "" ? 0 : Convert.ToInt16(typeid);
            par["tablename"] = "CG";
            par["mode"] = parid == 0 ? "A" : "M";
            par["csgroupid"] = parid;

            // isdel becomes true when an old row still has an Equals match in data2, meaning the
            // color is kept. Unmatched old rows get mode "D" and are appended. With olddata [A, B]
            // and current rows [B, C], the service receives [B, C, A] with A marked for deletion.
            bool isdel = false;
            for (int i = 0; i < olddata.Count; i++)
            {
                isdel = false;
                IHashObject iold = (IHashObject)olddata[i];
                for (int j = 0; j < data2.Count; j++)
                {
                    var iselect = (IHashObject)data2[j];
                    if (iold.Equals(iselect))
                    {
                        isdel = true;
                        break;
                    }
                }
                if (isdel == false)
                {
                    iold["mode"] = "D";
                    data2.Add(iold);
                }
            }
            // A result of 0 closes the form through DoOk; for any other value this callback does
            // nothing.
            this.Service.AutoDisableOwningForm = true;
            this.Service.Save(data2, par, delegate(int re)
            {
                if (re == 0)
                {

                    Form.DoOk();
                }
            });

        }

        #region 为表格行添加提示
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Hint text shown on rows of whichever grid this handler is attached to;
            // doRowMouseEnter1 gives the add hint instead.
            e.Hint = "双击删除";
        }

        internal void doRowMouseEnter1(object sender, DataGridRowMouseEnterEventArgs e)
        {
            e.Hint = "双击添加";
        }
        #endregion
        #region 左右添加颜色
        /// <summary>
        /// Moves grid1's selected row into grid. First, the row's name and barcode are compared
        /// through UIUtils.CheckError with every row already in grid. The row is then deleted from
        /// grid1 and removed from the clone, and both clones become the new data sources.
        /// </summary>
        internal void doAdd(object sender, EventArgs e)
        {
            DataGrid dLeft = Form.grid;
            DataGrid dRight = Form.grid1;
            IHashObject seldata = dRight.SelectedRowData;
            int selectindex = dRight.SelectedRowIndex;
            if (seldata == null) return;
            if (selectindex < 0) return;

            IList data = ObjectUtils.Clone(Form.grid.DataSource);
            IList data1 = ObjectUtils.Clone(Form.grid1.DataSource);
            
            for (int i = 0; i < data.Count; i++)
            {
                UIUtils.CheckError(seldata.GetValue<string>("name") == ((IHashObject)data[i]).GetValue<string>("name"), "同一颜色组中，不能存在相同名称的颜色！");
                UIUtils.CheckError(seldata.GetValue<string>("barcode") == ((IHashObject)data[i]).GetValue<string>("barcode"), "同一颜色组中，不能存在相同条码的颜色！");
            }
            dRight.DeleteRow(selectindex);
            data1.Remove(seldata);
            data.Add(seldata);
            Form.grid.DataSource = data;
            Form.grid1.DataSource = data1;

            // Keeps the same index, which now points at the following row, or falls back to 0 when
            // the last row was moved. For example, with three rows and index 2 selected, two rows
            // remain; 2 > 2 is false, so index 0 is selected.
            Form.grid1.SelectedRowIndex = data1.Count > selectindex ? selectindex : 0;
        }

        /// <summary>
        /// Reverse of doAdd: moves grid's selected row back to grid1 without any duplicate check,
        /// then applies the same index rule to grid's selection.
        /// </summary>
        internal void doDel(object sender, EventArgs e)
        {
            DataGrid dLeft = Form.grid;
            DataGrid dRight = Form.grid1;
            IHashObject seldata = dLeft.SelectedRowData;
            int selectindex = dLeft.SelectedRowIndex;
            if (seldata == null) return;
            if (selectindex < 0) return;
            dLeft.DeleteRow(selectindex);
            IList data = ObjectUtils.Clone(Form.grid.DataSource);
            IList data1 = ObjectUtils.Clone(Form.grid1.DataSource);
            data.Remove(seldata);
            data1.Add(seldata);
            Form.grid.DataSource = data;
            Form.grid1.DataSource = data1;
            Form.grid.SelectedRowIndex = data.Count > selectindex ? selectindex : 0;
        }

        /// <summary>
        /// Moves every row from grid into grid1 and does nothing when grid is empty; no selection
        /// is set afterwards.
        /// </summary>
        internal void doDelAll(object sender, EventArgs e)
        {
            DataGrid dLeft = Form.grid;
            DataGrid dRight = Form.grid1;
            IList data = ObjectUtils.Clone(Form.grid.DataSource);
            IList data1 = ObjectUtils.Clone(Form.grid1.DataSource);
            if (data.Count == 0) return;
            for (int i = 0; i < data.Count; i++)
            {
                data1.Add(data[i]);
            }
            data.Clear();
            Form.grid.DataSource = data;
            Form.grid1.DataSource = data1;
        }

        /// <summary>
        /// Moves every grid1 row into grid. Each row is checked against data, which grows as rows
        /// are added, so two grid1 rows sharing a name or barcode also clash. On the first clash a
        /// message is shown and the method returns before any data source is assigned, so neither
        /// grid changes.
        /// </summary>
        internal void doAddAll(object sender, EventArgs e)
        {
            DataGrid dLeft = Form.grid;
            DataGrid dRight = Form.grid1;
            IList data1 = ObjectUtils.Clone(Form.grid1.DataSource);
            if (data1.Count == 0) return;
            IList data = ObjectUtils.Clone(Form.grid.DataSource);
            // The loop walks this separate copy because data1 is changed inside it; data1.Clear
            // afterwards leaves grid1 empty however the Remove calls matched.
            IList seldata = ObjectUtils.Clone(data1);
            for (int i = 0; i < seldata.Count; i++)
            {
                for (int j = 0; j < data.Count; j++)
                {
                    if (((IHashObject)seldata[i]).GetValue<string>("name") == ((IHashObject)data[j]).GetValue<string>("name"))
                    {
                        MessageBox.Show("同一颜色组中，不能存在相同名称的颜色！");
                        return;
                    }
                    if (((IHashObject)seldata[i]).GetValue<string>("barcode") == ((IHashObject)data[j]).GetValue<string>("barcode"))
                    {
                        MessageBox.Show("同一颜色组中，不能存在相同条码的颜色！");
                        return;
                    }
                }
                data.Add(seldata[i]);
                data1.Remove(seldata[i]);
            }
            data1.Clear();
            Form.grid.DataSource = data;
            Form.grid1.DataSource = data1;
        }
        #endregion

        #endregion
	}
}
