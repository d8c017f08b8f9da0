/*
 * Paged report action for stored-value consumption, built on the report pager base with its form
 * and service proxy. Export and print are each allowed by a separate limit flag. doFilter opens an
 * input page modally with notre set to 1. When that page confirms with Ok, its saved data is
 * handed to the grid pager's Refresh.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Nvip.Proxy;
using System.ComponentModel;

namespace CarpaClient.Nvip
{

    public class NVipStoredConsumeListAction : ReportBasePager<NVipStoredConsumeListForm, NVipStoredConsumeListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Export is allowed only when the stored-report export limit is set. PrintLimit below
        /// works the same way with the print flag.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_NVIP_STOREDREPORT_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_NVIP_STOREDREPORT_PRINT;
        }

        internal void doFilter(object sender, EventArgs e)
        {
            IHashObject searchValue = new HashObject();
            // The input page receives notre = 1 as its only page parameter.
            searchValue["notre"] = 1;
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(
                typeof(NVipStoredConsumeInputAction), new object[0]);
            action.PageParams = searchValue;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // The form's SaveData map becomes the argument for the pager refresh.
                IHashObject data = action.Form.SaveData();
                Form.grid.Pager.Refresh(data);
            };
        }

        public NVipStoredConsumeListAction(NVipStoredConsumeListForm form)
            : base(form)
        {
        }

        public NVipStoredConsumeListAction()
            : base()
        {
        }

        protected override NVipStoredConsumeListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<NVipStoredConsumeListForm>("Nvip/NVipStoredConsumeList.gaml");
        }
    }
}
