/*
 * Lists forum articles by day and opens the selected one in a modal detail page. The three day
 * buttons reload the grid with a day offset and change the heading to match. After a detail page
 * closes, the list refreshes, and the desktop button swaps in the forum desktop layout.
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

using CarpaServer.NewOA.Proxy;
using CarpaServer.NewOA;

namespace CarpaClient.NewOA 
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
    public class BBS_NewArticleListAction : PageAction<BBS_NewArticleListForm,BBS_NewArticleListServiceProxy>
    {
        /// 
        /// 窗口初始化
        /// 
        public override void Initialize()
        {
            base.Initialize();

        }

        public void DoShow(object sender, EventArgs e)
        {
            IHashObject selectrow = Form.grid.SelectedRowData;
            PageAction detail = ObjectFactory.Create<PageAction>(typeof(BBS_ArticleDetailAction));
            // Only the selected row's id goes to the detail page. The method expects a row to be
            // selected.
            detail.PageParams["id"] = selectrow["id"];
            detail.ExecuteModal();
            // Refreshing after the detail closes lets changes made there show in the list.
            detail.Form.Closed += (sender1, e1) =>
            {
                Form.Refresh();
            };
        }

        public void doQianRi(object sender, EventArgs e)
        {
            // A new parameter object replaces the query, so only the day offset is sent; "-2"
            // picks the day before yesterday.
            IHashObject selectrow = new HashObject(); 
            selectrow["day"] = "-2";
            this.Form.grid.Pager.Refresh(selectrow);
            this.Form.desktitle.Text = "前日主题";
        }

        public void doYsetorday(object sender, EventArgs e)
        {
            IHashObject selectrow = new HashObject(); 
            // An offset of "-1" picks yesterday.
            selectrow["day"] = "-1";
            this.Form.grid.Pager.Refresh(selectrow);
            this.Form.desktitle.Text = "昨日主题";
        }

        public void doTodayNews(object sender, EventArgs e)
        {
            IHashObject selectrow = new HashObject(); 
            // An offset of "0" picks today.
            selectrow["day"] = "0";
            this.Form.grid.Pager.Refresh(selectrow);
            this.Form.desktitle.Text = "今日新文";
        }

        public void doDeskTop(object sender, EventArgs e)
         {
            // The form reloads with the desktop layout and no parameters.
            Form.Refresh("~/NewOA/BBS_Desktop.gaml", (IHashObject)null);
         }
        #region "业务层接口方法调用事件响应处理"
        #endregion

        #region "常规事件处理"
        #endregion

        #region "自有方法定义"
        #endregion

        public BBS_NewArticleListAction(BBS_NewArticleListForm form)
            : base(form)
        {
        }

        public BBS_NewArticleListAction()
        {
        }

        protected override BBS_NewArticleListForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_NewArticleListForm>("NewOA/BBS_NewArticleList.gaml");
        }
    }
}
