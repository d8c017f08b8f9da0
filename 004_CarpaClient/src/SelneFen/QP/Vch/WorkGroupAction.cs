/*
 * Work group picker: the form's grid lists work groups, and doOK keeps the selected row in
 * ReturnRowData and confirms the form, so the code that opened the picker can read the chosen row
 * afterwards.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Vch.Proxy;

namespace SelneFen.QP.Vch
{

    public class WorkGroupAction : PageAction<WorkGroupForm, WorkGroupServiceProxy>
    {
        private IHashObject returnRowData;
        public IHashObject ReturnRowData
        {
            get { return returnRowData; }
            set { returnRowData = value; }
        }


        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Checks twice with the same message (请选择工作组!, "please select a work group!"): first that
        /// the grid has a data source at all, then that a row is selected; the row is stored before
        /// DoOk is called.
        /// </summary>
        public void doOK(object sender, System.EventArgs e)
        {
            UIUtils.CheckError(Form.grid.DataSource == null, "请选择工作组!");
            IHashObject selRow = Form.grid.SelectedRowData;
            UIUtils.CheckError(selRow == null, "请选择工作组!");
            ReturnRowData = selRow;
            Form.DoOk();
        }

        public WorkGroupAction(WorkGroupForm form)
            : base(form)
        {
        }

        public WorkGroupAction()
        {
        }

        protected override WorkGroupForm CreateForm()
        {
            return GamlReader.LoadForm<WorkGroupForm>("QP/Vch/WorkGroup.gaml");
        }
    }
}
