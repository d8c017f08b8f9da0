using System;
using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Login.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Login
{
    /// <summary>
    /// The account-set picker of the login (Login/DataBaseSelect.gaml): AppLogin hands it the
    /// account sets the user may open; OK closes it once the server knows the chosen set, and
    /// AppLogin logs in to the set the drop-down shows.
    /// </summary>
    public class DataBaseSelectAction : PageAction<DataBaseSelectForm, DataBaseSelectServiceProxy>
    {
        public IList DatabaseList { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            Form.database.DataSource = DatabaseList;
        }

        /// <summary>
        /// An empty choice and one the server does not know get the same message as on the login
        /// page.
        /// </summary>
        public void DoConfirm(object sender, EventArgs e)
        {
            string accountName = Convert.ToString(Form.database.Text).Trim();
            if (accountName == string.Empty)
            {
                MessageBox.Show("请选择正确的账套！");
                return;
            }
            Service.CheckDataBase(accountName, delegate(bool known)
            {
                if (known) Form.DoOk();
                else MessageBox.Show("请选择正确的账套！");
            });
        }

        public DataBaseSelectAction(DataBaseSelectForm form) : base(form) { }

        public DataBaseSelectAction() { }

        protected override DataBaseSelectForm CreateForm()
        {
            return GamlReader.LoadForm<DataBaseSelectForm>("Login/DataBaseSelect.gaml");
        }
    }
}
