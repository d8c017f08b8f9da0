/*
 * Gathers report filter choices from a condition form into the public result hash. The form is
 * loaded from a GAML resource. DoOK reads the Ptype and Ktype selectors and the XLH text box, and
 * fills in defaults when they are blank. DoLoaded moves focus to the first selector after the form
 * has loaded.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;

namespace CarpaClient.Report
{
    public class StockIndexCondAction : PageAction<StockIndexCondForm, CarpaServer.Report.Proxy.StockIndexCondServiceProxy>
    {
        /// <summary>
        /// Filled by DoOK and read by the caller afterwards; the Ptype and Ktype keys are written
        /// only when those controls exist on the form.
        /// </summary>
        public IHashObject result = new HashObject();

        public StockIndexCondAction() { }

        public StockIndexCondAction(StockIndexCondForm form) : base(form) { }

        protected override StockIndexCondForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StockIndexCondForm>("Report/StockIndexCond.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void DoOK(object sender, EventArgs e)
        {
            if (this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ptype") != null)
            {
                // An empty selector value falls back to the id "00000" and an empty caption to a
                // fixed all-products caption, so both keys are set whenever the control exists.
                result["ptypeid"] = string.IsNullOrEmpty(this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ptype").Value.ToString()) ? "00000" : this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ptype").Value.ToString();
                result["pfullname"] = string.IsNullOrEmpty(this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ptype").Text) ? "全部商品" : this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ptype").Text;
                result["plable"] = "商    品";
            }
            if (this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype") != null)
            {
                result["ktypeid"] = string.IsNullOrEmpty(this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Value.ToString()) ? "00000" : this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Value.ToString();
                result["kfullname"] = string.IsNullOrEmpty(this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Text) ? "全部仓库" : this.Form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Text;
                result["klable"] = "仓    库";
            }
            result["snno"] = this.Form.FindControl<GraspControls.GraspTextEdit>("XLH").Text.Trim();
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            // Queued on the dispatcher so focus is set after the Loaded handler returns; the first
            // BaseTypePanel item must be a selector edit or the cast throws.
            Form.Dispatcher.BeginInvoke(()=>
            {
                ((GraspControls.GraspXWSelectorEdit)this.Form.BaseTypePanel.Items[0]).Focus(true);
            });     
        }
    }
}
