/*
 * Serves as a small dialog for choosing an operator type. Initialize offers the POS option only
 * when UserConfig.IsPosStart is set, and preselects the entry from PageParams "optype".
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Plug;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Browser;
namespace CarpaClient.Service
{
    public class OpeartorTypeAction : PageAction<OpeartorTypeForm, CarpaServer.Service.Proxy.OpeartorTypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Items use "value=label" pairs, so the stored values are "1" and "2".
            this.Form.type.ListItems = UserConfig.IsPosStart ? "1=ERP操作员,2=POS操作员" : "1=ERP操作员";
            // Only the exact text "ERP操作员" maps to "1"; every other text maps to "2", even when
            // the POS item is not listed. The caller must set optype, since ToString is called on
            // it.
            this.Form.type.Value = (PageParams["optype"].ToString().Equals("ERP操作员") ? "1" : "2");

        }
        public OpeartorTypeAction(OpeartorTypeForm form)
            : base(form)
        {
        }

        public OpeartorTypeAction()
        {
        }
        protected override OpeartorTypeForm CreateForm()
        {
            return GamlReader.LoadForm<OpeartorTypeForm>("Service/OpeartorType.gaml");
        }

    }
}
