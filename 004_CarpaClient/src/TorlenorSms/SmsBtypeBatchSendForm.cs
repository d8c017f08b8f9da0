/*
 * Wires a batch-send form to SmsBtypeBatchSendAction. InitializeAction fetches a hidden smsid
 * field, a grid with a row-delete column, a title label, a MemoEdit named content and two unnamed
 * buttons. It keeps four of these in fields and routes three clicks to the action: __button1 to
 * doNewbtype, the row-delete column to DoDeleteRowData and __button2 to doSend.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight;
using Carpa.Silverlight.Action;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using System.ComponentModel;
using CarpaServer.TorlenorSms.Proxy;


namespace CarpaClient.TorlenorSms
{
    /// <summary>
    /// Description for SmsBtypeBatchSendForm
    /// </summary>
    [ActionContainer(typeof(SmsBtypeBatchSendAction))]
    public class SmsBtypeBatchSendForm : Form
    {
        internal HiddenField smsid;
        internal XWGrid Grid;
        internal Label lblTitle;
        internal MemoEdit content;

        public SmsBtypeBatchSendForm()
        {

        }

        #region Initialize
        /// <summary>
        /// InitializeAction
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            
            var _smsid = GetControl<HiddenField>("smsid");
            
            var _button1 = GetControl<Button>("__button1");
            
            var _Grid = GetControl<XWGrid>("Grid");
            
            // The row-delete column is fetched under its own name rather than through Grid, and it
            // is not stored. Its Click is the only route from it to the action.
            var __卍Grid卍rowDeleteColumn1 = GetControl<RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            
            var _lblTitle = GetControl<Label>("lblTitle");
            
            var _content = GetControl<MemoEdit>("content");
            
            var _button2 = GetControl<Button>("__button2");
            
            // If Action holds any other type, this cast throws before the four fields or the three
            // click handlers are set.
            var action = ((SmsBtypeBatchSendAction)(Action));
            this.smsid = _smsid;
            this.Grid = _Grid;
            this.lblTitle = _lblTitle;
            this.content = _content;
            _button1.Click += action.doNewbtype;
            __卍Grid卍rowDeleteColumn1.Click += action.DoDeleteRowData;
            _button2.Click += action.doSend;
        
        }
        #endregion
    
    }
}
