/*
 * Selector for bills to include in a write-off, which returns the chosen rows in RetList.
 * Initialize seeds the employee filter from the server context. doQuery turns the filter fields
 * and page parameters into a pager query, and doConfirm or a double click fill RetList and close
 * with OK. The page parameters chargeofftype and ischangeout set the direction, and
 * GetBillTypesByChargeOffType expands the catch-all bill type choice into a concrete list.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Service.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Common
{
    public class WLCancelAfterVerificationSelectorAction : PageAction<WLCancelAfterVerificationSelectorForm, WLCancelAfterVerificationSelectorServiceProxy>
    {
        /// <summary>
        /// Filled by doConfirm or doGridDoubleClick and read by the caller after OK. It is created
        /// in Initialize and not cleared between confirms.
        /// </summary>
        public IHashObjectList RetList;

        public WLCancelAfterVerificationSelectorAction(WLCancelAfterVerificationSelectorForm form)
            : base(form)
        {
        }

        public WLCancelAfterVerificationSelectorAction()
        {
        }

        protected override WLCancelAfterVerificationSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<WLCancelAfterVerificationSelectorForm>("Common/WLCancelAfterVerificationSelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            RetList = new HashObjectList();
            Form.etypeFullName.Value = ServerContext["etypeid"];
            // The id goes to the field's value and the name to its display field. ServerContext
            // must hold efullname, or ToString fails on null.
            Form.DataController.SetValue(Form.etypeFullName.DisplayField, ServerContext["efullname"].ToString());

        }

        public void OnCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            var rowData = (IHashObject)e.RowData;
            // When the user lacks the cost price right and the row's bill type is in this list,
            // both amount columns show **** instead of their values. The setting is made on the
            // columns themselves, not on the single cell.
            if (!Limit.LIMIT_CHECKCOSTPRICE && AppUtils.ListContains("34,6,161,145,151,150,84,170,128,129,404", rowData.GetValue<int>("billtype").ToString()))
            {
                Form.grid.FindColumn("ntotalmoney").ReplaceText = "****";
                Form.grid.FindColumn("ncompletetotal").ReplaceText = "****";
            }
        }

        public void DoSelectChange(object sender, ColumnChangeEventArgs e)
        {
        }

        public void doConfirm(object sender, EventArgs e)
        {
            var rowData = Form.grid.SelectedItems;
            if (rowData != null)
            {
                // Only rows whose isselect flag is true are kept, even among the grid's selected
                // items.
                foreach (IHashObject row in rowData)
                {
                    if (row != null && row.GetValue<bool>("isselect", false))
                    {
                        RetList.Add(row);
                    }

                }

            }

            // With nothing gathered, the alert is shown and the form stays open.
            if (RetList == null || RetList.Count <= 0)
            {
                UIUtils.CheckAlert(true, "没有选择任何数据，请确认后重试！");
                return;
            }
            Form.DoOk();
        }

        public void doSelectorFormClose(object sender, EventArgs e)
        {
            Form.Close();
        }

        public void doGridDoubleClick(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            // A double click returns just the current row, added to anything already in RetList.
            RetList.Add(data);
            Form.DoOk();
        }

        public void doQuery(object sender, EventArgs e)
        {
            var data = new HashObject();
            data["startdate"] = Form.StartDate.Value;
            data["enddate"] = Form.EndDate.Value;
            data["btypeid"] = Form.Btype.Value;
            data["dealbtypeid"] = Form.DealBtype.Value;

            // A BillTypeList value of -99 is replaced by the list built from ChargeOffType, and
            // any other value is sent as is.
            if (Form.BillTypeList.Value != null && Form.BillTypeList.Value.ToString().Equals("-99"))
                data["billtypelist"] = GetBillTypesByChargeOffType(Convert.ToInt32(Form.ChargeOffType.Value));
            else {
                data["billtypelist"] = Form.BillTypeList.Value;
            }
            data["etypeid"] = Form.etypeFullName.Value;
            data["comment"] = Form.Comment.Value;
            data["cid"] = Form.Currency.Value;
            data["stypeid"] = Form.SubSite.Value;
            data["chargetype"] = PageParams.GetValue<int>("chargeofftype");
            data["inorout"] = PageParams.GetValue<bool>("ischangeout") ? "out" : "in";
            data["checketypeid"] = Form.checkeFullName.Value;
            data["areatypeid"] = Form.areatypeid.Value;
            // This later assignment replaces the Comment value set above with the field's text.
            data["comment"] = Form.Comment.Text;
            Form.grid.Pager.Refresh(data);
        }

        /// <summary>
        /// Returns a comma-separated list of bill type ids for a charge-off type. ischangeout and
        /// the system settings expensetoar and CombinAtionProduct choose between lists, and an
        /// unknown type returns -99. Example: type 0 with ischangeout true, expensetoar 0 and
        /// CombinAtionProduct off returns the list that starts 11,45,160 and ends 424,426.
        /// </summary>
        private string GetBillTypesByChargeOffType(int chargOffType)
        {
            bool ischangeout = PageParams.GetValue<bool>("ischangeout");
            switch (chargOffType)
            {
                case 0://应收款，核销
                    // With ischangeout set, expensetoar 1 adds 36 and CombinAtionProduct adds 12
                    // and 46. Without ischangeout, type 0 returns one fixed list.
                    if (ischangeout && SysData.expensetoar == 1){
                        return SysData.CombinAtionProduct ? "11,12,45,46,160,141,148,149,93,85,167,168,172,181,312,115,116,405,450,36,424,426" : "11,45,160,141,148,149,93,85,167,168,172,181,312,115,116,405,450,36,424,426";
                    } if (ischangeout)
                        return SysData.CombinAtionProduct ? "11,12,45,46,160,141,148,149,93,85,167,168,172,181,312,115,116,405,450,424,426" : "11,45,160,141,148,149,93,85,167,168,172,181,312,115,116,405,450,424,426";
                    return "34,6,161,145,151,150,36,84,170,128,129,404,450,423";
                case 1: //预收款，核销
                    if (ischangeout)
                    {
                        return "189";
                    }
                    return "190";
                case 2: //费用，核销
                    // Type 2 uses the same lists as outgoing type 0, whatever ischangeout holds.
                    if (SysData.expensetoar == 1)
                    {
                        return SysData.CombinAtionProduct ? "11,12,45,46,160,141,148,149,93,85,167,168,172,181,312,115,116,405,450,36,424,426" : "11,45,160,141,148,149,93,85,167,168,172,181,312,115,116,405,450,36,424,426";
                    }
                    return SysData.CombinAtionProduct ? "11,12,45,46,160,141,148,149,93,85,167,168,172,181,312,115,116,405,450,424,426" : "11,45,160,141,148,149,93,85,167,168,172,181,312,115,116,405,450,424,426";
                case 3://应付款，核销
                    return "34,6,161,145,151,150,36,84,170,128,129,404,450,423";
                case 4://预付款，核销
                    return "189";
                case 5://其他应付，核销
                    return "190";
                default:
                    return "-99";
            }
        }
    }
}
