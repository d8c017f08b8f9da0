/*
 * Minimal page action that adds nothing to base initialization and only supplies its form.
 */
using System.Windows.Browser;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using CarpaClient.Utils;
// ReSharper disable once CheckNamespace
namespace CarpaClient.Vch
{
    public class testAction : PageAction<testForm, testServiceProxy>
    {
        /// <summary>
        /// 初始化。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            
        }
        public testAction(testForm form) : base(form) { }
        public testAction() { }
        /// <summary>
        /// The form is built from the Vch/test.gaml markup, and the parameterless constructor
        /// leaves creation to this method.
        /// </summary>
        protected override testForm CreateForm() { return GamlReader.LoadForm<testForm>("Vch/test.gaml"); }

    }
}
