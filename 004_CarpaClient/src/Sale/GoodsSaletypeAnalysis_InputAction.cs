/*
 * Serves as the input dialog of the goods sale-type analysis report. Initialize presets the date
 * range, shows the stype field only when SysData.IfSType is set, and picks the btype selector's
 * type name from UserConfig.BtypeAll. doConfirm gathers the fields, sets flag to "0", mirrors
 * ptypeid into typeid, and copies everything into a new GoodsSaletypeAnalysisDisplay_ListAction. A
 * caller that passed notre 1 gets the dialog closed with Ok. Otherwise the list opens as an MDI
 * window and this dialog closes.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Plug;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CarpaClient.Sale
{
    public class GoodsSaletypeAnalysis_InputAction : ReportBasePager<GoodsSaletypeAnalysis_InputForm, CarpaServer.Sale.Proxy.GoodsSaletypeAnalysis_InputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.MothFirstDay;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.stype.IsVisible = SysData.IfSType;
            // BtypeAll selects which of the two type names the btype selector uses; the names are
            // used as they stand.
            this.Form.btype.TypeName = UserConfig.BtypeAll ? "rmbtype" : "rmjtype";
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {

            IHashObject params1 = Form.SaveData(false, true);
            params1["flag"] = "0";
            // A null or empty ptypeid gives typeid ""; any other value is copied unchanged, so
            // "00012" becomes typeid "00012".
            params1["typeid"] = string.IsNullOrEmpty(params1.GetValue<string>("ptypeid")) ? "" : params1["ptypeid"];
          
            // The action is created and filled before the branch, so it also exists when notre is
            // 1, where it is never executed.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(GoodsSaletypeAnalysisDisplay_ListAction));
            params1.CopyTo(action.PageParams);
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            if (PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                action.ExecuteMDI();
                // The dialog closes only after ExecuteMDI has been called with parameters already
                // copied from it.
                this.Form.Close();
            }          
        }
     
        public GoodsSaletypeAnalysis_InputAction(GoodsSaletypeAnalysis_InputForm form)
            : base(form)
        {
        }

        public GoodsSaletypeAnalysis_InputAction()
        {
        }
        protected override GoodsSaletypeAnalysis_InputForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsSaletypeAnalysis_InputForm>("Sale/GoodsSaletypeAnalysis_Input.gaml");
        }

    }
}
