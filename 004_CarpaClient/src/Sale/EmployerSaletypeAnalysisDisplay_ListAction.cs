/*
 * Drives the employee sales-type analysis list. Double-clicking a row drills down only when that
 * row has child rows. The refresh command reopens the condition form modally and reloads this grid
 * with the returned conditions. Line display and row tooltips are handled by helper travelers.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Sale
{
    public class EmployerSaletypeAnalysisDisplay_ListAction : ReportBasePager<EmployerSaletypeAnalysisDisplay_ListForm, CarpaServer.Sale.Proxy.EmployerSaletypeAnalysisDisplay_ListServiceProxy>
    {
        public EmployerSaletypeAnalysisDisplay_ListAction(EmployerSaletypeAnalysisDisplay_ListForm form)
            : base(form)
        {
        }

        public EmployerSaletypeAnalysisDisplay_ListAction()
        {
        }

        protected override EmployerSaletypeAnalysisDisplay_ListForm CreateForm()
        {
            return GamlReader.LoadForm<EmployerSaletypeAnalysisDisplay_ListForm>("Sale/EmployerSaletypeAnalysisDisplay_List.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_EMPLOYEE_SALETYPE_FX_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_EMPLOYEE_SALETYPE_FX_QUERY_PRINT;
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipSearchOneTraveler().Set(sender,e);
        }
        public void doRowDoubleClick(object sender, System.EventArgs e)
        {
            IHashObject item = Form.grid.SelectedRowData;
            // Convert.ToInt32 turns a null sonnum into 0, so rows with no child count are treated
            // as leaves and ignored. A double-click with no selected row is ignored as well.
            if (item == null || System.Convert.ToInt32(item["sonnum"]) == 0)
                return;
            // Drill-down reuses the next button's handler instead of repeating its logic here.
            Form.btnNext.DoClick();
        }
        public void doGridRefresh(object sender, System.EventArgs e)
        {
            PageAction action =
                ObjectFactory.Create<PageAction>(typeof(EmployerSaletypeAnalysisInputAction));
            // notre = 1 makes the condition form finish with DoOk instead of opening a new list
            // window.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            // On Ok, the entered conditions are read from the modal form and used to refresh this
            // grid in place.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {
                    IHashObject data = action.Form.SaveData();
                    GridPagerRefresh.doGridPagerRefresh(data, null, null, Form.grid);
                };
        }
        public void doShowLine(object sender, EventArgs e)
        {
            string id = "00000";
            // The line view receives the employee and typeid column names plus a fixed id string.
            new LineTraveler("employee", "typeid", id)
                .ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof (EmployerSaletypeAnalysisDisplay_LineAction)));
        }
    }
}
