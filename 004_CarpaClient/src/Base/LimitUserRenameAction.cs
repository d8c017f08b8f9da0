/*
 * Renames a user. Initialize takes UserRenameObj from the page parameters and shows its UserName.
 * Confirm trims the name, checks that it is not empty, and sends the name with the etypeid to
 * Rename. On success it clears that user's etype cache entry and closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer;
using CarpaServer.Base;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using Carpa.Net;
using Galbenia.Windows.Common;


namespace CarpaClient.Base
{
    public class LimitUserRenameAction : PageAction<LimitUserRenameForm, LimitUserRenameServiceProxy>
    {
        /// <summary>
        /// Replaced in Initialize by the object passed in the page parameters.
        /// </summary>
        private IHashObject userRenameObj = new HashObject();

        public override void Initialize()
        {
            base.Initialize();
            userRenameObj = Form.PageParams.GetValue<IHashObject>("UserRenameObj");
            Form.UserName.Text = userRenameObj.GetValue<string>("UserName");
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            // A name that is only whitespace counts as empty.
            var userName = Form.UserName.Text.Trim();
            if (userName == string.Empty)
            {
                Form.UserName.Focus();
                UIUtils.CheckError(true, "管理员名称不能为空！");
            }
            IHashObject data = new HashObject();
            data["szName"] = userName;
            data["etypeid"] = userRenameObj.GetValue<string>("etypeid");
            Service.Rename(data, () =>
            {
                XWClientBaseInfoCache.InvalidateBaseInfoCache("etype", userRenameObj["etypeid"]);
                Form.DoOk();
            });
        }

        public LimitUserRenameAction(LimitUserRenameForm form) : base(form)
        {
        }

        public LimitUserRenameAction()
        {
        }

        protected override LimitUserRenameForm CreateForm()
        {
            return GamlReader.LoadForm<LimitUserRenameForm>("Base/LimitUserRename.gaml");
        }
    }
}
