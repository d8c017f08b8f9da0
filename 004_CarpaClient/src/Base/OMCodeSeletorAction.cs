/*
 * Handles a code selector dialog. Both the grid double-click and the confirm button go through
 * ExecuteEvent. It takes the grid's selected row, binds it to the form, stores it in SelectedData
 * and closes the form with OK.
 */
using System;
using Carpa.Collections;
using CarpaServer.Base;
using Galbenia.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;


namespace CarpaClient.Base
{
    public class OMCodeSeletorAction : PageAction<OMCodeSeletorForm, CarpaServer.Base.Proxy.OMCodeSeletorServiceProxy>
    {
        /// <summary>
        /// Backs SelectedData. It stays null until ExecuteEvent runs.
        /// </summary>
        IHashObject dok;
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 双击Grid返回选择数据
        public void selectCode(object sender, EventArgs e)
        {
            ExecuteEvent();
        }
        #endregion

        public void doConfirm(object sender, EventArgs e)
        {
            ExecuteEvent();
        }

        private void ExecuteEvent()
        {
            IHashObject data = (Form.grid as DataGrid).SelectedRowData;
            Form.DataSource = data;
            // Callers read the chosen row through SelectedData after the form closes.
            SelectedData = data;
            Form.DoOk();
        }

        public IHashObject SelectedData
        {
            get { return dok; }
            set { dok = value; }
        }

        public OMCodeSeletorAction(OMCodeSeletorForm form)
            : base(form)
        {
        }
        public OMCodeSeletorAction()
            : base()
        {
        }
        protected override OMCodeSeletorForm CreateForm()
        {
            return GamlReader.LoadForm<OMCodeSeletorForm>("Base/OMCodeSeletor.gaml");
        }


    }
}
