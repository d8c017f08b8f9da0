using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks repair intake slips for the repair bills (request, send, get-back, change): the
    /// conditions on the page query the server's FillSelectRepairReceiveDs; after OK
    /// ReturnItemsData holds the ticked slips (or the current one when none is ticked) and
    /// ReturnRowData the first of them.
    /// </summary>
    public class SelectRepairReceiveAction : PageAction<SelectRepairReceiveForm, SelectRepairReceiveServiceProxy>
    {
        public IHashObject ReturnRowData { get; private set; }

        public IList ReturnItemsData { get; private set; }

        public SelectRepairReceiveAction(SelectRepairReceiveForm form) : base(form) { }
        public SelectRepairReceiveAction() { }

        protected override SelectRepairReceiveForm CreateForm()
        {
            return GamlReader.LoadForm<SelectRepairReceiveForm>("Common/SelectRepairReceive.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            ReturnRowData = null;
            ReturnItemsData = new List<IHashObject>();
        }

        internal void doQuery(object sender, EventArgs e)
        {
            // The keys are those the server's data source reads; the bill type and the unit come
            // from the opening bill.
            IHashObject query = new HashObject();
            query["billtype"] = PageParams["billtype"];
            query["dealbtypeid"] = PageParams.GetValue<string>("dealbtypeid", "");
            query["stypeid"] = Convert.ToString(Form.stype.Value ?? PageParams["stypeid"]);
            query["startdate"] = Form.startDate.Text;
            query["enddate"] = Form.endDate.Text;
            query["repairstate"] = Form.RepairState.Value;
            query["ktypeid"] = Convert.ToString(Form.ktypeFullName.Value ?? "");
            query["etypeid"] = Convert.ToString(Form.etypeFullName.Value ?? "");
            query["dtypeid"] = Convert.ToString(Form.dtypeFullName.Value ?? "");
            query["ptypeid"] = Convert.ToString(Form.ptypeFullName.Value ?? "");
            query["billcode"] = Form.billcode.Text.Trim();
            query["linkman"] = Form.LinkMan.Text.Trim();
            query["linktel"] = Form.LinkTel.Text.Trim();
            query["serial"] = Form.Serial.Text.Trim();
            // A new query drops the ticks of the rows it replaces.
            ReturnItemsData.Clear();
            Form.grid.Pager.Refresh(query);
        }

        internal void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            if (Convert.ToBoolean(e.Value))
            {
                if (!ReturnItemsData.Contains(row)) ReturnItemsData.Add(row);
            }
            else
            {
                ReturnItemsData.Remove(row);
            }
        }

        internal void doGridRowDblClick(object sender, EventArgs e)
        {
            doConfirm(sender, e);
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            if (ReturnItemsData.Count == 0 && Form.grid.SelectedRowData != null)
            {
                ReturnItemsData.Add(Form.grid.SelectedRowData);
            }
            UIUtils.CheckError(ReturnItemsData.Count == 0, "请选择维修接件单！");
            ReturnRowData = (IHashObject)ReturnItemsData[0];
            Form.DoOk();
        }
    }
}
