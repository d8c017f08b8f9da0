/*
 * Paged report of member reach-day alerts. Export and print are allowed by their own permission
 * flags. The message button fetches the data table for the grid's pager and sends it for messaging
 * by phone and name columns. The search button opens an input dialog with bflag set and reloads
 * the grid with the day count the user picks.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Plug;
using CarpaServer.QP.Nvip.Proxy;
using CarpaServer.QP;

namespace CarpaClient.QP.Nvip
{
    ///
    /// 查询视图事件操作类
    /// 完成创建表单
    /// 窗体事件响应处理
    /// 窗体消息响应处理
    /// 工具条、菜单命令的响应处理
    /// 加工 DataGrid中的数据
    /// 扩展表单设计器功能等
    /// 自定义事件
    /// 
    public class VipMReachdayALertAction : ReportBasePager<VipMReachdayALertForm, VipMReachdayALertServiceProxy>
    {
        /// 
        /// 窗口初始化
        /// 
        public override void Initialize()
        {
            base.Initialize();
        }

        /// 
        /// 导出权限
        /// 
        public override bool ExportLimit()
        {
            // The export permission is checked separately from printing.
            return Limit.LIMIT_QP_NIVP_REACHDAYALERT_EXPORT;
        }

        /// 
        /// 打印权限
        /// 
        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_NIVP_REACHDAYALERT_PRINT;

        }

        /// 
        /// 留言
        /// 
        public void doSendMessage(object sender, EventArgs e)
        {
            // The grid's pager client id tells the service which data to fetch. Messages use the
            // btel and bname columns.
            this.Service.getAllDataTable(this.Form.grid.PagerClientId, (data) =>
            {
                AppUtils.sendMultiMessage(data, "btel", "bname");
            });
        }

        /// 
        /// 搜索
        /// 
        public void doSearch(object sender, EventArgs e)
        {
            // The current query is cloned, so later changes to pdata leave the pager's own
            // parameters alone.
            IHashObject pdata = this.Form.grid.Pager.QueryParams.Clone();
            VipMCardALertInputAction action = ObjectFactory.Create<VipMCardALertInputAction>(typeof(VipMCardALertInputAction));
            
            // bflag "1" is passed to the input dialog along with the current query.
            pdata["bflag"] = "1"; 
            pdata.CopyTo(action.PageParams);            
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject rowdata = action.ReturnRowData;
                // Only intday is taken from the dialog. The rest of the query stays as it was.
                pdata["intday"] = rowdata["intday"];
                this.Form.grid.Pager.Refresh(pdata);
            };
        }

        public VipMReachdayALertAction(VipMReachdayALertForm form)
            : base(form)
        {
        }

        public VipMReachdayALertAction()
        {
        }

        protected override VipMReachdayALertForm CreateForm()
        {
            return GamlReader.LoadForm<VipMReachdayALertForm>("QP/Nvip/VipMReachdayALert.gaml");
        }
    }
}
