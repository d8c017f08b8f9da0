/*
 * Dialog for giving a document row a new group number. Initialize empties the group box when
 * groupid is "0" or missing, and in mode "D" hides the radio panel and changes the caption. DoOk
 * passes the incoming parameters on, adds the box value and the radio choice, sends them through
 * SetGroup, and calls Form.DoOk only in the completion callback.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Report.Proxy;
using Carpa.Net;

namespace CarpaClient.Report
{
    public class ContactAccountGroupAction : PageAction<ContactAccountGroupForm, ContactAccountGroupServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // A missing groupid defaults to "0", so a missing value and "0" both leave the box
            // empty.
            if (PageParams.GetValue<string>("groupid", "0") == "0")
            {
                Form.GroupId.Text  = "";
            }
            if (PageParams.GetValue<string>("cmode", "") == "D")
            {
                Form.RadioPanel.IsVisible = false;
                Form.Caption .Text = "请输入本行单据的新组号";
            }
        }

        internal void DoOk(Object sender, EventArgs e)
        {
            IHashObject objPageParams = new HashObject();
            objPageParams["cmode"] = PageParams.GetValue<string>("cmode");
            objPageParams["table"] = PageParams.GetValue<string>("table");
            // An empty box stands for group id 0; Convert.ToInt32 throws on a non-numeric entry,
            // so a non-empty box must hold a whole number before OK is pressed.
            objPageParams["groupid"] = string.IsNullOrEmpty(Form.GroupId.Text) ? 0 : Convert.ToInt32(Form.GroupId.Text );
            // A checked GroupRadio sends type 0; otherwise type 1 is sent.
            objPageParams["type"] = Form.GroupRadio.IsChecked?0:1;
            objPageParams["vchcode"] = PageParams.GetValue<string>("vchcode");
            objPageParams["vchtype"] = PageParams.GetValue<string>("vchtype");
            objPageParams["dlyorder"] = PageParams.GetValue<string>("dlyorder");
            objPageParams["tables"] = PageParams.GetValue<string>("tables");
            // Form.DoOk is called only from the completion callback, after SetGroup has returned.
            Service.SetGroup(objPageParams,
                () =>
                {
                    Form.DoOk();
                });
        }
        public ContactAccountGroupAction(ContactAccountGroupForm form) : base(form)
        { }
        public ContactAccountGroupAction()
        { }
        protected override ContactAccountGroupForm CreateForm()
        {
            return GamlReader.LoadForm<ContactAccountGroupForm>("Report/ContactAccountGroup.gaml");
        }

    }
}
