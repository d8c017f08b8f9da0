/*
 * Shows an error report passed in by its opener. Initialize copies the "title" and "errorinfo"
 * page parameters into the window title and the errorInfo text, using "" when either is missing.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.WMS.BaseSync.Proxy;

namespace CarpaClient.WMS.BaseSync
{
    public class WmsErrorShowAction : PageAction<WmsErrorShowForm, WmsErrorShowServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.Title = this.PageParams.GetValue<string>("title", "");
            this.Form.errorInfo.Text = this.PageParams.GetValue<string>("errorinfo", "");
        }

        #region IPageAction 成员

        public WmsErrorShowAction(WmsErrorShowForm form)
            : base(form)
        {
        }

        public WmsErrorShowAction()
        {
        }

        protected override WmsErrorShowForm CreateForm()
        {
            // The layout is loaded from this GAML path.
            return GamlReader.LoadForm<WmsErrorShowForm>(@"WMS/BaseSync/WmsErrorShow.gaml");
        }

        #endregion
    }
}
