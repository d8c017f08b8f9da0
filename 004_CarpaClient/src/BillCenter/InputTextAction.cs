/*
 * Backs a text input dialog: its only handler, doOk, closes the form through DoOk. Initialize adds
 * nothing beyond the base setup, and the layout loads from BillCenter/InputText.gaml.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Selector;
using CarpaServer.BillCenter.Proxy;
using Microsoft.Win32;

namespace CarpaClient.BillCenter
{
    public class InputTextAction : PageAction<InputTextForm, InputTextServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();

        }

        #region InputTextForm的方法列表
        #region 事件处理列表

        internal void doOk(object sender, EventArgs e)
        {
            // Handled through the form's own Ok path, so listeners on the form's Ok event run.
            Form.DoOk();
        }

        #endregion
        #endregion

        public InputTextAction(InputTextForm form)
            : base(form)
        {
        }

        public InputTextAction()
        {
        }

        protected override InputTextForm CreateForm()
        {
            return GamlReader.LoadForm<InputTextForm>("BillCenter/InputText.gaml");
        }
    }
}
