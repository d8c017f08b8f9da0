///<summary>
///辅助核算类别选择框
///</summary>
using System;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    /// <summary>
    /// Selection dialog for assistant accounting categories. doOK stores the selected grid row in
    /// ReturnRowData and then calls Form.DoOk. The caller reads the choice from ReturnRowData
    /// afterwards.
    /// </summary>
    public class AssistantAccountingCategorySelectorAction : PageAction<AssistantAccountingCategorySelectorForm, AssistantAccountingCategorySelectorServiceProxy>
    {
        private IHashObject returnRowData;
        /// <summary>
        /// This stays null until doOK runs with a row selected.
        /// </summary>
        public IHashObject ReturnRowData
        {
            get { return returnRowData; }
        }

        public AssistantAccountingCategorySelectorAction(AssistantAccountingCategorySelectorForm form)
            : base(form)
        {
        }

        public AssistantAccountingCategorySelectorAction()
        {
        }

        protected override AssistantAccountingCategorySelectorForm CreateForm()
        {
            return GamlReader.LoadForm<AssistantAccountingCategorySelectorForm>("Base/AssistantAccountingCategorySelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doOK(object sender, EventArgs e)
        {
            returnRowData = Form.grid.SelectedRowData;
            // A null selection is passed as the error condition before Form.DoOk is reached.
            UIUtils.CheckError(returnRowData == null, "请先选择辅助核算类别！");

            Form.DoOk();
        }

        public void doDoubleClick(object sender, EventArgs e)
        {
            // A double click behaves exactly like pressing OK.
            doOK(sender, e);
        }
    }
}
