using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;

namespace CarpaClient.Common
{
    /// <summary>
    /// Enter in a bill's account column (AtypeColumnSelector), as the goods code column's runners
    /// (PTypeUserCodeEnterPressRunner, TcBillAction.doUserCodeFullNameEnterPress) resolve typed
    /// text: the bill service's GridQueryInfo looks the code or name up among the accounts; one
    /// match fills the row through the page's converter, none or several leave the Enter to the
    /// selector, which opens on the typed text.
    /// </summary>
    public class AtypeUserCodeEnterPressRunner
    {
        readonly Column col;
        readonly DataGrid grid;
        readonly GoodsBillUI pack;
        readonly RowDataConverter converter;

        protected AtypeUserCodeEnterPressRunner(Column col, DataGrid grid, GoodsBillUI pack, RowDataConverter converter)
        {
            this.col = col;
            this.grid = grid;
            this.pack = pack;
            this.converter = converter;
        }

        public static void Run(Column sender, ref MockSelectorEnterPressEventArgs e, DataGrid grid, GoodsBillUI Pack, RowDataConverter converter)
        {
            new AtypeUserCodeEnterPressRunner(sender, grid, Pack, converter).RunIt(ref e);
        }

        protected void RunIt(ref MockSelectorEnterPressEventArgs e)
        {
            string dataField = col.DataField;
            SelectorEdit edit = e.Edit;
            // Unchanged text keeps the value already there.
            if (edit.Text != "" && !edit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            string text = edit.Text;
            if (text == "") return;
            IHashObject current = grid.SelectedRowData;
            if (current != null && current.ContainsKey(dataField) && text == Convert.ToString(current[dataField]))
            {
                e.Cancel = true;
                return;
            }

            IHashObject row = pack.Service.GridQueryInfo(MakeParams(dataField, text));
            // No match, or several ("*"): the selector opens on the typed text.
            if (row == null || Convert.ToString(row["usercode"]) == "*") return;

            edit.Value = row[dataField];
            grid.ModifySelectedRowData(converter == null ? row : converter(row));
            e.Cancel = true;
            e.FocusNext = true;
        }

        /// <summary>
        /// The lookup's conditions, as PTypeUserCodeEnterPressRunner.MakeParams gives them for
        /// goods: the typed text under the column's field, the bill's header (partner, employee,
        /// date, department, branch) and the account selector's currency and settlement unit.
        /// </summary>
        protected virtual HashObject MakeParams(string dataField, string text)
        {
            HashObject param = new HashObject();
            param["dbname"] = "atype";
            param["mode"] = dataField;
            param["usercode"] = dataField == "usercode" ? text : "";
            param["fullname"] = dataField == "fullname" ? text : "";
            param["entrycode"] = dataField == "usercode" || dataField == "fullname" ? "" : text;
            param["gridid"] = 0;
            param["condition"] = "1";
            param["strktypename"] = "";
            param["ktypeid"] = "";
            param["btypetrack"] = pack.Btype == null ? "" : pack.Btype.Text;
            param["btypeid"] = pack.Btype == null ? "" : pack.Btype.Value;
            param["intbilltype"] = pack.BillTypeEdit == null ? (object)(int)pack.BillType : pack.BillTypeEdit.Value;
            param["stretypename"] = pack.Employee == null ? "" : pack.Employee.Text;
            param["etypeid"] = pack.Employee == null ? "" : pack.Employee.Value;
            param["strbilldate"] = pack.BillDate == null ? "" : pack.BillDate.Text;
            param["strdtypename"] = pack.Department == null ? "" : pack.Department.Text;
            param["strvipcardcode"] = "";
            param["stypeid"] = pack.Subsite == null ? "" : pack.Subsite.Value;
            param["cid"] = pack.Currency == null ? "" : pack.Currency.Value;
            param["denominated"] = pack.Denominated == null ? "" : pack.Denominated.Value;
            return param;
        }
    }

    /// <summary>
    /// Enter in a voucher's account column (CredenceAtypeColumnSelector): the account lookup of
    /// AtypeUserCodeEnterPressRunner.
    /// </summary>
    public class CredenceAtypeUserCodeEnterPressRunner : AtypeUserCodeEnterPressRunner
    {
        CredenceAtypeUserCodeEnterPressRunner(Column col, DataGrid grid, GoodsBillUI pack, RowDataConverter converter)
            : base(col, grid, pack, converter)
        {
        }

        public static new void Run(Column sender, ref MockSelectorEnterPressEventArgs e, DataGrid grid, GoodsBillUI Pack, RowDataConverter converter)
        {
            new CredenceAtypeUserCodeEnterPressRunner(sender, grid, Pack, converter).RunIt(ref e);
        }
    }
}
