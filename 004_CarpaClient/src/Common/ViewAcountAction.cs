/*
 * Opens a display-only window whose layout comes from Common/ViewAcount.gaml. The action adds no
 * handlers or setup beyond the base class, so all of its behaviour comes from the layout file and
 * the base PageAction.
 */
using System.Windows;
using CarpaServer.Common;using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
namespace CarpaClient.Common
{
///<summary>
///显示账套名称窗口
///</summary>
    public class ViewAcountAction : PageAction<ViewAcountForm, ViewAcountServiceProxy>
    {
        /// <summary>
        /// 加载执行方法
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            
        }

        /// <summary>
        /// 声明账套信息访问操作对象
        /// </summary>
        /// <param name="form">界面窗口</param>
        public ViewAcountAction(ViewAcountForm form) : base(form) { }
        public ViewAcountAction() { }

        /// <summary>
        /// Builds the typed form by loading the named gaml layout and casting the result.
        /// </summary>
        protected override ViewAcountForm CreateForm()
        {
            return (ViewAcountForm)GamlReader.LoadForm<ViewAcountForm>("Common/ViewAcount.gaml");
        }
    }
}
