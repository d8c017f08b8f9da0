/*
 * Drives the vehicle-use-fee query input form. Initialize fills default dates, and doConfirm
 * validates the range and passes the entered values to a CarUseFeeTotalQueryAction. doSearch
 * resolves a typed plate number to a vehicle. A single match is filled in directly; any other
 * result count opens a modal car selector.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.CarMgr.Proxy;

namespace CarpaClient.CarMgr
{
    public class CarUseFeeInputAction : ReportBasePager<CarUseFeeInputForm, CarUseFeeInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            // The stype panel shows only when the system data flag IfSType is set.
            Form.stypePanel.IsVisible = SysData.IfSType;
           
        }
        

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();

            // Both dates are parsed with Convert.ToDateTime, so a text that cannot be parsed
            // throws before the range check. A start after the end stops the action with the
            // quoted error.
            UIUtils.CheckError(Convert.ToDateTime(data.GetValue<string>("startdate")) > Convert.ToDateTime(data.GetValue<string>("enddate")), "开始日期不能大于截止日期");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarUseFeeTotalQueryAction));
            data.CopyTo(action.PageParams);

            // When the user config saves inputs, the current entries are registered as the default
            // scheme before leaving.
            if(UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);

            // With notre = 1 the form just completes with OK, presumably for a caller waiting on
            // it. Otherwise the query page opens as an MDI child and this input form closes.
            if(PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                action.ExecuteMDI();
                Form.Close();
            }
        }
        public void doSearch(object sender, EnterPressEventArgs e)
        {
            SelectorEdit edit = (sender as SelectorEdit);
            string str = edit.Text;
            // An unchanged non-empty text is treated as already resolved, so Enter is swallowed
            // without a new lookup. Empty text falls through, and Enter is not cancelled.
            if (str != "" && !edit.IsTextChanged)
            { e.Cancel = true; return;}
            if (str != "")
            {
                this.Service.SelectCar(str, dt =>
                {
                    // Exactly one match fills the id and plate straight into the editor and the
                    // data controller. Zero or several matches open the selector, pre-filtered by
                    // the typed text.
                    if (dt.Count == 1)
                    {
                        IHashObject data1 = dt[0] as HashObject;
                        ((EditControl)edit).Value = data1.GetValue<int>("typeid");
                        edit.Text = data1.GetValue<string>("platenumber");
                        Form.DataController.SetValue(((EditControl)edit).DataField, data1["typeid"]);
                        Form.DataController.SetValue(edit.DisplayField, data1["platenumber"]);
                    }
                    else
                    {
                        CarSelectorAction action = ObjectFactory.Create<CarSelectorAction>(typeof(CarSelectorAction));
                        action.PageParams["filter"] = str;
                        action.PageParams["condition"] = "condition";
                        action.ExecuteModal();
                        action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                        {
                            IHashObject data = action.ReturnRowData;
                            ((EditControl)edit).Value = data.GetValue<int>("typeid");
                            edit.Text = data.GetValue<string>("platenumber");
                            Form.DataController.SetValue(((EditControl)edit).DataField, data["typeid"]);
                            Form.DataController.SetValue(edit.DisplayField, data["platenumber"]);
                        };
                    }
                });

                // Cancelled synchronously, before the asynchronous SelectCar result arrives, so
                // Enter never advances focus while the lookup is pending.
                e.Cancel = true;
            }
        }

        public CarUseFeeInputAction(CarUseFeeInputForm form)
            : base(form)
        {
        }
        public CarUseFeeInputAction()
            : base()
        { }
        protected override CarUseFeeInputForm CreateForm()
        {
            return GamlReader.LoadForm<CarUseFeeInputForm>("CarMgr/CarUseFeeInput.gaml");
        }
    }
}
