/*
 * Shows an account balance report whose grid columns are built in code from the isshowqty page
 * parameter. Initialize hides the branch field for the "V3" product, applies the export, print and
 * general-ledger permissions, and then builds the columns. DoQuery replaces PageParams with a new
 * set of conditions and reloads the form. DoGeneralLedger turns the current parameters and the
 * selected row into parameters for a general ledger page. DoSelect enables the ledger button only
 * for rows that have a usercode.
 */
using System;
using System.Linq;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;

namespace CarpaClient.Base
{
    public class Ac_BalanceAction : ReportBasePager<Ac_BalanceForm, CarpaServer.Base.Proxy.Ac_BalanceServiceProxy>
    {
        public override void Initialize()
        {           
            base.Initialize();
            if (AppUtilsClient.produceName == "V3")
                Form.Stype.IsVisible = false;
            // The grid and the Ac_Balance control share the same export permission.
            Form.grid.AllowExport = Limit.LIMIT_SUBJECT_BALANCE_EXPORT;
            Form.Ac_Balance.AllowExport = Limit.LIMIT_SUBJECT_BALANCE_EXPORT;
            Form.Ac_Balance.AllowPrint = Limit.LIMIT_SUBJECT_BALANCE_PRINT;
            Form.btnGeneralLedger.IsVisible = Limit.LIMIT_GENERAL_LEDGER;
            AddColumn();
           
        }
        /// <summary>
        /// Builds one header group for each of the five balance keys. Without quantities, the key
        /// "fytd" gets the leaves fytddebitfor and fytdcreditfor. With quantities, each of those
        /// becomes a sub-group holding a quantity leaf (fytddebitforqty) and an amount leaf
        /// (fytddebitfor).
        /// </summary>
        private void  AddColumn()
        {
            // Each key is the prefix of a data field, and each value is the caption of its header.
            IHashObject columns = new HashObject();
            columns.Add("nc", "年初余额");
            columns.Add("fbeginbalance", "期初余额");            
            columns.Add("f", "本期发生");
            columns.Add("fytd", "本年累计");
            columns.Add("fendbalance", "期末余额");

            // If isshowqty is false or absent, the simpler two-level header is built.
            if (PageParams.GetValue<bool>("isshowqty"))
            {
                foreach (var each in columns)
                {
                    Column column = new Column();
                    column.ColumnName = each.Key;
                    column.Caption = each.Value.ToString();

                    // This child is only a header group; isShowAmountChildrenAdd hangs the bound
                    // quantity and amount columns under it.
                    Column fcredit = new Column();
                    fcredit.Caption = "借方";
                    fcredit.ColumnName = each.Key + "debitfor";
                    isShowAmountChildrenAdd(fcredit);
                    column.Children.Add(fcredit);

                    Column fdebit = new Column();
                    fdebit.Caption = "贷方";
                    fdebit.ColumnName = each.Key + "creditfor";
                    isShowAmountChildrenAdd(fdebit);
                    column.Children.Add(fdebit);

                    Form.grid.Columns.Add(column);
                }
            }
            else
            {
                foreach (var each in columns)
                {
                    Column column = new Column();
                    column.ColumnName = each.Key;
                    column.Caption = each.Value.ToString();
                    ChildrenAdd(column);

                    Form.grid.Columns.Add(column);
                }
            }
        }
        /// <summary>
        /// The amount leaf binds to the group's ColumnName itself, and the quantity leaf adds a
        /// "qty" suffix. For example, "fdebitfor" gives fdebitforqty and fdebitfor.
        /// </summary>
        public void isShowAmountChildrenAdd(Column column)
        {
            XWNumberColumn column2 = new XWNumberColumn();
            column2.NumberType = NumberType.Count;
            column2.Caption = "数量";
            column2.DataField = column.ColumnName + "qty";
            column.Children.Add(column2);

            XWNumberColumn column1 = new XWNumberColumn(); 
            column1.NumberType = NumberType.Currency;
            // Only the amount leaf gets TypeName "total"; the quantity leaf does not.
            column1.TypeName = "total";
            column1.Caption = "金额";
            column1.DataField = column.ColumnName;
            column.Children.Add(column1);
        }
        /// <summary>
        /// Binds the leaves directly to key + "debitfor" and key + "creditfor". These are the same
        /// field names the amount leaves use in the quantity layout.
        /// </summary>
        public void ChildrenAdd(Column column)
        {
            XWNumberColumn column2 = new XWNumberColumn();
            column2.TypeName = "total";
            column2.NumberType = NumberType.Currency;
            column2.Caption = "借方";
            column2.DataField = column.ColumnName + "debitfor";
            column.Children.Add(column2);

            XWNumberColumn column1 = new XWNumberColumn();
            column1.NumberType = NumberType.Currency;
            column1.TypeName = "total";
            column1.Caption = "贷方";
            column1.DataField = column.ColumnName + "creditfor";
            column.Children.Add(column1);
        }
        public void DoQuery(object sender, EventArgs e)
        {
            PageAction action =ObjectFactory.Create<PageAction>(typeof(Ac_BalanceQueryConditionAction));
            // notre is set on the dialog's parameters before the dialog is opened.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject param123 = action.Form.SaveData(false,true);
                // PageParams is replaced wholesale rather than merged, so any earlier key missing
                // from the dialog output is gone for later calls such as DoGeneralLedger.
                this.PageParams = param123;
                Form.Refresh(Form.Url, param123);
            };
        }
        public void DoGeneralLedger(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // The action stops if there is no selected row or the row is empty.
            if (row == null || row.Count <= 0) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.GeneralLedgerAction)); 
            action.PageParams["stypeid"] = PageParams["stypeid"];
            // The branch name is read from stypename but passed under the key sfullname.
            action.PageParams["sfullname"] = PageParams["stypename"];
            action.PageParams["atypeid"] = row["typeid"];
            action.PageParams["isshowpl"] = (PageParams.GetValue<bool>("isshowpl")) ? 1 : 0;
            action.PageParams["cid"] = PageParams.GetValue<int>("cid");
            // When levealcheck is true the level is forced to 10; otherwise the stored leveal is
            // passed unchanged.
            action.PageParams["leveal"] = PageParams.GetValue<bool>("levealcheck")?10:PageParams["leveal"];
            action.PageParams["levealcheck"] = PageParams["levealcheck"];
            action.PageParams["fyear"] = PageParams["fyear"];
            action.PageParams["fperiodstart"] = PageParams["fperiodstart"];
            action.PageParams["fperiodend"] = PageParams["fperiodend"];
            // Boolean query options are sent as 1 or 0, under different key names than the ones
            // they are read from.
            action.PageParams["ispost"] = (PageParams.GetValue<bool>("isshownoaccount")) ? 1 : 0;
            action.PageParams["isperiodnull"] = (PageParams.GetValue<bool>("isshowfnull")) ? 1 : 0;
            // This flag is inverted: isbalancenull true sends 0, and false or absent sends 1.
            action.PageParams["isbalancenull"] = (PageParams.GetValue<bool>("isbalancenull")) ? 0 : 1;
            action.PageParams["isyearnull"] = (PageParams.GetValue<bool>("isshowfynull")) ? 1 : 0;
            action.PageParams["isdetail"] = 0;
            // The fiscal year is sent twice, as fyear and as year.
            action.PageParams["year"] = PageParams["fyear"];
            action.ExecuteMDI();
        }
        public void DoSelect(object sender, EventArgs e)
        {
            IHashObject selectRow = Form.grid.SelectedRowData;
            // With no selection the button keeps its previous state. A row with an empty or
            // missing usercode disables it.
            if (selectRow != null) 
                Form.btnGeneralLedger.IsEnabled = !string.IsNullOrEmpty(selectRow.GetValue<string>("usercode"));
        }

        public Ac_BalanceAction(Ac_BalanceForm form) : base(form) { }
        public Ac_BalanceAction() { }
        protected override Ac_BalanceForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<Ac_BalanceForm>("Base/Ac_Balance.gaml");
        }
    }
}
