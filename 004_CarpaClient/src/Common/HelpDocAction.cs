/*
 * Backs a help-document page whose action only loads the Common/HelpDoc.gaml layout and runs the
 * base initialization, adding no handlers of its own.
 */
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    public class HelpDocAction : PageAction<HelpDocForm, HelpDocServiceProxy>
    {
        /// <summary>
        /// 初始化一个HelpDocAction实例
        /// </summary>
        /// <param name="form">HelpDocForm实例</param>
        public HelpDocAction(HelpDocForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 初始化一个HelpDocAction实例
        /// </summary>
        public HelpDocAction()
        {
        }

        protected override HelpDocForm CreateForm()
        {
            return GamlReader.LoadForm<HelpDocForm>("Common/HelpDoc.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

    }
}
