/*
 * Binds MyQueryAction to MyQueryForm and the MyQueryServiceProxy service, and builds the form by
 * loading the MyQuery.gaml layout through GamlReader.
 */
namespace CarpaClient.Report.ReportPage {
    
    
    public partial class MyQueryAction : Galbenia.Windows.Controls.PageAction<MyQueryForm, CarpaServer.Report.ReportPage.Proxy.MyQueryServiceProxy> {
        
        public MyQueryAction(MyQueryForm form) : 
                base(form) {
        }
        
        public MyQueryAction() {
        }
      
        protected override MyQueryForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<MyQueryForm>("Report/ReportPage/MyQuery.gaml");
        }
    }
}
