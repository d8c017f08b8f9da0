using System;
using System.Collections;
using System.Text;
using Carpa.Collections;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Account
{
    /// <summary>
    /// 科目分配: the branches (gridStype) and, for the selected one, the accounts (gridAccount),
    /// all of them or only those already given to it (rdb_ATypeShow); the checked accounts are
    /// given to the branch or taken from it (DistributeAtype of AccountDistributionService).
    /// AccountTableAction opens it.
    /// </summary>
    public class AccountDistributionAction : PageAction<AccountDistributionForm, AccountDistributionServiceProxy>
    {
        public AccountDistributionAction(AccountDistributionForm form)
            : base(form)
        {
        }

        public AccountDistributionAction()
        {
        }

        protected override AccountDistributionForm CreateForm()
        {
            return GamlReader.LoadForm<AccountDistributionForm>("Account/AccountDistribution.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.gridStype.DataSource = ServerContext["stypelist"] as IList;
        }

        /// <summary>
        /// The stypeid of the selected branch; empty when none is selected.
        /// </summary>
        private string SelectedStypeId
        {
            get
            {
                IHashObject row = Form.gridStype.SelectedRowData;
                return row == null ? string.Empty : row.GetValue<string>("typeid", string.Empty);
            }
        }

        /// <summary>
        /// Loads the accounts of the selected branch, as rdb_ATypeShow asks (1: those given to it).
        /// </summary>
        private void RefreshAccounts()
        {
            string stypeid = SelectedStypeId;
            if (string.IsNullOrEmpty(stypeid))
            {
                Form.gridAccount.DataSource = null;
                return;
            }
            IHashObject par = new HashObject();
            par["showDistributed"] = Convert.ToString(Form.rdb_ATypeShow.Value) == "1";
            par["stypeid"] = stypeid;
            Service.GetAtype(par, delegate(IList list) { Form.gridAccount.DataSource = list; });
        }

        internal void OnStypeSelectionChanged(object sender, EventArgs e)
        {
            RefreshAccounts();
        }

        internal void OnATypeShowChanged(object sender, EventArgs e)
        {
            RefreshAccounts();
        }

        /// <summary>
        /// A double click checks or unchecks the row.
        /// </summary>
        internal void OnRowDbClick(object sender, EventArgs e)
        {
            int index = Form.gridAccount.SelectedRowIndex;
            if (index < 0) return;
            Form.gridAccount.SetRowSelected(index, !Form.gridAccount.GetRowSelected(index));
        }

        /// <summary>
        /// The check is the column's own; the buttons read the checked rows.
        /// </summary>
        internal void OnAtypeCheckBoxChanged(object sender, ColumnChangeEventArgs e)
        {
        }

        internal void OnDistribute(object sender, EventArgs e)
        {
            Distribute(true);
        }

        internal void OnCancelDist(object sender, EventArgs e)
        {
            Distribute(false);
        }

        /// <summary>
        /// Gives the checked accounts to the selected branch (isDist) or takes them from it.
        /// </summary>
        private void Distribute(bool isDist)
        {
            string stypeid = SelectedStypeId;
            IList rows = Form.gridAccount.SelectedItems;
            if (string.IsNullOrEmpty(stypeid) || rows == null || rows.Count == 0) return;
            StringBuilder atypeids = new StringBuilder();
            foreach (IHashObject row in rows)
            {
                if (atypeids.Length > 0) atypeids.Append(",");
                atypeids.Append(row.GetValue<string>("typeid", string.Empty));
            }
            IHashObject param = new HashObject();
            param["isDist"] = isDist;
            param["stypeid"] = stypeid;
            param["atypeid"] = atypeids.ToString();
            Service.DistributeAtype(param, delegate(bool result) { RefreshAccounts(); });
        }
    }
}
