/*
 * Shows cost computation results that the caller supplies through PageParams. No service call is
 * made here.
 */
namespace CarpaClient.Vch
{
    using Carpa.Collections;
    using Carpa.Silverlight;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;


    public class CostComputeResultAction : PageAction<CostComputeResultForm>
    {
        
        public override void Initialize()
        {
            // The sfullname column is shown only when productname is exactly "A8". Any other
            // value, or a missing one, hides it.
            if (this.PageParams.GetValue<string>("productname") == "A8")
            {
                this.Form.grid.FindColumn("sfullname").IsVisible = true;
            }
            else
            {
                this.Form.grid.FindColumn("sfullname").IsVisible = false;
            }
            // Without a datasource parameter, the grid is bound to an empty HashObjectList instead
            // of being left unbound.
            if (this.PageParams.ContainsKey("datasource"))
            {
                this.Form.grid.DataSource = this.PageParams.GetValue<System.Collections.IList>("datasource");
            }
            else
            {
                this.Form.grid.DataSource = new HashObjectList();
            }
        }
        
        public CostComputeResultAction(CostComputeResultForm form) : 
                base(form)
        {
        }
        
        public CostComputeResultAction()
        {
        }
        
        protected override CostComputeResultForm CreateForm()
        {
            return GamlReader.LoadForm<CostComputeResultForm>("Vch/CostComputeResult.gaml");
        }
    }
}
