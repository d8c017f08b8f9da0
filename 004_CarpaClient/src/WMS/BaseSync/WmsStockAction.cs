/*
 * Lists records with their sync state and sends them to a remote sync service. The filters
 * re-query a clone of the pager's QueryParams with iswmssync "-1" (all) or "0" (not uploaded).
 * Sync and delete send the selected rows' joined typeid values. A confirmed stock sync calls the
 * service without any selection. After a success message the grid refreshes. Any returned
 * errorinfo opens WmsErrorShowAction with the returned title, and the grid refreshes when that
 * page closes.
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
    public class WmsStockAction : PageAction<WmsStockForm, WmsStockServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        //显示全部
        internal void doShowAll(object sender, EventArgs e)
        {
            // Only iswmssync changes; the other current query parameters carry over through the
            // clone.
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
            // An empty selection returns silently; more than 100 selected rows triggers
            // UIUtils.CheckError with the limit message.
            IList Li = Form.grid.SelectedItems;
            if (Li.Count == 0) return;       
            UIUtils.CheckError(Li.Count > 100, "【系统提示】\n\n每次选择的基本信息条数不能超过100条，请确认！");
                
            // The typeid of each selected row is joined into the single string the service takes.
            string typeids = AppUtilsClient.convertListToString(Li, "typeid");

            this.Service.saveSyncData(typeids, delegate(IHashObject returnData)
                {
                    // Success is signalled by an empty errorinfo in the returned object; anything
                    // else is shown in the error page.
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
                        // The grid is refreshed whether or not errors came back, so partly synced
                        // rows show their new state.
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
            // The ids are taken before asking for confirmation, so the selection at the time of
            // the click is what gets deleted.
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
        //商品库存同步
        internal void doGoodsStocks(Object sender, EventArgs e)
        {
            // The stock sync ignores the grid selection and only needs the user's confirmation to
            // start.
            MessageBoxConfirm.ConfirmOk(
                "【系统提示】\n\n您是否要进行库存同步？如果数据量大，请耐心等候",
                delegate
                {
                    // The result is checked the same way as per-row sync: empty errorinfo means
                    // success, otherwise the error page opens.
                    this.Service.syncGoodsStocksData(delegate(IHashObject returnData)
                    {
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
                            action.Form.Closed += delegate(object sender1, EventArgs e1)
                            {
                                ((DataGrid)Form.grid).Pager.Refresh();
                            };
                        }
                    });
                }
                );
        } 
        #region IPageAction 成员

        public WmsStockAction(WmsStockForm form)
            : base(form)
        {
        }

        public WmsStockAction()
        {
        }

        protected override WmsStockForm CreateForm()
        {
            return GamlReader.LoadForm<WmsStockForm>(@"WMS/BaseSync/WmsStock.gaml");
        }

        #endregion
    }
}
