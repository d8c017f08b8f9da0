/*
 * Binds the Vch/ShowStypes.gaml layout to ShowStypesServiceProxy. Initialize only calls the base,
 * so the page's behavior comes from the markup and the base page.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 显示业务员界面
    /// </summary>
    public class ShowStypesAction : PageAction<ShowStypesForm, ShowStypesServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        public ShowStypesAction(ShowStypesForm form)
            : base(form) { }
        public ShowStypesAction() : base() { }

        /// <summary>
        /// The form is built from the GAML file at this path.
        /// </summary>
        protected override ShowStypesForm CreateForm()
        {
            return GamlReader.LoadForm<ShowStypesForm>("Vch/ShowStypes.gaml");
        }
    }
}
