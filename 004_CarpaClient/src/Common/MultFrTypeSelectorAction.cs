// Written after MultFrTypeSelectorForm, its opener FaultTypeSelector (which reads typeid and faultexplain back), its twins MultAtypeSelectorAction, MultiEmployeeSelectorAction and SearchMoreInfoAction (filter, Enter, tip, checked rows limited by sysInputCount, typeids joined with ',' and names with ';'), the server's frtype (faultexplain, faultreason, parid) and FrtypeEditService.AddBaseInfo, which adds a fault type.
using System;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Repair.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// 维修故障多选：checked fault types go back as typeid (joined with ',') and faultexplain
    /// (joined with ';'); the memos show the explanation and reason of the row under the cursor,
    /// and what they hold can be added as a new fault type under parid.
    /// </summary>
    public class MultFrTypeSelectorAction : PageAction<MultFrTypeSelectorForm, MultFrTypeSelectorServiceProxy>
    {
        /// <summary>
        /// The checked fault types, in the order they were checked.
        /// </summary>
        public IList selectedData = new HashObjectList();

        public MultFrTypeSelectorAction(MultFrTypeSelectorForm form) : base(form) { }
        public MultFrTypeSelectorAction() { }

        protected override MultFrTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<MultFrTypeSelectorForm>("Common/MultFrTypeSelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            selectedData.Clear();
            this.Form.filter.Value = this.PageParams.GetValue<string>("filterstr") == null ? string.Empty : this.PageParams.GetValue<string>("filterstr");
        }

        /// <summary>
        /// 查询：the filter text against the fault types.
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            IHashObject p = new HashObject();
            p["filter"] = (this.Form.filter.Value ?? string.Empty).ToString();
            this.Form.grid.Pager.Refresh(p);
        }

        /// <summary>
        /// 回车确认。
        /// </summary>
        public void doEnterPress(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            doConfirm(sender, e);
        }

        public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipSearchOneTraveler().Set(sender, e);
        }

        /// <summary>
        /// The memos show the explanation and the reason of the row under the cursor.
        /// </summary>
        public void doSelectionChanged(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            this.Form.FLExplain.Text = row.GetValue<string>("faultexplain", string.Empty);
            this.Form.FLReason.Text = row.GetValue<string>("faultreason", string.Empty);
        }

        /// <summary>
        /// 复选框：keeps the checked rows; no more than sysInputCount of them.
        /// </summary>
        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = (IHashObject)e.RowData;
            if (row.GetValue<Boolean>("selected"))
            {
                if (selectedData.Count + 1 > Convert.ToInt32(this.Form.sysInputCount.Value))
                {
                    e.Cancel = true;
                    MessageBox.Show("选择基本信息数目不能超过30个，请确认！");
                    return;
                }
                if (!selectedData.Contains(row)) selectedData.Add(row);
            }
            else if (selectedData.Contains(row))
            {
                selectedData.Remove(row);
            }
        }

        /// <summary>
        /// 确认：the checked rows, or the row under the cursor when none is checked.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IList rows = new HashObjectList();
            foreach (IHashObject row in selectedData) rows.Add(row);
            if (rows.Count == 0 && this.Form.grid.SelectedRowData != null) rows.Add(this.Form.grid.SelectedRowData);
            UIUtils.CheckError(rows.Count == 0, "请选择基本信息！");

            string typeids = string.Empty;
            string names = string.Empty;
            foreach (IHashObject row in rows)
            {
                typeids = typeids == string.Empty ? row.GetValue<string>("typeid", string.Empty) : typeids + "," + row.GetValue<string>("typeid", string.Empty);
                names = names == string.Empty ? row.GetValue<string>("faultexplain", string.Empty) : names + ";" + row.GetValue<string>("faultexplain", string.Empty);
            }
            this.Form.typeid.Value = typeids;
            this.Form.faultexplain.Value = names;
            this.Form.DoOk();
        }

        /// <summary>
        /// 新增：the explanation and reason of the memos become a fault type under parid; the list
        /// is queried again to show it.
        /// </summary>
        public void doAdd(object sender, EventArgs e)
        {
            AddFaultType(delegate { this.Form.grid.Pager.Refresh(); });
        }

        /// <summary>
        /// 新增后确认：adds the fault type of the memos, then confirms the choice.
        /// </summary>
        public void doConfirmAfter(object sender, EventArgs e)
        {
            AddFaultType(delegate { doConfirm(sender, e); });
        }

        private void AddFaultType(Action added)
        {
            IHashObject data = new HashObject();
            data["typeid"] = string.Empty;
            data["parid"] = this.Form.parid.Value;
            data["action"] = "add";
            data["faultexplain"] = this.Form.FLExplain.Text;
            data["faultreason"] = this.Form.FLReason.Text;
            new FrtypeEditServiceProxy().AddBaseInfo(data, delegate(bool result)
            {
                if (result) added();
            });
        }
    }
}
