/*
 * Lets the user pick a car from a paged grid and return it to the caller. A double-click or the
 * Select button stores the row in ReturnRowData, copies its typeid and platenumber into the id and
 * fullname fields, and closes with OK. The Add button is shown according to permission; it opens
 * the car editor modally and reloads the current page when the editor closes. doFilter re-queries
 * the pager with the filter text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CommonAttribute;
using CarpaClient.Plug;

using Carpa.Net;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.CarMgr.Proxy;
using Carpa.Collections;

using CarpaClient.Base;
namespace CarpaClient.CarMgr
{
    [ExtendMap]
    public class CarSelectorAction : PageAction<CarSelectorForm, CarSelectorServiceProxy>
    {

        IHashObject returnRowData;
        bool btnAddVisible = true;
        public IHashObject ReturnRowData
        {
            get { return returnRowData; }
            set { returnRowData = value; }
        }
        public override void Initialize()
        {
            base.Initialize();
            // The page parameter "condition" hides Add outright; otherwise Add and its spacer
            // follow the LIMIT_AUTO_CARINFO_NEW permission.
            if (PageParams.GetValue<string>("condition") == "condition")
                Form.btnAdd.IsVisible = false;
            else
            {
                bool isbtnAddVisible = Limit.LIMIT_AUTO_CARINFO_NEW;
                Form.btnAdd.IsVisible = isbtnAddVisible;
                Form.HSpacerAdd.IsVisible = isbtnAddVisible;
                btnAddVisible = Form.btnAdd.IsVisible;
            }
        }
        public void doRowDblClick(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData as IHashObject;
            // With no selected row, nothing is returned and the dialog stays open.
            if (data == null)
            {
                return;
            }

            ReturnRowData = data;

            // Both typeid and platenumber must be non-null, since ToString is called on them.
            Form.id.Value = data["typeid"].ToString();

            Form.fullname.Value = data["platenumber"].ToString();
            Form.DoOk();


        }
        public void doBtnSelectClick(object sender, EventArgs e)
        {
            doRowDblClick(sender, e);
        }



        public void doAddCar(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarEditAction));
            action.PageParams["enableEdit"] = true;
            action.ExecuteModal();
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                // Refreshes the page the user was on, so a newly added car can show without
                // jumping back to the first page.
                int nIndex = Form.grid.Pager.PageIndex;
                Form.grid.Pager.RefreshPage(nIndex);
            };
        }
        public void doFilter(object sender, EventArgs e)
        {
            string filter = (Form.filter.Value).ToString();
            // An empty filter also clears the grid's layer before the unfiltered refresh is
            // requested.
            if (string.IsNullOrEmpty(filter))
                Form.grid.ClearLayer();

            IHashObject pageParams = new HashObject();
            pageParams["filter"] = filter;
            Form.grid.Pager.Refresh(pageParams);

        }
    };
};
