/*
 * Runs a quantity-entry form: Initialize sets the Qty control's decimal scale, and DoOK stores the
 * entered value in the public Qty field before calling the form's DoOk.
 */
using Galbenia.Windows.Controls;
using CarpaServer.Other.Proxy;
using CarpaClient;
namespace CarpaClient.Other
{
        public class frmMxmSeleAction : PageAction<frmMxmSeleForm,frmMxmSeleServiceProxy>
        {
            /// <summary>
            /// Set by DoOK before the form's DoOk runs, so code reacting to DoOk can read it.
            /// </summary>
            public decimal Qty;
            public override void Initialize()
           {
               base.Initialize();
               this.Form.Qty.DecimalScale = DitDefInfo.DitQty;
               this.Form.Qty.DecimalPrecision = 18;	
           }
            internal void DoOK(object send, System.EventArgs e) {
                // An empty control gives 0 instead of failing the cast.
                Qty=this.Form.Qty.Value==null?0: (decimal)this.Form.Qty.Value;
                this.Form.DoOk();
            }
        
          public frmMxmSeleAction(frmMxmSeleForm form):base(form)
          {
              
          }
          public frmMxmSeleAction()
          {
              
          }
          protected override frmMxmSeleForm CreateForm()
          {
              // The form is built from its gaml layout file.
              return Galbenia.Windows.Gaml.GamlReader.LoadForm<frmMxmSeleForm>("Other/frmMxmSele.gaml");
          }
          
        }
}
