/*
 * Ties the alarm form to its action: after the base form initializes, it calls
 * AlarmAction.doLoaded so alarm hits are checked as soon as the form is ready. The remaining
 * overrides only defer to the base class.
 */
using CarpaClient.Plug;
using System.Net.NetworkInformation;
using Carpa;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using System.ComponentModel.DataAnnotations;
using System.Windows.Browser;
using CarpaServer.Common;
namespace CarpaClient
{
    public partial class AlarmForm : Galbenia.Windows.Controls.Form
    {
         protected override void OnInitialized(System.Windows.RoutedEventArgs e)
        {
            base.OnInitialized(e);
        }
         public override void Initialize()
         {
             // Action must be an AlarmAction, or this cast throws.
             base.Initialize();
             ((AlarmAction)Action).doLoaded(this, null);
         }
         protected override void OnDisposed()
         {
             base.OnDisposed();
         }


        
    }
}
