/*
 * Binds the named controls of a bill file-upload form to fields and routes its grid and button
 * events to a QP_BillUpFileAction. InitializeAction looks each control up by name, then casts the
 * form's Action and subscribes that action's handlers, so every user interaction on this form is
 * handled by the action object rather than by the form. The four HiddenField controls are stored
 * but not read here.
 */
namespace CarpaClient.QP.Vch
{
    using Carpa.Silverlight;
    using Carpa.Silverlight.Framework;
    using Galbenia.Windows.Controls;
    using CarpaClient;
    using CarpaClient.Vch;
    using System;
    using System.Diagnostics;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    public class QP_BillUpFileForm : Form
    {
        internal XWGrid Grid;
        internal VPanel UpPanel;
        internal FileUpload fileUpload;
        internal FileEdit fileUpEdit;
        internal Galbenia.Windows.Controls.Button btnOk;
        internal HiddenField billnumberid;
        internal HiddenField billtype;
        internal HiddenField billindextype;
        internal HiddenField billguid;
        internal Galbenia.Windows.Controls.Button btnDown;
        internal Galbenia.Windows.Controls.Button btnLog;
        internal Galbenia.Windows.Controls.Button closebtn;

        /// <summary>
        /// DebuggerNonUserCode makes the debugger step over this method instead of into it.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            Grid = GetControl<XWGrid>("Grid");
            // The row-delete column is kept only in a local, so after this method it can be
            // reached only through the Click handler attached below.
            RowDeleteColumn deleteColumn = GetControl<RowDeleteColumn>("__卍Grid卍rowDeleteColumn1");
            UpPanel = GetControl<VPanel>("UpPanel");
            fileUpload = GetControl<FileUpload>("fileUpload");
            fileUpEdit = GetControl<FileEdit>("fileUpEdit");
            btnOk = GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            billnumberid = GetControl<HiddenField>("billnumberid");
            billtype = GetControl<HiddenField>("billtype");
            billindextype = GetControl<HiddenField>("billindextype");
            billguid = GetControl<HiddenField>("billguid");
            btnDown = GetControl<Galbenia.Windows.Controls.Button>("btnDown");
            btnLog = GetControl<Galbenia.Windows.Controls.Button>("btnLog");
            closebtn = GetControl<Galbenia.Windows.Controls.Button>("closebtn");
            // The cast throws InvalidCastException if Action is not a QP_BillUpFileAction. Because
            // it comes after the lookups, every field is already assigned before any handler is
            // attached.
            QP_BillUpFileAction action = (QP_BillUpFileAction)base.Action;
            // Subscriptions use +=, so running this method a second time would attach each handler
            // again and make it fire twice per event.
            Grid.SelectedRowDeleting += action.DoSelectedRowDeleting;
            deleteColumn.Click += action.DoDeleteRowData;
            btnOk.Click += action.DoUpClick;
            btnDown.Click += action.doDown;
            btnLog.Click += action.DoUpLogClick;
            closebtn.Click += action.DoUpclose;
        }

        public QP_BillUpFileForm()
        {
        }
    }
}
