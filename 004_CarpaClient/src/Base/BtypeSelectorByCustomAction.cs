/*
 * Runs a layered customer-type picker: a leaf row is returned to the caller, while a row with
 * children opens the next layer. Double-clicking a row and the select button share one handler.
 * That handler stores the chosen row in ReturnRowData and closes the form with DoOk. The search
 * handler reloads the grid from the top level with the filter text, and shows the layer buttons
 * only when the filter is blank.
 */
using System;




using System.Windows;

using System.Windows.Controls;


using System.Windows.Ink;



using System.Windows.Media.Animation;

using CarpaServer.Base.Proxy;

using Galbenia.Windows.Gaml;

using Carpa.Collections;

using Galbenia.Windows.Controls;



namespace CarpaClient.Base

{
    public class BtypeSelectorByCustomAction : PageAction<BtypeSelectorByCustomForm, BtypeSelectorByCustomServiceProxy>

    {

        /// <summary>
        /// Starts as an empty HashObject, so a caller reading it before any pick gets an empty
        /// object rather than null.
        /// </summary>
        public IHashObject ReturnRowData = new HashObject();



        public override void Initialize()

        {

            base.Initialize();

        }



        internal void doBtnSelectClick(object sender, EventArgs e)

        {

            doRowDbl_Click(sender, e);

        }

        internal void doRowDbl_Click(object sender, EventArgs e)

        {

            IHashObject data = this.Form.grid.SelectedRowData;

            if (data == null) { return; }

            // A sonnum above zero marks a row with children, so it is opened as the next layer
            // instead of being returned; for example, a row with sonnum 3 clicks btnNext and a row
            // with sonnum 0 closes the form.
            if (!(data.GetValue<int>("sonnum") > 0))

            {

                this.ReturnRowData = data;

                this.Form.DoOk();

            }

            else

            {

                this.Form.btnNext.DoClick();

            }

        }



        internal void doSearch(object sender, EnterPressEventArgs e)

        {

            String content = Convert.ToString(this.Form.filter.Value);

            XWPrevLayerButton preButtom = this.Form.btnPre;

            XWNextLayerButton nextButtom = this.Form.btnNext;

            // A blank filter shows the layer buttons and clears the grid's layer, so browsing
            // restarts at the top; a non-blank filter hides both buttons.
            Boolean bol = string.IsNullOrEmpty(content) ? true : false;

            nextButtom.IsVisible = bol;

            preButtom.IsVisible = bol;



            IHashObject parms;



            if (string.IsNullOrEmpty(content)) this.Form.grid.ClearLayer();

            parms = new HashObject();

            // parid is always sent empty, so every refresh, filtered or not, queries from the
            // root.
            parms["parid"] = string.Empty;

            parms["filter"] = content;

            this.Form.grid.Pager.Refresh(parms);

        }



        internal void doSearchData(object sender, EventArgs e)

        {

            doSearch(null, null);

        }



        public BtypeSelectorByCustomAction(BtypeSelectorByCustomForm form)

            : base(form)

        {

        }



        public BtypeSelectorByCustomAction()

        {

        }



        protected override BtypeSelectorByCustomForm CreateForm()

        {

            return GamlReader.LoadForm<BtypeSelectorByCustomForm>("Base/BtypeSelectorByCustom.gaml");

        }

    }

}
