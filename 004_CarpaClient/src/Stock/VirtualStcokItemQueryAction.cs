/*
 * Connects a query form to its service proxy through PageAction. CreateForm loads the form from
 * the Stock/VirtualStcokItemQuery.gaml markup, and Initialize, after the base setup, shows the
 * grid's stypeid column only when SysData.IfSType is true.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 虚拟仓库件数查询
    /// </summary>
    public class VirtualStcokItemQueryAction : PageAction<VirtualStcokItemQueryForm, VirtualStcokItemQueryServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();

            ((DataGrid)Form.grid).Columns["stypeid"].IsVisible = SysData.IfSType;



        }

        public VirtualStcokItemQueryAction(VirtualStcokItemQueryForm form) : base(form) { }

        public VirtualStcokItemQueryAction()
            : base()
        {
        }

        protected override VirtualStcokItemQueryForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VirtualStcokItemQueryForm>(@"Stock/VirtualStcokItemQuery.gaml");
        }

    }
}
