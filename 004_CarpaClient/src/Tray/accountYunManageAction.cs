/*
 * Manages a grid of account sets held by a service proxy. The grid binds when the form finishes
 * loading. A refresh first asks the service to rebuild the list, then confirms with a message, and
 * rebinds only after that message is closed.
 */
namespace CarpaClient.Tray
{
    using System;
    using System.Windows;
    using System.Collections;
    using System.Collections.Generic;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Tray;
    using CarpaServer.Tray.Proxy;
    using CarpaClient.Tray;

    public class accountYunManageAction : PageAction<accountYunManageForm, accountYunManageServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void doRefreshAccountList(object sender, System.EventArgs e)
        {
            // The waiting indicator is shown before the asynchronous refresh starts.
            this.Service.ShowWaiting(this.Form, "正在刷新列表，请等待...");
            this.Service.refreshAccountList(delegate()
            {
                Galbenia.Windows.Common.MessageBox.Show("【系统提示】\n\n刷新账套列表成功！", delegate()
                {
                    // The rebind waits until the message box is dismissed, so the grid updates
                    // only after the user acknowledges the success message.
                    this.bindDataSource();
                });
            });
        }
        internal void bindDataSource()
        {
            this.Service.getAccountList(delegate(IList list)
            {
                // Clearing the source first forces the grid to rebind, even if the service returns
                // the same list instance.
                this.Form.gridata.DataSource = null;
                this.Form.gridata.DataSource = list;
            });
        }
        internal void doFormLoading(object sender, System.EventArgs e)
        {
        }
        internal void doFormLoaded(object sender, System.EventArgs e)
        {
            // The list is loaded on the Loaded event. doFormLoading does nothing.
            bindDataSource();
        }

        public accountYunManageAction(accountYunManageForm form) : 
                base(form)
        {
        }
        
        public accountYunManageAction()
        {
        }
        
        protected override accountYunManageForm CreateForm()
        {
            return GamlReader.LoadForm<accountYunManageForm>("Tray/accountYunManage.gaml");
        }
    }
}
