/*
 * Customer sales-analysis report built on the shared pager report base. Initialize fills the date
 * label from startdate and enddate, and masks the cost and margin columns for users without the
 * cost-price permission. Export and print availability come from permission flags. The grid is
 * re-queried in two ways: from the unit selector, and from a modal criteria dialog that also
 * updates the date label.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.QP.Stat;
using Proxy = CarpaServer.QP.Stat.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.QP.Stat
{
    public class StatBtypeSaleAnsiAction : ReportBasePager<StatBtypeSaleAnsiForm, Proxy.StatBtypeSaleAnsiServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Ini();
        }

        public void doonchange(object sender, EventArgs e)
        {
            IHashObject formValue = Form.SaveData();
            // The selected unit goes to the query as "unitconvert", next to the other form values.
            formValue["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(formValue);
        }

        public override bool ExportLimit()
        {
            // The base class uses this permission flag to decide whether exporting is allowed.
            return Limit.LIMIT_QP_BTYPESALEANSI_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_QP_BTYPESALEANSI_PRINT;
        }

        private void Ini()
        {
            Form.queryDate.Text = PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString();
            // costtotal, maoli and maolilv show "****" instead of values when LIMIT_CHECKCOSTPRICE
            // is false, and show normally when it is true.
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maolilv"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            // The criteria dialog gets notre = 1 and the current saleflag, so it opens in the same
            // sale mode as this report.
            data["notre"] = 1;
            data["saleflag"] = PageParams.GetValue<string>("saleflag");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StatBtypeSaleAnsiInputAction));
            action.PageParams = data;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // Only when the dialog's Ok fires are its values read: the date label is rebuilt
                // from its startdate and enddate, and the grid is re-queried with all its values
                // through the shared GridPagerRefresh helper.
                IHashObject conditionData = action.Form.SaveData();
                Form.queryDate.Text = conditionData["startdate"].ToString() + "至" + conditionData["enddate"].ToString();
                CarpaClient.GridPagerRefresh.doGridPagerRefresh(conditionData, null, null, Form.grid);
            };
        }

        public StatBtypeSaleAnsiAction(StatBtypeSaleAnsiForm form) : base(form) { }
        public StatBtypeSaleAnsiAction() { }

        protected override StatBtypeSaleAnsiForm CreateForm()
        {
            return GamlReader.LoadForm<StatBtypeSaleAnsiForm>("QP/Stat/StatBtypeSaleAnsi.gaml");
        }
    }
}
