/*
 * Binds the SingleForm page to the SingleServiceProxy type through PageAction. CreateForm builds
 * the form from the Vch/Single.gaml layout, and Initialize adds nothing to the base setup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据恒等式管理
    /// </summary>
    public class SingleAction : PageAction<SingleForm, CarpaServer.Vch.Proxy.SingleServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public SingleAction(SingleForm form) : base(form) { }

        public SingleAction() { }

        protected override SingleForm CreateForm()
        {
            return GamlReader.LoadForm<SingleForm>("Vch/Single.gaml");
        }
    }
}
