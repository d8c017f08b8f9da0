/*
 * Hosts the auditing back-detail page: CreateForm loads Auditing/BackDetail.gaml and Initialize
 * only calls the base class, so the page adds no handlers of its own and behaves as PageAction
 * provides for this form and service proxy.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer.Auditing.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;

namespace CarpaClient.Auditing
{
    public class BackDetailAction : PageAction<BackDetailForm,BackDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        #region 构造方法
        public BackDetailAction(BackDetailForm form)
            : base(form)
        {
        }

        public BackDetailAction() :
            base()
        {
        }
        #endregion

        #region 初始化窗口
        protected override BackDetailForm CreateForm()
        {
            return GamlReader.LoadForm<BackDetailForm>("Auditing/BackDetail.gaml");
        }
        #endregion
    }
}
