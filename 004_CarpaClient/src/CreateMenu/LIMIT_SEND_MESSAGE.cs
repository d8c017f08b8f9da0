using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using Beetle.Windows.Media.Visuals;
using Carpa;
using Carpa.Silverlight;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Data;
using Galbenia.Windows.Controls.Extensions.Reporting;
using Galbenia.Windows.Controls.Input;
using System.Windows;
using Galbenia.Web.Utilities;
using CarpaClient.CarpaServer.Base;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Gaml.Binding;
using Galbenia.Windows.Gaml.Binding.ViewModel;
using CarpaClient.Base;
using CarpaClient.HROA;
using System.Windows.Controls;
using Carpa.Silverlight.SilverlightOpenId;



using CarpaClient.Menu;

namespace CarpaClient.CreateMenu
{
    public class LIMIT_SEND_MESSAGE :BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            // Builds the bulk business-partner SMS page through the object factory with no
            // constructor arguments, then hosts it as an MDI page of the current form.
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(TorlenorSms.SmsBtypeBatchSendAction), new object[0]), _Form);
        }
    }
}
