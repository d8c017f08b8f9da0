/*
 * Wires the tag-menu form to its action. It stores the item panel and add-bill block as fields,
 * runs doLoad when the form raises Loaded, and sends clicks on the unnamed image button to
 * doAddBill.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;
using System.Windows.Browser;

namespace CarpaClient.NavUrl
{
    public class A8Start_NavTagMenuForm : Form
    {
        internal FlowPanel hbItems;
        internal VBlock AddBillVBlock;

        public A8Start_NavTagMenuForm()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            hbItems = this.GetControl<FlowPanel>("hbItems");
            // The image button is kept only in a local, so after this method it can be reached
            // only through the handler attached below.
            var imageButton1 = this.GetControl<ImageButton>("__imageButton1");
            AddBillVBlock = this.GetControl<VBlock>("AddBillVBlock");
            
            

            // The cast throws InvalidCastException if the attached action has another type.
            A8Start_NavTagMenuAction action = (A8Start_NavTagMenuAction)this.Action;

            this.Loaded += action.doLoad;
            imageButton1.Click += action.doAddBill;


        }
    }
}
