/*
 * Sets up a small input dialog. Initialize puts the page parameter itemname on the rdoSpecified
 * option as its caption, or an empty caption when the parameter is absent. The confirm handler
 * passes control to the form's DoOk, and CreateForm loads the layout from its gaml resource.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class IncExpListBaseShowDetailsInputAction : PageAction<IncExpListBaseShowDetailsInputForm, IncExpListBaseShowDetailsInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The empty-string default means a page opened without itemname shows an unlabelled
            // option rather than failing the lookup.
            Form.rdoSpecified.Text = PageParams.GetValue<string>("itemname", "");
        }
        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }
        #region ructors...
        public IncExpListBaseShowDetailsInputAction(IncExpListBaseShowDetailsInputForm form) : base(form) { }
        public IncExpListBaseShowDetailsInputAction() { }
        #endregion
        protected override IncExpListBaseShowDetailsInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<IncExpListBaseShowDetailsInputForm>("Account/IncExpListBaseShowDetailsInput.gaml");
        }
    }
}
