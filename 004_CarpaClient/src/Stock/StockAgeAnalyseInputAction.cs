/*
 * Collects criteria for a stock age analysis grouped by warehouse, by stype or by company. The
 * three radio buttons decide which of the stype and warehouse pickers are enabled, both when the
 * user switches (doByChange) and when a saved scheme is loaded (doBeforeSchemeDataBind). Any
 * picker that becomes disabled is cleared. doConfirm encodes the choice as bytype and optionally
 * saves the input as the default scheme. It then either closes with OK for a caller or hands the
 * values to StockAgeAnalyseLineAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;
using CarpaClient.SelectScheme;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Stock
{
    public class StockAgeAnalyseInputAction : ReportBasePager<StockAgeAnalyseInputForm, StockAgeAnalyseInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The stype panel shows only when SysData.IfSType is set. For produceName "V1" the
            // by-stype and by-company radios are hidden, leaving only the by-warehouse choice
            // visible.
            Form.stypePanel.IsVisible = SysData.IfSType;
            if (AppUtilsClient.produceName == "V1")
            {
                Form.rdoByStype.IsVisible = false;
                Form.rdoByCompany.IsVisible = false;
            }
        }
        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
            IHashObject o = e.DataSource;
            // The keys are tested in the order bystock, bystype, bycompany, so a scheme with
            // several set takes the first. A scheme with none set changes nothing here.
            if (o.ContainsKey("bystock") && Convert.ToBoolean(o["bystock"]))
            {
                Form.rdoByStock.IsChecked = true;
                Form.stypeFullName.IsEnabled = true;
                Form.KTypeId.IsEnabled = true;
            }
            else if (o.ContainsKey("bystype") && Convert.ToBoolean(o["bystype"]))
            {
                Form.rdoByStype.IsChecked = true;
                Form.KTypeId.IsEnabled = false;
                Form.KTypeId.Text = "";
                Form.KTypeId.Value = "";
                // Besides the control itself, the DataController values behind both the id and
                // display fields are cleared, so the bound data holds no warehouse either.
                Form.DataController.SetValue(Form.KTypeId.DataField, "");
                Form.DataController.SetValue(Form.KTypeId.DisplayField, "");
                Form.stypeFullName.IsEnabled = true;
            }
            else if (o.ContainsKey("bycompany") && Convert.ToBoolean(o["bycompany"]))
            {
                Form.rdoByCompany.IsChecked = true;
                Form.stypeFullName.IsEnabled = false;
                Form.KTypeId.IsEnabled = false;
                Form.stypeFullName.Text = "";
                Form.stypeFullName.Value = "";
                Form.KTypeId.Text = "";
                Form.KTypeId.Value = "";
                Form.DataController.SetValue(Form.stypeFullName.DataField, "");
                Form.DataController.SetValue(Form.stypeFullName.DisplayField, "");
                Form.DataController.SetValue(Form.KTypeId.DataField, "");
                Form.DataController.SetValue(Form.KTypeId.DisplayField, "");
            }
        }
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject o = Form.SaveData(false, true);
            // bytype is 1 for warehouse, 2 for stype and 3 for company; with no radio checked it
            // also becomes 3.
            o["bytype"] = Form.rdoByStock.IsChecked ? 1 : (Form.rdoByStype.IsChecked ? 2 : 3);
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // With notre = 1 the form closes with OK so the opener handles the values; otherwise
            // they go to doExecuteMdiClose together with a new StockAgeAnalyseLineAction.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(StockAgeAnalyseLineAction)), o, Form);
            }
        }
        /// <summary>
        /// Applies the same enable and clear rules as the scheme path, but only on the controls;
        /// the DataController values are not reset here.
        /// </summary>
        internal void doByChange(object sender,EventArgs e)
        {
            if (Form.rdoByStock.IsChecked)
            {
                Form.stypeFullName.IsEnabled = true;
                Form.KTypeId.IsEnabled = true;
            }
            else if (Form.rdoByStype.IsChecked)
            {
                Form.KTypeId.IsEnabled = false;
                Form.KTypeId.Text = "";
                Form.KTypeId.Value = "";
                Form.stypeFullName.IsEnabled = true;
            }
            else if (Form.rdoByCompany.IsChecked)
            {
                Form.stypeFullName.IsEnabled = false;
                Form.KTypeId.IsEnabled = false;
                Form.stypeFullName.Text = "";
                Form.stypeFullName.Value = "";
                Form.KTypeId.Text = "";
                Form.KTypeId.Value = "";
            }
        }

        public StockAgeAnalyseInputAction(StockAgeAnalyseInputForm form) : base(form)
        {
        }

        public StockAgeAnalyseInputAction()
        {
        }

        protected override StockAgeAnalyseInputForm CreateForm()
        {
            return GamlReader.LoadForm<StockAgeAnalyseInputForm>("Stock/StockAgeAnalyseInput.gaml");
        }

    }

}
