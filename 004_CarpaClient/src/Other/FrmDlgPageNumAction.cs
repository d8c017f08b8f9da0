/*
 * Runs a small dialog page: the action loads its form from the layout file, and on confirm copies
 * the form's saved values into the page parameters, then closes the dialog as accepted.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Other.Proxy;

namespace CarpaClient.Other
{
    public class FrmDlgPageNumAction : PageAction<FrmDlgPageNumForm, FrmDlgPageNumServiceProxy>
    {
        public FrmDlgPageNumAction(FrmDlgPageNumForm form)
            : base(form)
        {
        }

        public FrmDlgPageNumAction()
        {
        }

        protected override FrmDlgPageNumForm CreateForm()
        {
            return GamlReader.LoadForm<FrmDlgPageNumForm>("Other/FrmDlgPageNum.gaml");
        }

        #region 窗体过程
        
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void DoConfirmClick(object sender,EventArgs e)
        {
            IHashObject para = Form.SaveData();            
            // Values go into PageParams before DoOk, so they are already in place when the dialog
            // reports its result.
            para.CopyTo(PageParams);
            Form.DoOk();
        }
        #endregion 窗体过程

    }
}
