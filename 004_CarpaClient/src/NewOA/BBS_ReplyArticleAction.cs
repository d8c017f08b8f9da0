/*
 * Handles the reply form for a bulletin board article. DoSubmit splits the form into identifying
 * keys (id, pid, catalogid) and content fields (title, content, format, selected avatar index),
 * then sends both to the service's UpdateArticle call. The result arrives in a callback: on
 * success a message is shown and the form closes, otherwise nothing happens and the form stays
 * open. The list renderer shows each avatar choice as an icon without text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaServer.NewOA.Proxy;
using Carpa.Net;
using CarpaClient.Utils;

namespace CarpaClient.NewOA
{
    public class BBS_ReplyArticleAction : PageAction<BBS_ReplyArticleForm, BBS_ReplyArticleServiceProxy>
    {
        #region 方法
        public override void Initialize()
        {
            base.Initialize();
        }

        //回复操作
        public void DoSubmit(object sender, EventArgs e)
        {
            //回复时需要的Id。
            IHashObject ib = new HashObject();
            ib["id"] = Form.id.Value;
            ib["pid"] = Form.pid.Value;
            ib["catalogid"] = Form.catalogid.Value;
            //提交内容时需要的其他信息。
            IHashObject iobj = new HashObject();
            //主题
            iobj["title"] =Form.title.Text;
            //内容。
            iobj["content"] = Form.content.Text;
            iobj["format"] = Form.format.Value;
            //头像
            iobj["radioimg"] = Form.rdioImg.SelectedIndex;
            // The call is asynchronous; the delegate runs when the service answers, so the form
            // closes only after a true result.
            Service.UpdateArticle(ib, iobj, delegate(bool result)
            {
                if (result)
                {
                    Galbenia.Windows.Common.MessageBox.Show("回复成功");
                    this.Form.Close();
                }
            });
        }
        //刷新
        public void DoReset(object sender, EventArgs e)
        {
            Form.Refresh(); 
        }

        public void DoListItemRendering(object sender, ListItemRenderingEventArgs e)
        {
            // The item's value becomes the icon source and the text is cleared, so the list shows
            // images only.
            e.Icon = e.Value.ToString();
            e.Text = null;

        }
        #endregion


        #region 构造
        public BBS_ReplyArticleAction(BBS_ReplyArticleForm form)
            : base(form)
        { }

        public BBS_ReplyArticleAction()
            : base()
        { }

        #endregion

        #region ICommandRun
        protected override BBS_ReplyArticleForm CreateForm()
        {
            // Loads the reply form layout from its GAML file.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BBS_ReplyArticleForm>("NewOA/BBS_ReplyArticle.gaml");
        }

        #endregion
    }
}
