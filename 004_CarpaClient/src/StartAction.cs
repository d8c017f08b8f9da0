/*
 * Hosts the start page and passes its tab activation and page-showing events to a StartApp helper.
 * Initialize gives that helper the form and its pcNav control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;



using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Proxy;

using CarpaClient.Start;
using CarpaClient;


namespace CarpaClient
{
    public class StartAction : PageAction<StartForm, StartServiceProxy>
    {
    	 private StartApp _app;
    	 
        public override void Initialize()
        {
            base.Initialize();
            // Both event handlers call through _app, so they rely on Initialize having created it;
            // until then the field is null.
            _app = new StartApp() { pcNav = this.Form.pcNav, form = this.Form };
        }
        

		public void DoActiveTab(object sender, EventArgs e)
        {
        	_app.DoActiveTab(sender,e);
        }
		        
        public void doShowPage(object sender, EventArgs e)
        {
           _app.DoShowPage(sender,e);
        }
        
        public StartAction(StartForm form) : base(form) { }
    	public StartAction() { }

    	protected override StartForm CreateForm()
    	{
			 return GamlReader.LoadForm<StartForm>("Start.gaml");
		}
    }



}
