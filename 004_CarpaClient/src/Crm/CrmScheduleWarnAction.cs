/*
 * Shows a schedule warning page. Double-clicking a grid row opens that schedule entry, keyed by
 * its calid, in a read-only modal input page, and OK closes the page. The form layout comes from a
 * GAML file.
 */
using System;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaServer.Crm.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient;

namespace CarpaClient.Crm
{
    public class CrmScheduleWarnAction : PageAction<CrmScheduleWarnForm, CrmScheduleWarnServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();            
        }

        internal void DoRowDoubleClick(object sender, System.EventArgs e)
        {
            int rowIndex = Form.Grid.SelectedRowIndex;
            IHashObject rowData = Form.Grid.SelectedRowData;
            // A negative index or missing row data means no row is selected, so no detail page
            // opens.
            if (rowIndex < 0 || rowData == null)
            {
                return;
            }
            CrmScheduleInputAction action = new CrmScheduleInputAction();
            action.PageParams["calid"] = rowData.GetValue<string>("calid");
            // The input page is opened read-only, so this warning page only lets the user view an
            // entry, never edit it.
            action.SetReadOnly(true);
            action.ExecuteModal();
        }

        internal void DoOKClick(object sender, System.EventArgs e)
        {
            Form.Close();
        }
        #region Constructors

        public CrmScheduleWarnAction(CrmScheduleWarnForm form) : base(form)
        {
        }

        public CrmScheduleWarnAction()
            : base()
        {
        }

        protected override CrmScheduleWarnForm CreateForm()
        {
            return GamlReader.LoadForm<CrmScheduleWarnForm>("Crm/CrmScheduleWarn.gaml");
        }
        #endregion
    }
}
