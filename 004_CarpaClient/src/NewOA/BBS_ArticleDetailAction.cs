using System.Security.Cryptography;
using System.IO.IsolatedStorage;

using System.Runtime.Serialization.Json;

using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
#if WinLib
using Visifire.Charts;
using Visifire.Gauges;
using CarpaServer.Proxy;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
#endif

using Galbenia.Windows.Controls;


using Galbenia.Windows.Gaml;


using CarpaServer.NewOA.Proxy;

using GProgressBar;


using CarpaClient.Controls;



namespace CarpaClient.NewOA
{
    public class BBS_ArticleDetailAction : PageAction<BBS_ArticleDetailForm, BBS_ArticleDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            string aid = "";
            aid = ((IHashObject)Form.DataSource)["id"].ToString();

            Form.wb.Width = UIUtils.ApplicationHostSize.Width - 20;
            Form.wb.Height = UIUtils.ApplicationHostSize.Height - 50;
            bool isLogin = MainAction.IsLogin;
            Form.wb.Url = "~/NewOA/BBS_ArticleDetail.gspx?aid=" + aid + "&login=" + isLogin;
            this.Form.wb.IsCloseInEsc = true;
        }

        public BBS_ArticleDetailAction(BBS_ArticleDetailForm form)
            : base(form)
        {
        }

        public BBS_ArticleDetailAction()
        {
        }

        protected override BBS_ArticleDetailForm CreateForm()
        {
            return GamlReader.LoadForm<BBS_ArticleDetailForm>("NewOA/BBS_ArticleDetail.gaml");
        }
    }
}
