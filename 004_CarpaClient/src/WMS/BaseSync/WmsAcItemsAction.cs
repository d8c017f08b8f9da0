/*
 * Shows items in a paged grid together with their WMS sync status. Two filters re-query with
 * iswmssync set to "-1" or "0" while keeping the other query params. doSync and doDelSync send the
 * selected rows' typeids to the service and refresh the grid afterwards. Sync errors come back in
 * the result and open a modal error page, and the grid refreshes when that page closes.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.Linq;
using Carpa.Net;
using System.Collections;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaServer.WMS.BaseSync.Proxy;


namespace CarpaClient.WMS.BaseSync
{
    public class WmsAcItemsAction : PageAction<WmsAcItemsForm, WmsAcItemsServiceProxy>
    {


        public override void Initialize()
        {
            base.Initialize();
        }


        internal void doShowAll(object sender, EventArgs e)
        {
            // Cloning keeps the pager's current params untouched while preserving the other
            // filters, and only iswmssync changes in the copy.
            IHashObject qr = this.Form.grid.Pager.QueryParams.Clone();

            qr["iswmssync"] = "-1";
            this.Form.grid.Pager.Refresh(qr);
        }

        
        internal void doShowNotUpload(object sender, EventArgs e)
        {
            IHashObject qr = this.Form.grid.Pager.QueryParams.Clone();
            // "0" requests the rows whose sync flag is 0, as opposed to "-1" in doShowAll.
            qr["iswmssync"] = "0";
            this.Form.grid.Pager.Refresh(qr);
        }


        internal void doSync(object sender, EventArgs e)
        {
            IList rows = this.Form.grid.SelectedItems;
            // With nothing selected, no request is sent.
            if (rows.Count <= 0)
                return;



            // The typeid values of all selected rows are joined into one string for the service.
            string typeids = AppUtilsClient.convertListToString(rows, "typeid");
            Service.saveSyncData(typeids, delegate(IHashObject returnData)
            {
                // Success is signalled by an empty errorinfo, and the grid is refreshed once the
                // user closes the message.
                if (string.IsNullOrEmpty(returnData["errorinfo"].ToString()) == true)
                {
                    MessageBox.Show("【系统提示】\n\n同步数据成功！", delegate()
                    {
                        this.Form.grid.Pager.Refresh();

                    });



                }
                else
                {
                    // On error the title and text are handed to the error page, and the refresh
                    // waits until that page is closed.
                    var pAction = ObjFty.New<WmsErrorShowAction>();
                    pAction.PageParams["title"] = returnData["title"].ToString();
                    pAction.PageParams["errorinfo"] = returnData["errorinfo"].ToString();
                    pAction.ExecuteModal();
                    pAction.Form.Closed += delegate(object sender1, EventArgs e1)
                    {
                        this.Form.grid.Pager.Refresh();
                    };
                }
            });
        }




        internal void doDelSync(object sender, EventArgs e)
        {
            IList rows = this.Form.grid.SelectedItems;
            if (rows.Count <= 0)
                return;

            string typeids = AppUtilsClient.convertListToString(rows, "typeid");

            // Deletion is sent only after the user confirms, and the grid refreshes after the
            // server call and the success message.
            MessageBoxConfirm.ConfirmOk("【系统提示】\n\n您是否要删除选中的同步信息？", delegate() {
                Service.delSyncData(typeids, delegate()
                {
                    MessageBox.Show("【系统提示】\n\n删除同步数据成功！", delegate()
                    {
                        this.Form.grid.Pager.Refresh();
                    });
                });    
            
            });

            
        }


        public WmsAcItemsAction(WmsAcItemsForm form)
            : base(form)
        {
        }


        public WmsAcItemsAction()
        {
        }

        protected override WmsAcItemsForm CreateForm()
        {
            return GamlReader.LoadForm<WmsAcItemsForm>("WMS/BaseSync/WmsAcItems.gaml");
        }

    }
}
