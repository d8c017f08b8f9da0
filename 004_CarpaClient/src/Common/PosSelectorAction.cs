/*
 * Binds a position selector form, loaded from its GAML layout, to its server proxy. It adds no
 * handlers beyond the base page action's initialization.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    public class PosSelectorAction : PageAction<PosSelectorForm, CarpaServer.Common.Proxy.PosSelectorServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region Constengries, 构造函数
        public PosSelectorAction(PosSelectorForm form)
            : base(form)
        {

        }

        public PosSelectorAction()
        {
            
        }

        protected override PosSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PosSelectorForm>("Common/PosSelector.gaml");
        }

        #endregion
    }
}
