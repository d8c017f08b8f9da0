/*
 * Drives a selector for gift cards in a ledger-style grid. Init sends the CredenceAtypeSelector
 * page the bill type, subsite, currency, typed filter, a flag for whether a filter was typed, and
 * ifMult as 1 or 0. DoEnterPress hands typed codes to CredenceAtypeUserCodeEnterPressRunner.
 * DoSelectorSelected reads either one row or a list from the page action and passes them to
 * AfterRunner, and it may clear the ifMult value that Init set.
 */
using System.Collections;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;

namespace CarpaClient.Common
{
    /// <summary>
    /// 活动赠送卡券选择控件(支持流水账编辑时调用)
    /// </summary>
    public class CredenceAtypeColumnSelector : BaseTypeSelector
    {
        /// <summary>
        /// The bill page the selector serves; its page sets it.
        /// </summary>
        public GoodsBillUI Pack { get; set; }

        public DAfterRunner AfterRunner { get; set; }

        public DataGrid grid { get; set; }

        public RowDataConverter ToRowData { get; set; }

        private bool ifMult { get; set; }

        public CredenceAtypeColumnSelector()
            : this(null, null)
        {
            // Only this constructor turns off DefaultCacheSelectorPage; the two-argument one keeps
            // the base default.
            DefaultCacheSelectorPage = false;
        }

        public CredenceAtypeColumnSelector(DataGrid grid, DAfterRunner AfterRunner)
        {
            this.grid = grid;
            this.AfterRunner = AfterRunner;
        }

        public void Init(object sender, System.EventArgs e)
        {
            XWSelectorEdit edit = OwningEdit;

            // ID holds the typed text only when Enter followed an edit.
            string ID = string.Empty;
            ifMult = true;
            if (edit.IsEnterPressed && edit.IsTextChanged)
            {
                ID = edit.Text;
            }
            else
            {
                ID = "";
            }
            IHashObject SelectRow = ((DataGrid)OwningGrid).SelectedRowData;
            if (SelectRow == null)
            {
                SelectRow = new HashObject();
            }
            IHashObject rowdata = SelectRow;

            // A row that already has a nid switches to single selection when a filter was typed or
            // when the page opens without Enter.
            if (rowdata.GetValue<string>("nid") != "" && rowdata.GetValue<string>("nid") != null && (ID != "" || ((ID == "" && !edit.IsEnterPressed))))
            {
                ifMult = false;
            }
            // A null subsite value is treated as empty before the check.
            UIUtils.CheckError(string.IsNullOrEmpty((Pack.Subsite.Value ?? "").ToString()), "请先填写分支机构！");

            string url = "~/Common/CredenceAtypeSelector.gaml";

            edit.SelectorPageParams["type"] = AppUtils.GetQueyType(Pack.BillType);
            edit.SelectorPageParams["nparid"] = "";
            edit.SelectorPageParams["filter"] = ID;
            // isfilterflag is 1 when a filter was typed and 0 otherwise, and ifMult is sent as an
            // int.
            edit.SelectorPageParams["isfilterflag"] = string.IsNullOrEmpty(ID) ? 0 : 1;
            edit.SelectorPageParams["stypeid"] = Pack.Subsite.Value;
            edit.SelectorPageParams["billtype"] = Pack.BillType;
            edit.SelectorPageParams["cid"] = Pack.Currency.Value;
            edit.SelectorPageParams["ifmult"] = ifMult ? 1 : 0;
            edit.SelectorPage = url;
        }

        protected override void DoButtonClick()
        {
            Init(null, null);
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit edit = OwningEdit;
            XWSelectorEdit SubsiteEdit = (XWSelectorEdit)edit.Form.FindControl("Subsite");

            string stypeid = (SubsiteEdit.Value ?? "").ToString();
            if (string.IsNullOrEmpty(stypeid))
            {
                return;
            }

            // Enter on non-empty, unchanged text cancels the event so the runner is not run again
            // for a code already resolved.
            if (edit.Text != "" && !edit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }

            MockSelectorEnterPressEventArgs args = new MockSelectorEnterPressEventArgs(e);
            args.Edit = OwningEdit;
            CredenceAtypeUserCodeEnterPressRunner.Run(OwningColumn, ref args, OwningGrid, Pack, ToRowData);
            e.Cancel = args.Cancel;
            e.FocusNext = args.FocusNext;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            PageAction action = e.Form.Action;
            IList RowDataList = new HashObjectList();
            IHashObject value = (((CredenceAtypeSelectorAction)e.Form.Action)).ReturnRowData;
            // A null list becomes empty, so the checks below can read Count.
            IList value1 = (((CredenceAtypeSelectorAction)e.Form.Action)).ReturnBtypeRowDataList;

            if (value1 == null)
            {
                value1 = new HashObjectList();
            }
            IList btypeList = value1;
            //未选择行
            if (value == null && btypeList.Count == 0)
                return null;

            string name = OwningColumn.DataField;
            // With no list, the single ReturnRowData is wrapped and ifMult is forced false until
            // the next Init. With a list, that list is used and ifMult keeps the value Init set.
            if (((System.Collections.ICollection)btypeList).Count == 0)
            {
                RowDataList.Add(value);
                ifMult = false;
            }
            else
                RowDataList = btypeList;

            AfterRunner(e, grid, RowDataList, ifMult);
            return null;
        }
    }
}
