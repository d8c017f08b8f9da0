/*
 * Selector for a receipt type in a button edit: a click or Enter opens the ChooseReceiptType page,
 * passing the typed text as the filter only when Enter was pressed. When a row is picked, its
 * fullname and typeid are written back to the edit and the form data is returned.
 */
using CarpaClient.Base;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaServer.Vch.Proxy;
using Carpa.Net;
using Carpa.Collections;
using System.Windows;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Vch;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Selector
{
    public class ChooseReceiptType : XWSelector
    {
        protected PageAction action = null;

        private AfterDataSelected afterRunner;

        public AfterDataSelected AfterRunner
        {
            get { return afterRunner; }
            set { afterRunner = value; }
        }

        private DataGrid myGrid;

        public DataGrid grid
        {
            get { return myGrid; }
            set { myGrid = value; }
        }

     

        /// <summary>
        /// The parameterless constructor chains with a null grid and a null AfterRunner.
        /// </summary>
        public ChooseReceiptType()
            : this(null, null)
        {
        }

      

        public ChooseReceiptType(DataGrid grid, AfterDataSelected AfterRunner)
            : base()
        {
            this.grid = grid;
            this.AfterRunner = AfterRunner;

        }


        protected override void DoButtonClick()
        {
            XWSelectorEdit myButtonEdit = this.OwningEdit;

            // Both params and Filter carry the typed text after Enter and are cleared otherwise,
            // so a plain click opens the page unfiltered.
            if (myButtonEdit.IsEnterPressed)
            {
                myButtonEdit.SelectorPageParams["params"] = myButtonEdit.Text;
                myButtonEdit.SelectorPageParams["Filter"] = myButtonEdit.Text;
            }
            else
            {
                myButtonEdit.SelectorPageParams["params"] = "";
                myButtonEdit.SelectorPageParams["Filter"] = "";
            }
            myButtonEdit.SelectorPage = this.RequirePageName();
        }

        /// <summary>
        /// Subclasses can override this to open a different selector page.
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Base/ChooseReceiptType.gaml";
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            IHashObject postData = e.Form.SaveData();

            XWSelectorEdit myButtonEdit = this.OwningEdit;

            // fullname goes to the DisplayField in the selector form's data, while the edit keeps
            // typeid as Value and fullname as Text; postData must contain fullname.
            e.Form.DataController.SetValue(myButtonEdit.DisplayField, postData["fullname"].ToString());
            myButtonEdit.Value = postData.GetValue<string>("typeid", "");
            Form formsel = myButtonEdit.Form;
            myButtonEdit.Text = postData["fullname"].ToString();

            // The saved form data is returned to the caller unchanged.
            return postData;
        }
    }
}
