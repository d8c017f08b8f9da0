/*
 * Binds the tag-menu form's item panel and add-bill block to fields. It then hooks the form's
 * Loaded event to doLoad and the unnamed image button's click to doAddBill on the action.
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
    public class V3Start_NavTagMenuForm : Form
    {
        internal FlowPanel hbItems;
        internal VBlock AddBillVBlock;

        public V3Start_NavTagMenuForm()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            hbItems = this.GetControl<FlowPanel>("hbItems");
            // This button is held only as a local and is used solely to attach its click handler.
            var imageButton1 = this.GetControl<ImageButton>("__imageButton1");
            AddBillVBlock = this.GetControl<VBlock>("AddBillVBlock");
            
            

            // The cast fails with InvalidCastException unless the action is a
            // V3Start_NavTagMenuAction.
            V3Start_NavTagMenuAction action = (V3Start_NavTagMenuAction)this.Action;

            this.Loaded += action.doLoad;
            imageButton1.Click += action.doAddBill;


        }
    }
}
