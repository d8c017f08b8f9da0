/*
 * Lists records with their sync state and sends them to a remote sync service. The filter handlers
 * re-query a clone of the pager's QueryParams with iswmssync "-1" (all) or "0" (not uploaded).
 * Sync and delete send the selected rows' typeid values to the service, joined by
 * AppUtilsClient.convertListToString. On success a message box comes before the grid refresh. On a
 * sync error, the returned title and errorinfo go to WmsErrorShowAction, and the grid refreshes
 * when that page closes.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.WMS.BaseSync.Proxy;

namespace CarpaClient.WMS.BaseSync
{
    public class WmsEmployeeAction : PageAction<WmsEmployeeForm, WmsEmployeeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        //显示全部
        internal void doShowAll(object sender, EventArgs e)
        {
            // Cloning keeps the other query parameters and leaves the pager's own object
            // unchanged.
            IHashObject data = this.Form.grid.Pager.QueryParams.Clone();
            data["iswmssync"] = "-1";
            this.Form.grid.Pager.Refresh(data);
        }

        //显示未上传
        internal void doShowNotUpload(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.Pager.QueryParams.Clone();
            data["iswmssync"] = "0";
            this.Form.grid.Pager.Refresh(data);
        }

        //数据同步
        internal void doSync(object sender, EventArgs e)
        {
            // An empty selection does nothing; more than 100 rows triggers UIUtils.CheckError with
            // the limit message.
            IList Li = Form.grid.SelectedItems;
            if (Li.Count == 0) return;
            UIUtils.CheckError(Li.Count > 100, "【系统提示】\n\n每次选择的基本信息条数不能超过100条，请确认！");
            
            string typeids = AppUtilsClient.convertListToString(Li, "typeid");

            this.Service.saveSyncData(typeids, delegate(IHashObject returnData)
                {
                    // An empty errorinfo counts as success; any other text opens the error page.
                    if (string.IsNullOrEmpty(returnData["errorinfo"].ToString()))
                    {
                        MessageBox.Show("【系统提示】\n\n同步数据成功！", delegate
                        {
                            ((DataGrid)this.Form.grid).Pager.Refresh();
                        });
                    }
                    else
                    {
                        PageAction action = ObjFty.New<WmsErrorShowAction>();
                        action.PageParams["title"] = returnData["title"].ToString();
                        action.PageParams["errorinfo"] = returnData["errorinfo"].ToString();
                        action.ExecuteModal();
                        // The grid refreshes in both outcomes, so the rows show whatever the
                        // service did sync.
                        action.Form.Closed += delegate(object sender1, EventArgs e1)
                                                  {
                                                      ((DataGrid)this.Form.grid).Pager.Refresh();
                                                  };
                    }
                });

        }

        //删除
        internal void doDelSync(object sender, EventArgs e)
        {
            IList Li = Form.grid.SelectedItems;
            if (Li.Count == 0) return;     
            // The id list is built before the confirmation, so it reflects the selection at the
            // time of the click.
            string typeids = AppUtilsClient.convertListToString(Li, "typeid");

            MessageBoxConfirm.ConfirmOk(
                "【系统提示】\n\n您是否要删除选中的同步信息？",
                delegate
                {
                    this.Service.delSyncData(typeids, () => MessageBox.Show("【系统提示】\n\n删除同步数据成功！",
                        delegate
                        {
                            ((DataGrid)this.Form.grid).Pager.Refresh();
                        }));
       
            });

        }
        #region IPageAction 成员

        public WmsEmployeeAction(WmsEmployeeForm form)
            : base(form)
        {
        }

        public WmsEmployeeAction()
        {
        }

        protected override WmsEmployeeForm CreateForm()
        {
            return GamlReader.LoadForm<WmsEmployeeForm>(@"WMS/BaseSync/WmsEmployee.gaml");
        }

        #endregion
    }
}
