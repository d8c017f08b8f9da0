/*
 * Runs a dialog, loaded from Base/SelUserType.gaml, for choosing user types. On confirm it copies
 * the form's saved data into returnObj and passes UIUtils.CheckError a true condition when neither
 * posflag nor sysflag is set. It then closes the form with DoOk.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Windows;
using System;
using CarpaClient;

namespace CarpaClient.Base
{
    public class SelUserTypeAction : PageAction<SelUserTypeForm, SelUserTypeServiceProxy>
    {
        /// <summary>
        /// Empty after Initialize and replaced by the form's saved data on confirm, so it holds the
        /// posflag and sysflag choice once the dialog is done.
        /// </summary>
        public IHashObject returnObj;
        public override void Initialize()
        {
            base.Initialize();
            this.returnObj = new HashObject();
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            returnObj = this.Form.SaveData();
            UIUtils.CheckError((!returnObj.GetValue<bool>("posflag", false)) && (!returnObj.GetValue<bool>("sysflag", false)), "请至少选择一种用户类型！");
            this.Form.DoOk();
        }

        public SelUserTypeAction(SelUserTypeForm form) : base(form) { }
        public SelUserTypeAction() { }
        protected override SelUserTypeForm CreateForm()
        {
            return GamlReader.LoadForm<SelUserTypeForm>("Base/SelUserType.gaml"); 
        }
    }
}
