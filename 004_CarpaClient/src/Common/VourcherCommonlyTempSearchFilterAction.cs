/*
 * Collects filter values for a voucher template search. doOK saves the form's data into
 * filterParams and closes the dialog with OK, so the caller reads filterParams afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
    public class VourcherCommonlyTempSearchFilterAction : PageAction<VourcherCommonlyTempSearchFilterForm, ZalmeZa.Common.Proxy.VourcherCommonlyTempSearchFilterServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Starts as an empty HashObject, so a caller reading it after the dialog closes without
        /// doOK gets no filters instead of null.
        /// </summary>
        public IHashObject filterParams = new HashObject();
        public void doOK(object sender, EventArgs e)
        {
            filterParams = Form.SaveData();
            Form.DoOk();
        }
        #region Constengries, 构造函数
        public VourcherCommonlyTempSearchFilterAction(VourcherCommonlyTempSearchFilterForm form)
            : base(form)
        {

        }

        public VourcherCommonlyTempSearchFilterAction()
        {
            
        }

        protected override VourcherCommonlyTempSearchFilterForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VourcherCommonlyTempSearchFilterForm>("Common/VourcherCommonlyTempSearchFilter.gaml");
        }

        #endregion
    }
}
