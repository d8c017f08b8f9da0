/*
 * Edits a product's unit conversion rows in a grid. The entrycode column shows only when
 * UserConfig.DoubleUnit is on and SysData.IfUseEntryCodeEXT is off. A selector button opens a unit
 * picker whose OK copies the chosen unit into the selected row. doConfirm returns the selected row
 * as the form's ReturnData before finishing.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Base
{
    [CommonAttribute.ExtendMapAttribute]
    public class UnitConvertSetAction : PageAction<UnitConvertSetForm,UnitConvertSetServiceProxy>
    {
        private IHashObject retudanData { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            Form.grid.FindColumn("entrycode").IsVisible = UserConfig.DoubleUnit&&(!SysData.IfUseEntryCodeEXT);
        }


        public void doSelectPtypeUnit(object sender, SelectorButtonClickEventArgs e)
        {
            // The row index and the row are captured before the modal picker opens, and the OK
            // handler fills that captured row. With no selection, a new empty row is filled
            // instead.
            int rowindex = Form.grid.SelectedRowIndex;
            IHashObject row = Form.grid.SelectedRowData ?? new HashObject();
            PtypeUnitSelectAction action = Plug.ObjectFactory.Create<PtypeUnitSelectAction>(typeof(PtypeUnitSelectAction));
            action.ExecuteModal();
            action.Form.Ok += (sender1,e1)=>
            {
                IHashObject returnData = action.ReturnData;
                row["unitsid"] = returnData["unitsid"];
                row["usercode"] = returnData["usercode"];
                row["fullname"] = returnData["fullname"];
                row["ratetype"] = row.GetValue<int>("ratetype", 0);
                // The first row is forced to be the base unit: rate 1, ratetype 0 and marked as
                // default, whatever the picker returned. Other rows keep their ratetype, or get 0
                // when none is set.
                if (rowindex == 0)
                {
                    row["ratetype"] = 0;
                    row["rate"] = 1;
                    row["isdefaultunit"] = 1;
                }
                Form.grid.ModifySelectedRowData(row);
            };
        }

        public void doConfirm(Object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            Form.ReturnData.Value = Form.grid.SelectedRowData;
            Form.DoOk();
        }


        public UnitConvertSetAction(UnitConvertSetForm form) : base(form)
        {

        }

        public UnitConvertSetAction()
        {

        }


        protected override UnitConvertSetForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UnitConvertSetForm>("Base/UnitConvertSet.gaml");
        }
    }
}
