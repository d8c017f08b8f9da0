/*
 * Menu entry that creates an SMSTemplateAction through ObjectFactory and opens it with ExecuteMDI
 * rather than modally, passing no page parameters.
 */
using Carpa.Collections;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Windows.Controls;
using Carpa.Silverlight;
using CarpaClient.Utils;
using System.Windows.Controls.Primitives;
using CarpaClient.Plug;
using CarpaClient.Service;
namespace CarpaClient.CreateMenu
{
    public class LIMIT_SMSTEMPLATE : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SMSTemplateAction));
            action.ExecuteMDI();
        }
    }
}
