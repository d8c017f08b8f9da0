/*
 * Drives a picker dialog for repair dispatch bills. CreateForm loads the GAML form, Initialize
 * sets the serial filter characters and shows or hides stype, doQuery builds the criteria object
 * and refreshes the grid's pager, and doConfirm stores the choice before closing with DoOk. The
 * hidden bill type "166" selects single-row mode, where ReturnRowData is filled and a double-click
 * also confirms. Any other value selects multi-select mode, where ReturnItemsData gets the grid's
 * selection and doCheckSelect caps it at 150 rows. The caller reads whichever property matches the
 * bill type it set.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CommonAttribute;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    /// <summary>
    /// 选择维修派工单
    /// </summary>
    [ExtendMapAttribute()]
    public class SelectRepairSendAction : PageAction<SelectRepairSendForm, SelectRepairSendServiceProxy>
    {
        /// <summary>
        /// Set by doConfirm only when the hidden bill type is "166".
        /// </summary>
        public IHashObject ReturnRowData {
            get;
            set;
        }
        /// <summary>
        /// Set by doConfirm for every other bill type; it holds the grid's SelectedItems list
        /// itself.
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
            // The field and the stypeid grid column are toggled together from the same system
            // flag.
            Form.stype.IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        #region 按钮事件

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // In multi-select mode an empty or null selection returns without closing; in "166"
            // mode a missing current row does the same.
            if (Form.hdnBillType.Value.ToString() != "166")
            {
                System.Collections.IList rows = Form.grid.SelectedItems;
                if (rows == null || rows.Count == 0) return;
                ReturnItemsData = rows;
                Form.DoOk();
            }
            else
            {
                if (row == null) return;
                ReturnRowData = row;
                Form.DoOk();
            }
        }

        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            System.Collections.IList rows = Form.grid.SelectedItems;
            // Cancelling the column change when the count passes 150 undoes the tick that pushed
            // it over, for example the 151st row.
            if (rows.Count > 150)
            {
                UIUtils.CheckAlert(true, "最多只能选择150条记录");
                e.Cancel = true;
            }
        }

        public void doGridRowDblClick(object sender, EventArgs e)
        {
            // Only "166" mode treats a double-click as a confirm; other modes ignore it.
            if (Form.hdnBillType.Value.ToString() == "166")
            {
                doConfirm(sender, e);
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
            // Unlike the repair call picker, ktypeid is taken from the form here, and no stypeid
            // criterion is sent.
            obj["ktypeid"] = saveobj["ktypeid"];
            obj["etypeid"] = saveobj["etypeid"];
            obj["dtypeid"] = saveobj["dtypeid"];
            obj["billcode"] = saveobj["billcode"];
            // A null linkman or linktel is sent as an empty string instead of null.
            obj["linkman"] = saveobj.GetValue<string>("linkman") == null ? "" : saveobj.GetValue<string>("linkman");
            obj["linktel"] = saveobj.GetValue<string>("linktel") == null ? "" : saveobj.GetValue<string>("linktel");
            obj["ptypeid"] = saveobj["ptypeid"];
            // "%" is turned into "[%]", e.g. "5%" becomes "5[%]", so a SQL LIKE match treats it as
            // a literal percent; a missing serial falls back to "".
            obj["serial"] = saveobj.GetValue<string>("serial", "").Replace("%", "[%]");
            Form.grid.Pager.Refresh(obj);
        }
        #endregion

        public SelectRepairSendAction(SelectRepairSendForm form)
            : base(form)
        {
        }

        public SelectRepairSendAction()
            : base()
        {
        }

        protected override SelectRepairSendForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectRepairSendForm>("Common/SelectRepairSend.gaml");
        }
    }
}
