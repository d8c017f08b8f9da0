/*
 * Drives a guide page whose one action opens the Btype list in an MDI window. The button that
 * triggers it is enabled only when Limit.LIMIT_CLIENT_BASE is true.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using CarpaClient.Plug;
using CarpaClient;

namespace CarpaClient.Service
{
    public class StartOkGuide4Action : PageAction<StartOkGuide4Form, StartOkGuide4ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.btnBtype.IsEnabled = Limit.LIMIT_CLIENT_BASE;            
        }
        
        public void doBtype(object sender, System.EventArgs e)
        {
        	var pageAction = ObjectFactory.Create<PageAction>(typeof(Base.BtypeListAction));
        	// The list is opened with the fixed parid "00001", which is set before ExecuteMDI so
        	// the page receives it.
        	pageAction.PageParams["parid"] = "00001";
        	pageAction.ExecuteMDI();			
        }		

    	public StartOkGuide4Action(StartOkGuide4Form form) : base(form) { }
    	public StartOkGuide4Action() { }

    	protected override StartOkGuide4Form CreateForm()
    	{
			return GamlReader.LoadForm<StartOkGuide4Form>("Service/StartOkGuide4.gaml");
		}
    }



}
