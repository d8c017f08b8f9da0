/*
 * Input dialog for a stock status detail report. Initialize fills in the default date range and
 * shows the stype selector only when SysData.IfSType is set. doConfirm turns the saved form values
 * into page parameters for a StockStatusDetailAction. It then either only accepts the dialog or
 * opens that report and closes the dialog, depending on the notre page parameter. CreateForm loads
 * the dialog layout from a GAML file.
 */
namespace CarpaClient.Stock
{
    using Carpa;
    using Carpa.Collections;
    using Carpa.Silverlight;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Base;
    using CarpaClient.Plug;
    using CarpaServer.Stock.Proxy;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    public class StockStatusDetailInputAction : ReportBasePager<StockStatusDetailInputForm, StockStatusDetailInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Form.startTime.Value = SysData.MothFirstDay;
            base.Form.endTime.Value = SysData.CruDate;
            base.Form.stypeSelecotr.IsVisible = SysData.IfSType;
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            // Every saved form value is later copied into the report's parameters, so field names
            // here become parameter keys.
            IHashObject parameter = base.Form.SaveData(false, true);
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            PageAction action = ObjFty.New<StockStatusDetailAction>(new object[0]);
            parameter.CopyTo(action.PageParams);
            // The report reads the item id under "typeid", so the form's "ptypeid" is copied
            // there, or an empty string if it is absent.
            action.PageParams["typeid"] = parameter.GetValue<string>("ptypeid", "");
            // These fixed flags are set after the copy, so they override any same-named form
            // values.
            action.PageParams["isshowstop"] = "1";
            action.PageParams["ptypecategoryid"] = "";
            action.PageParams["showstockstop"] = "0";
            action.PageParams["isopenmx"] = "1";
            action.PageParams["ktypename"] = base.Form.ktypeSelector.Text.Trim();
            // With notre equal to 1 the dialog is only accepted, and the prepared report action is
            // not opened.
            if (base.PageParams.GetValue<int>("notre") == 1)
            {
                base.Form.DoOk();
            }
            else
            {
                action.ExecuteMDI();
                base.Form.Close();
            }
        }

        protected override StockStatusDetailInputForm CreateForm()
        {
            return GamlReader.LoadForm<StockStatusDetailInputForm>("Stock/StockStatusDetailInput.gaml");
        }

        public StockStatusDetailInputAction(StockStatusDetailInputForm form) : base(form)
        {
        }

        public StockStatusDetailInputAction()
        {
        }

    }
}
