/*
 * Line report of payables per trading unit. A row opens DepYfCxDwDetailAction keyed by btypeid and
 * typeid, and doFilter filters on btype. doConfig shows a modal ShowCheckZeroAction dialog, and
 * its Ok reruns the grid's pager with showzero taken from that dialog.
 */
namespace CarpaClient.Account
{
    using System;
    using System.ComponentModel;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.Account;
    using CarpaServer.Account.Proxy;

    public class DepYfCxDwLineAction : PageAction<DepYfCxDwLineForm, DepYfCxDwLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            new DetailTwoTraveler("btypeid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(DepYfCxDwDetailAction)));
        }
       
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }
        
        public void doFilter(object sender, EventArgs e)
        {
            new FilterTraveler("btype").Filter(this.Form.grid);
        }
        
        public void doConfig(object sender, EventArgs e)
        {
            PageAction action = (PageAction)ObjectFactory.Create<PageAction>(typeof(ShowCheckZeroAction));
            // showtext is the checkbox caption, asking whether to show units whose payable is
            // zero.
            action.PageParams["showtext"] = "显示往来单位应付为零的记录";
            action.ExecuteModal();

            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // Starts from the pager's current query params so only showzero changes; the
                // dialog's saved value field becomes the new showzero before the refresh.
                DataGrid grid = (DataGrid)this.Form.grid;
                IHashObject queryParams = grid.Pager.QueryParams.Clone();
                queryParams["showzero"] = action.Form.SaveData()["value"];
                grid.Pager.Refresh(queryParams);
            };
        }

        public DepYfCxDwLineAction(DepYfCxDwLineForm form)
            : base(form)
        {
        }
        
        public DepYfCxDwLineAction()
            : base()
        {
        }
        
        protected override DepYfCxDwLineForm CreateForm()
        {
            return GamlReader.LoadForm<DepYfCxDwLineForm>("Account/DepYfCxDwLine.gaml");
        }
    }
}
