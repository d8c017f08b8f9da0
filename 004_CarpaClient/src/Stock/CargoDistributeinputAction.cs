/*
 * Backs the cargo-distribution query input dialog. On confirm it gathers the form values and opens
 * one of two result pages as an MDI window, chosen by the checkcargo box, and then closes itself.
 * The cargoptype panel is shown or hidden to follow the same check box, both when data is bound
 * and whenever the box changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System;
using Carpa.Collections;


using CarpaClient.Plug;
using CarpaClient;
using CarpaClient.Common;

using Proxy= CarpaServer.Stock.Proxy;
namespace CarpaClient.Stock
{
    public class CargoDistributeinputAction : ReportBasePager<CargoDistributeinputForm, Proxy.CargoDistributeinputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();                              
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject criteria = Form.SaveData(false, true);
            PageAction action;

            // IsChecked is compared with true, so a null state is treated as unchecked and opens
            // the list page.
            if (Form.checkcargo.IsChecked == true)
            {
                //调用新窗口
                action = ObjectFactory.Create<PageAction>(typeof(NewCargoDistributeLineAction));
            }
            else
            {
                action = ObjectFactory.Create<PageAction>(typeof(CargoDistributeinputListAction));
            }

            // When the user setting is on, the entered values are registered as the default scheme
            // before the result page opens.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            action.PageParams = criteria;
            // The result page is opened before DoOk closes this dialog, and it keeps the criteria
            // taken from the form.
            action.ExecuteMDI();
            Form.DoOk();
        }
        internal void oncheckcargo(object sender, EventArgs e)
        {
            cargochangeptype();               
        }
        private void cargochangeptype()
        {
            // Shared by the check-change handler and the data-bind handler, so the panel also
            // matches a check state loaded from saved data.
            Form.cargoptype.IsVisible=Form.checkcargo.IsChecked;
        }
        internal void ondatabind(object sender, EventArgs e)
        {
            cargochangeptype();
        }
        public CargoDistributeinputAction(CargoDistributeinputForm form) : base(form) { }
        public CargoDistributeinputAction() { }
        protected override CargoDistributeinputForm CreateForm()
        {
            return GamlReader.LoadForm<CargoDistributeinputForm>("Stock/CargoDistributeinput.gaml");
        }
    }
}
