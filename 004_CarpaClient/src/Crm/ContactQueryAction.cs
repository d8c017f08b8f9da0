/*
 * Collects query conditions in a dialog and hands them back on confirmation. doConfirm reads the
 * form values with SaveData, stores them under the "data" key of PageParams, and closes the form
 * with DoOk.
 */
namespace CarpaClient.Crm {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Serialization;
    using Galbenia.Web;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Print;
    using CarpaClient.Plug;
    using CarpaServer.Crm.Proxy;

    
    /// <summary>
    /// ContactQuery繼承的Action
    /// </summary>
    public class ContactQueryAction : PageAction<ContactQueryForm, ContactQueryServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }
        
        public void doConfirm(object sender, System.EventArgs e) {
            IHashObject rowData = base.Form.SaveData();
            ((IDictionary<string, object>)(base.PageParams))["data"] = rowData;
            base.Form.DoOk();
        }
        
        public ContactQueryAction(ContactQueryForm form) 
                : base(form) {
        }
        
        public ContactQueryAction() {
        }
        
        /// <summary>
        /// The form is loaded from its layout file at this path.
        /// </summary>
        protected override ContactQueryForm CreateForm() {
            return GamlReader.LoadForm<ContactQueryForm>("Crm/ContactQuery.gaml");
        }
    }
}
