/*
 * Lets the user pick an auditing template from a grid, stores the choice in saveTheData and closes
 * the form with DoOk. If the grid loads with no rows, a message is shown and a placeholder result
 * is stored once it is closed.
 */
namespace CarpaClient.AC {
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.AC.Proxy;
    using CommonAttribute;
    using Carpa.Collections;
    using Galbenia.Windows.Common;

    [ExtendMap]
    public class AuditingTemplateSelectAction : PageAction<AuditingTemplateSelectForm, AuditingTemplateSelectServiceProxy> {
        /// <summary>
        /// Holds the row picked in DoSelect or the placeholder built in OnLoaded, and stays null if
        /// the form closes by any other route.
        /// </summary>
        public IHashObject saveTheData;

        public override void Initialize() {
            base.Initialize();
            // The "default" column is hidden when CheckExists finds the billtype page parameter in
            // the list "212,213,214".
            this.Form.grid.FindColumn("default").IsVisible = !AppUtils.CheckExists(base.PageParams.GetValue<string>("billtype"), "212,213,214");
        }

        public void DoSelect(object sender, System.EventArgs e) {
            IHashObject selectedRowData = this.Form.grid.SelectedRowData;
            // With no row selected, clicking does nothing and the form stays open.
            if (selectedRowData != null) {
                // Stored before DoOk so the result is already set when the form closes.
                this.saveTheData = selectedRowData;
                this.Form.DoOk();
            }
        }

        public void OnLoaded(object sender, System.EventArgs e) {
            System.Collections.IList dataSource = this.Form.grid.DataSource;
            if (dataSource.Count == 0) {
                MessageBoxShowClosedHandler handler = null;
                string strMessage = "此类单据未设置任何模板，无法选择！此单据不会生成凭证！";
                if (handler == null) {
                    handler = delegate {
                        IHashObject obj1 = new HashObject();
                        // The placeholder has notemplate set to 1 and atid set to -1 instead of a
                        // real template row.
                        obj1["notemplate"] = 1;
                        obj1["atid"] = -1;
                        this.saveTheData = obj1;
                        this.Form.DoOk();
                    };
                }
                MessageBox.Show(strMessage, handler);
            }
        }

        public AuditingTemplateSelectAction()
            : base() {
        }

        public AuditingTemplateSelectAction(AuditingTemplateSelectForm form)
            : base(form) {
        }

        protected override AuditingTemplateSelectForm CreateForm() {
            return GamlReader.LoadForm<AuditingTemplateSelectForm>("AC/AuditingTemplateSelect.gaml");
        }
    }
}
