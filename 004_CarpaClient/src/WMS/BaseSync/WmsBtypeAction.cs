/*
 * Uploads selected trading-party base records to WMS and removes their sync data, working from a
 * grid of records. The two filter commands reuse the grid's current query parameters and change
 * only "iswmssync". doSync sends the selected rows' typeid values as one string to saveSyncData.
 * If the returned errorinfo is empty it shows a success message; otherwise it opens
 * WmsErrorShowAction with the returned title and error text. The grid reloads in both cases.
 * doDelSync confirms first, then calls delSyncData and reloads.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Windows.Controls.Primitives;
using CarpaClient.WMS.BaseSync;
using CarpaServer.WMS.BaseSync.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;
using System.Collections;
using System.Collections.Generic;
using Carpa.Net;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.WMS.BaseSync
{
    /// <summary>
    /// 往来单位
    /// </summary>
    public class WmsBtypeAction : PageAction<WmsBtypeForm, WmsBtypeServiceProxy>
    {
        public WmsBtypeAction(WmsBtypeForm form)
            : base(form)
        {
        }

        public WmsBtypeAction()
        {
        }

        protected override WmsBtypeForm CreateForm()
        {
            return GamlReader.LoadForm<WmsBtypeForm>("WMS/BaseSync/WmsBtype.gaml");
        }

        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region 全部
        internal void doShowAll(object sender, EventArgs e)
        {
            // Starting from the current query parameters keeps the other filters; only iswmssync
            // is overridden.
            IHashObject formdata = Form.grid.Pager.QueryParams.Clone();
            // "-1" is the value used for showing all records, as the region label says.
            formdata["iswmssync"] = "-1";
            Form.grid.Pager.Refresh(formdata);
        }
        #endregion
        #region 未上传
        internal void doShowNotUpload(object sender, EventArgs e)
        {
            IHashObject formdata = Form.grid.Pager.QueryParams.Clone();
            // "0" selects the records not yet uploaded.
            formdata["iswmssync"] = "0";
            Form.grid.Pager.Refresh(formdata);
        }
        #endregion
        #region 上传
        internal void doSync(object sender, EventArgs e)
        {
            IList selecteds = Form.grid.SelectedItems;
            // An empty selection returns silently, and a selection of more than 100 rows is
            // rejected by CheckError with a message.
            if (selecteds.Count == 0) return;
            //一次本地服务器最多允许选择100条记录
            UIUtils.CheckError(selecteds.Count > 100, "【系统提示】\n\n每次选择的基本信息条数不能超过100条，请确认！");

            string typeids = AppUtilsClient.convertListToString(selecteds, "typeid");
            Service.saveSyncData(typeids, delegate(IHashObject returnData)
            {
                // An empty errorinfo in the server result is the only success signal; title is
                // read only on the error path.
                if (string.IsNullOrEmpty(returnData["errorinfo"].ToString()))
                {
                    //如果返回正确代码，提示操作成功
                    MessageBox.Show("【系统提示】\n\n同步数据成功！", delegate
                    {
                        Form.grid.Pager.Refresh();
                    });
                }
                else
                {
                    PageAction action = ObjFty.New<WmsErrorShowAction>();
                    action.PageParams["title"] = returnData["title"].ToString();
                    action.PageParams["errorinfo"] = returnData["errorinfo"].ToString();
                    action.ExecuteModal();
                    // The grid is reloaded once the error window closes.
                    action.Form.Closed += delegate(object sender1, EventArgs e1)
                    {
                        Form.grid.Pager.Refresh();
                    };
                }
            });
            
        }
        #endregion
        #region 删除
        internal void doDelSync(object sender, EventArgs e)
        {
            IList selecteds = Form.grid.SelectedItems;
            // Unlike upload, deletion has no 100-row limit.
            if (selecteds.Count == 0) return;
            string typeids = AppUtilsClient.convertListToString(selecteds, "typeid");

            MessageBoxConfirm.ConfirmOk("【系统提示】\n\n您是否要删除选中的同步信息？", delegate
            {
                // The callback receives no result, so the success message is shown whenever it
                // runs.
                Service.delSyncData(typeids, delegate
                {
                    MessageBox.Show("【系统提示】\n\n删除同步数据成功！", delegate
                    {
                        Form.grid.Pager.Refresh();
                    });
                });
            });
        }
        #endregion
    }
}
