/*
 * Backs the input form for a move query that has two variants, chosen by the "type" page
 * parameter. Initialize sets the default date range to the first day of the month through the
 * current date. It shows the stype panels only when SysData.IfSType is set, and clears either the
 * out-side or the in-side stype field. On confirm, the form data plus "type" either closes the
 * dialog or opens StypeMoveQueryAction through doExecuteMdiClose.
 */
using System;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using System.Windows.Controls;
using System.Windows;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    public class StypeMoveQueryInputAction : ReportBasePager<StypeMoveQueryInputForm, StypeMoveQueryInputServiceProxy>
    {
        public override void Initialize()
        {
            // inputtype is set before base.Initialize runs and falls back to an empty string when
            // "type" is absent.
            inputtype = PageParams.GetValue<string>("type", string.Empty);// 区分款式移库、型号移库
            base.Initialize();
            Form.stypePanelout.IsVisible = SysData.IfSType;
            Form.stypePanelin.IsVisible = SysData.IfSType;
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;

            // Unlike the line above, this indexer-plus-ToString needs "type" to be present. Type
            // "1" clears stypeOut, and any other value clears stypeIn.
            if (PageParams["type"].ToString() == "1")
            {
                Form.stypeOut.Value = "";
                Form.stypeOut.Text = "";
            }
            else
            {
                Form.stypeIn.Value = "";
                Form.stypeIn.Text = "";
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject searchData = Form.SaveData();
            // "type" is copied into the search data so the result page receives the same variant.
            searchData["type"] = PageParams["type"];
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // When "query" is "1", the dialog just closes. Otherwise the default "0" applies and
            // the query page opens with searchData.
            if (PageParams.GetValue<string>( "query","0")=="1")
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(StypeMoveQueryAction)), searchData, Form);
            }
        }

        public StypeMoveQueryInputAction(StypeMoveQueryInputForm form) : base(form)
        {
        }

        public StypeMoveQueryInputAction()
        {
        }

        protected override StypeMoveQueryInputForm CreateForm()
        {
            return GamlReader.LoadForm<StypeMoveQueryInputForm>("Stock/StypeMoveQueryInput.gaml");
        }
    }
}
