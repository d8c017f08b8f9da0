using System.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.WMS.Proxy;

namespace CarpaClient.WMS
{
    /// <summary>
    /// WMS 结果列表: WmsBillUploadAction opens it after uploading bills or creating drafts, with the
    /// window title and the server's result rows ("resultlist"), which its grid lists.
    /// </summary>
    public class WmsResultShowGridModleAction : PageAction<WmsResultShowGridModleForm, WmsResultShowGridModleServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.Title = PageParams.GetValue<string>("title", "");
            DataGrid grid = Form.FindControl<DataGrid>("grid");
            if (grid != null)
                grid.DataSource = PageParams["resultlist"] as IList;
        }

        public WmsResultShowGridModleAction(WmsResultShowGridModleForm form)
            : base(form)
        {
        }

        public WmsResultShowGridModleAction()
        {
        }

        protected override WmsResultShowGridModleForm CreateForm()
        {
            return GamlReader.LoadForm<WmsResultShowGridModleForm>("WMS/WmsResultShowGridModle.gaml");
        }
    }
}
