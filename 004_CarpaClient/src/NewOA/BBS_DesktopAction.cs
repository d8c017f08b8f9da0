/*
 * Handles the buttons of a forum desktop page, each opening another page action made through
 * ObjectFactory as a modal dialog or an MDI window. The two article-list views open with a "day"
 * page parameter of "0". The two desktop setup dialogs are wired so that confirming them reloads
 * the desktop list. RefreshOk attaches an Ok handler that fetches the list from the service and
 * binds it to listDesktop, and the item setup dialog also reloads on Closed.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.NewOA.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.NewOA
{
    public class BBS_DesktopAction : PageAction<BBS_DesktopForm, BBS_DesktopServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
     
        
        public void doSearch(object sender, EventArgs e)
        {
            PageAction act = ObjectFactory.Create<PageAction>(typeof(BBS_FullTextSearchAction));
            act.ExecuteModal();      
        }

        public void doViewNews(object sender, EventArgs e)
        {
            IHashObject para = new HashObject();
            para["day"] = "0";
            PageAction act = ObjectFactory.Create<PageAction>(typeof(BBS_NewArticleListAction));
            act.PageParams = para;
            act.ExecuteMDI();
        }

        public void doViewRestore(object sender, EventArgs e)
        {
            IHashObject para = new HashObject();
            para["day"] = "0";
            PageAction act = ObjectFactory.Create<PageAction>(typeof(BBS_NewReplyArticleListAction));
            act.Form.PageParams = para;
            act.ExecuteMDI();
        }

        public void doTakeItem(object sender, EventArgs e)
        {
            // This dialog gets two reload triggers, Ok through RefreshOk and Closed below, so
            // closing it without confirming also refreshes listDesktop.
            PageAction act = ObjectFactory.Create<PageAction>(typeof(BBS_SetupDesktop_YD1Action));
            act.ExecuteModal();
            RefreshOk(act.Form);

            act.Form.Closed += new EventHandler(delegate(object sOk, EventArgs eOk)
            {
                // The service result comes back in a callback and replaces listDesktop's whole
                // DataSource.
                Service.GetTakeWebService(delegate(object obj)
                {
                    Form.listDesktop.DataSource = obj;
                });
            });
           
        }

        public void doTakeSequence(object sender, EventArgs e)
        {
            // Only the Ok path reloads after the sequence dialog; closing it without confirming
            // leaves the list as it was.
            PageAction act = ObjectFactory.Create<PageAction>(typeof(BBS_SetupDesktop_SXAction));
            act.ExecuteModal();
            RefreshOk(act.Form);
        }

        /// <summary>
        /// Each call subscribes a new Ok handler on frm, so it should be called once per dialog
        /// instance to avoid duplicate reloads.
        /// </summary>
        protected void RefreshOk(Form frm)
        {
            frm.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(delegate(object sOk, System.ComponentModel.CancelEventArgs eOk)
            {
                Service.GetTakeWebService(delegate(object obj)
                {
                    Form.listDesktop.DataSource = obj;
                });
            });
        }

        public void doIntegral(object sender, EventArgs e)
        {
            PageAction act = ObjectFactory.Create<PageAction>(typeof(BBS_ToptenAction));
            act.ExecuteMDI();  
        }

        public BBS_DesktopAction(BBS_DesktopForm form)
            : base(form)
        {
        }

        public BBS_DesktopAction()
            : base()
        {
        }

        protected override BBS_DesktopForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_DesktopForm>("NewOA/BBS_Desktop.gaml");
        }

    }
}
