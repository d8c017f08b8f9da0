/*
 * Drives a picker dialog for repair call bills. CreateForm loads the GAML form, Initialize adjusts
 * the serial filter and the stype field and column, doQuery sends the search criteria to the
 * grid's pager, and doConfirm hands the chosen data back through the two Return properties before
 * closing with DoOk. The form's hidden bill type sets the mode: "172" returns one row in
 * ReturnRowData and lets a double-click confirm, while any other value returns the multi-selection
 * in ReturnItemsData, which doCheckSelect caps at 150 rows. Each confirm sets only one of the two
 * properties, so the caller must read the one that matches the mode.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CommonAttribute;
using Carpa.Collections;

namespace CarpaClient.Common
{
    /// <summary>
    /// 选择维修接修单
    /// </summary>
    [ExtendMapAttribute()]
    public class SelectRepairCallAction : PageAction<SelectRepairCallForm, SelectRepairCallServiceProxy>
    {
        /// <summary>
        /// Filled by doConfirm only in single-row mode, when the hidden bill type is "172".
        /// </summary>
        public IHashObject ReturnRowData
        {
            get;
            set;
        }
        /// <summary>
        /// Filled by doConfirm in multi-select mode with the grid's SelectedItems list.
        /// </summary>
        public System.Collections.IList ReturnItemsData
        {
            get;
            set;
        }
        public override void Initialize()
        {
            base.Initialize();
            Form.Serial.FilterChars = AppUtils.GetSerialFilterChars();//服务特殊字符过滤
            // The stype filter and the grid's stypeid column follow the same system switch, so the
            // column is hidden whenever the filter is.
            Form.stype.IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        #region 按钮事件

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // Any bill type other than "172" returns every selected row; a null or empty selection
            // returns early, leaving the dialog open with nothing set.
            if (Form.hdnBillType.Value.ToString() != "172")
            {
                System.Collections.IList rows = Form.grid.SelectedItems;
                if (rows == null || rows.Count == 0) return;
                ReturnItemsData = rows;
                Form.DoOk();
            }
            else
            {
                // In single-row mode, no current row means nothing is returned and the dialog
                // stays open.
                if (row == null) return;
                ReturnRowData = row;
                Form.DoOk();
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, EventArgs e)
        {
            IHashObject saveobj = Form.SaveData();

            IHashObject obj = new HashObject();
            obj["startdate"] = Form.startDate.Value;
            obj["enddate"] = Form.endDate.Value;
            obj["billtype"] = Form.hdnBillType.Value;
            obj["btypeid"] = saveobj["btypeid"];
            // ktypeid is always sent empty from this dialog, while the other criteria are copied
            // from the form's saved data.
            obj["ktypeid"] = "";
            obj["etypeid"] = saveobj["etypeid"];
            obj["dtypeid"] = saveobj["dtypeid"];
            obj["stypeid"] = saveobj["stypeid"];
            obj["billcode"] = saveobj["billcode"];
            obj["linkman"] = saveobj["linkman"];
            obj["linktel"] = saveobj["linktel"];
            obj["ptypeid"] = saveobj["ptypeid"];
            // Each % in the serial is bracketed, so "A%1" becomes "A[%]1", the form a SQL LIKE
            // pattern reads as a literal percent; the empty default means a missing serial is sent
            // as an empty string.
            obj["serial"] = saveobj.GetValue<string>("serial", "").Replace("%", "[%]");
            Form.grid.Pager.Refresh(obj);
        }

        public void doGridRowDblClick(object sender, EventArgs e)
        {
            // Double-click confirms only in single-row mode; in multi-select mode it does nothing.
            if (Form.hdnBillType.Value.ToString() == "172")
            {
                doConfirm(sender, e);
            }
        }

        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            System.Collections.IList rows = Form.grid.SelectedItems;
            // Runs when a selection column changes; ticking a 151st row shows the alert and
            // cancels that change, which keeps the selection at 150 rows or fewer.
            if (rows.Count > 150)
            {
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "最多只能选择150条记录");
                e.Cancel = true;
            }
        }
        #endregion

        public SelectRepairCallAction(SelectRepairCallForm form)
            : base(form)
        {
        }

        public SelectRepairCallAction()
            : base()
        {
        }

        protected override SelectRepairCallForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectRepairCallForm>("Common/SelectRepairCall.gaml");
        }
    }
}
