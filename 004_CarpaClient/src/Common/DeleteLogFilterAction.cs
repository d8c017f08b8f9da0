/*
 * Collects the filter values for a delete-log query and opens a DeleteLogAction page with them
 * through ActionFormEvent, saving them as the default scheme first when UserConfig.saveinput is
 * on. An Enter handler on selector fields looks up typed employee names through the service's
 * Search and writes the found id into the form's data controller.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Common
{
    public class DeleteLogFilterAction : ReportBasePager<DeleteLogFilterForm, DeleteLogFilterServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            // The values are captured first, and the DeleteLogAction page receives this same
            // object as its parameters.
            var para = Form.SaveData();
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            var action = new ActionFormEvent();
            action.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(DeleteLogAction)), para, Form);
        }

        public void doEnterPress(object sender, EnterPressEventArgs e)
        {
            var sel = (SelectorEdit)sender;
            // Non-empty text that has not been edited since the last lookup is kept: the event is
            // cancelled and no search runs. Empty text also skips the search, but leaves the event
            // uncancelled.
            if (sel.Text != "" && !sel.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            string fullname = sel.Text;
            if (fullname != "")
            {
                var ret = Service.Search("employee", fullname, "34");
                // A result counts only when it has a non-empty typeid. The id goes to Value and to
                // the bound data field, and the returned fullname replaces the typed text. With no
                // result, the event is not cancelled.
                if (null != ret && ret["typeid"].ToString() != "")
                {
                    sel.Value = ret["typeid"].ToString();
                    sel.Text = ret["fullname"].ToString();
                    Form.DataController.SetValue(sel.DataField, ret["typeid"]);
                    e.Cancel = true;
                }
            }
        }


        internal void DoChange(object sender, EventArgs e)
        {

        }

        public DeleteLogFilterAction(DeleteLogFilterForm form) : base(form)
		{
		}
		

		public DeleteLogFilterAction()
		{
		}
		
        protected override DeleteLogFilterForm CreateForm()
        {
            return GamlReader.LoadForm<DeleteLogFilterForm>("Common/DeleteLogFilter.gaml");
        }
    }
}
