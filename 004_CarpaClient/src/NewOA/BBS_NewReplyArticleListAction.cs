/*
 * Lists recent BBS replies in a paged grid filtered by day. The three day buttons pass a "day"
 * offset to the pager and update the title to match. DoShow opens the selected article in a modal
 * detail page, and doDeskTop replaces this page with the BBS desktop.
 */
using System;

using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.NewOA.Proxy;
using Galbenia.Common;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;

namespace CarpaClient.NewOA
{
    public class BBS_NewReplyArticleListAction : PageAction<BBS_NewReplyArticleListForm,BBS_NewReplyArticleListServiceProxy>
    {
        public BBS_NewReplyArticleListAction(BBS_NewReplyArticleListForm form) : base(form)
        {
        }

        public BBS_NewReplyArticleListAction()
        {
        }

        protected override BBS_NewReplyArticleListForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_NewReplyArticleListForm>("NewOA/BBS_NewReplyArticleList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        public void doDeskTop(object sender,EventArgs e)
        {
            this.Form.Refresh("~/NewOA/BBS_Desktop.gaml", null);
        }
        public void doToday(object sender, EventArgs e)
        {
            IHashObject orderObj = new HashObject();
            // "day" is a string offset from today: "0" means today, "-1" yesterday and "-2" the
            // day before. The pager receives a fresh filter object each time.
            orderObj["day"] = "0";
            this.Form.grid.Pager.Refresh(orderObj);
            this.Form.desktitle.Text = "今日回复";
        }
        public void doYsetorday(object sender, EventArgs e)
        {
            IHashObject orderObj = new HashObject();
            orderObj["day"] = "-1";
            this.Form.grid.Pager.Refresh(orderObj);
            this.Form.desktitle.Text = "昨日回复";
        }
        public void doQianRi(object sender, EventArgs e)
        {
            IHashObject orderObj = new HashObject();
            orderObj["day"] = "-2";
            this.Form.grid.Pager.Refresh(orderObj);
            this.Form.desktitle.Text = "前日回复";
        }
        public void DoShow(object sender, EventArgs e)
        {
            // The selected row's "id" is the only value passed to the detail page.
            IHashObject orderObj = this.Form.grid.SelectedRowData;
            PageAction BBS_ArticleDetailPageAction = ObjectFactory.Create<PageAction>(typeof(BBS_ArticleDetailAction));
            BBS_ArticleDetailPageAction.PageParams["id"] = orderObj["id"];
            BBS_ArticleDetailPageAction.ExecuteModal();
        }
    }
}
