/*
 * Lets the user pick a column definition row from a grid. Selecting a row, pressing Enter and
 * confirming all do the same thing: they store the grid's selected row in returnDate and finish
 * the form with DoOk.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using Carpa.Collections;

namespace CarpaClient.Service
{
    public class DiyDisplayColumnSelecterAction : PageAction<DiyDisplayColumnSelecterForm,DiyDisplayColumnSelecterServiceProxy>
    {
        /// <summary>
        /// Starts as an empty HashObject, so code that reads it before any handler has run gets an
        /// empty object rather than null.
        /// </summary>
        public IHashObject returnDate = new HashObject();

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doSelectData(Object sender, EventArgs e)
        {
            returnDate = Form.grid.SelectedRowData;
            Form.DoOk();
        }

        internal void doEnterPress(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            returnDate = Form.grid.SelectedRowData;
            Form.DoOk();
        }

        internal void doConfirm(Object sender, EventArgs e)
        {
            returnDate = Form.grid.SelectedRowData;
            Form.DoOk();
        }

        internal void doRefreshGrid(Object sender, EventArgs e)
        {
        }


        public DiyDisplayColumnSelecterAction(DiyDisplayColumnSelecterForm form) : base(form)
        {

        }

        public DiyDisplayColumnSelecterAction()
        {

        }


        protected override DiyDisplayColumnSelecterForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DiyDisplayColumnSelecterForm>("Service/DiyDisplayColumnSelecter.gaml");
        }
    }
}
