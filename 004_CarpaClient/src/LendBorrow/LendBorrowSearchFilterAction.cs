/*
 * Builds the filter dialog for the lend/borrow query and, on confirmation, opens the product query
 * page with the collected filter values. Initialize shows or hides the special-type panel from a
 * system setting. doConfirm reads the form, fills in the three name fields, can save the current
 * scheme, and then hands everything to the result page.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Plug;

using CarpaServer.LendBorrow.Proxy;
using CarpaServer.LendBorrow;
using CarpaServer;

namespace CarpaClient.LendBorrow 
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
    public class LendBorrowSearchFilterAction : ReportBasePager<LendBorrowSearchFilterForm, LendBorrowSearchFilterServiceProxy> 
    {
      
        /// 
        /// 窗口初始化
        /// 
        public override void Initialize()
        {
            base.Initialize();

            // The panel follows SysData.IfSType, so its filters are offered only when that setting
            // is on.
            Form.stypePanel.IsVisible = SysData.IfSType;//异型业务显示与否
            
        }

        /// 
        /// 确认
        /// 
        /// 
        /// 
        public void doConfirm(object sender, EventArgs e) {          
            IHashObject filterParams = Form.SaveData();
            // A missing name key becomes an empty string, so the query page always gets the
            // efullname, bfullname and kfullname keys.
            filterParams["efullname"] = filterParams.GetValue<string>("efullname", "");
            filterParams["bfullname"] = filterParams.GetValue<string>("bfullname", "");
            filterParams["kfullname"] = filterParams.GetValue<string>("kfullname", "");

            // The scheme is saved only when the user setting saveinput is on.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true); //保存方案

            // The filter values and this form go to doExecuteMdiClose, which opens
            // ProductQueryAction with them.
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(ProductQueryAction)), filterParams, Form);
        }

        public LendBorrowSearchFilterAction(LendBorrowSearchFilterForm form)
            : base(form)
        {
        }

        public LendBorrowSearchFilterAction()
        {
        }

        protected override LendBorrowSearchFilterForm CreateForm()
        {
            return GamlReader.LoadForm<LendBorrowSearchFilterForm>("LendBorrow/LendBorrowSearchFilter.gaml");
        }

    }
}
