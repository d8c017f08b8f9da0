/*
 * Acts as a launcher: each of the four click handlers creates another page action, opens it, then
 * closes this form. The two download handlers both open UpdateWebBillAction modally and differ
 * only in the tag page parameter, 1 or 2.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.WebShop.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;


namespace CarpaClient.WebShop
{
    public class DztUsedFormAction : PageAction<DztUsedFormForm, DztUsedFormServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DownDztOrderClick(Object sender, EventArgs e)
        {
            PageAction UpWebBill = new UpdateWebBillAction();
            UpWebBill.PageParams["tag"]=1;
            UpWebBill.ExecuteModal();
            // Close is called after the page is opened, so this launcher does not stay open behind
            // it.
            Form.Close();  
        }

        internal void DownFeeOrderClick(Object sender, EventArgs e)
        {
            PageAction UpWebBill = new UpdateWebBillAction();
            UpWebBill.PageParams["tag"]=2;
            UpWebBill.ExecuteModal();
            Form.Close();  
        }

        internal void UpPtypeCodeClick(Object sender, EventArgs e)
        {
            PageAction ProAssocAction = new ProductAssociateAction();
            // Unlike the bill handlers, this handler and UpPtypeQtyClick open their pages as MDI
            // windows rather than modally.
            ProAssocAction.ExecuteMDI();
            Form.Close(); 
        }

        internal void UpPtypeQtyClick(Object sender, EventArgs e)
        {
            PageAction SynQtyAction = new SyncWebShopQtyAction();
            SynQtyAction.ExecuteMDI();
            Form.Close(); 
        }    

        public DztUsedFormAction(DztUsedFormForm form) : base(form) { }
        public DztUsedFormAction() { }
        protected override DztUsedFormForm CreateForm()
        {
            return GamlReader.LoadForm<DztUsedFormForm>("WebShop/DztUsedForm.gaml");
        }
       
    }
}
