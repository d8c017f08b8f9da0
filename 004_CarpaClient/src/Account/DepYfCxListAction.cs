/*
 * A department list page over a paged grid. Hovering a row shows a tooltip, and three commands
 * open further pages for the selected department. The line view is built by a traveler straight
 * from the grid. The unit and employee drill-downs copy the row's typeid as dtypeid and take
 * stypeid and bhys from the pager's current query parameters. They then open the new page in the
 * MDI area.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class DepYfCxListAction : PageAction<DepYfCxListForm, DepYfCxListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }


        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDepartmentListTraveler().Set(sender, e);
        }
        public void doShowLine(object sender, EventArgs e)
        {
            // The traveler gets the department base type, the dtypeid/typeid column pair and a
            // fixed string, and opens DepYfCxLineAction for the grid's selection.
            new LineTwoTraveler("department", "dtypeid", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(DepYfCxLineAction)));
        }

        public void doShowDwDetail(object sender, EventArgs e)
        {
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();

            IHashObject selectDto = Form.grid.SelectedRowData;
            // With no row selected the command does nothing, and no page is created.
            if (selectDto == null) return;

            PageAction page = ObjectFactory.Create<PageAction>(typeof(DepYfCxDwListAction));

            page.PageParams["dtypeid"] = selectDto["typeid"];
            page.PageParams["stypeid"] = queryParams["stypeid"];
            page.PageParams["bhys"] = queryParams["bhys"];

            page.ExecuteMDI();
        }
        public void doShowZyDetail(object sender, EventArgs e)
        {
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();

            IHashObject selectDto = Form.grid.SelectedRowData;
            if (selectDto == null) return;


            PageAction page = ObjectFactory.Create<PageAction>(typeof(DepEmployeeArApListAction));

            page.PageParams["dtypeid"] = selectDto["typeid"];
            // etypeid is sent empty and ntype as the fixed "2", next to the same department,
            // stypeid and bhys filters used by doShowDwDetail.
            page.PageParams["etypeid"] = "";
            page.PageParams["ntype"] = "2";
            page.PageParams["stypeid"] = queryParams["stypeid"];
            page.PageParams["bhys"] = queryParams["bhys"];

            page.ExecuteMDI();
        }




        public DepYfCxListAction(DepYfCxListForm form)
            : base(form)
        {
        }
        public DepYfCxListAction()
            : base()
        {
        }
        protected override DepYfCxListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DepYfCxListForm>("Account/DepYfCxList.gaml");
        }
    }
}
