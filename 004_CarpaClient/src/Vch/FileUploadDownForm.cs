/*
 * Wires an attachment form to FileUploadDownAction. InitializeAction looks up a title label, an
 * UpPanel holding a FileUpload, a MemoEdit named annexcomment and a FileEdit, upload and download
 * buttons, two VPanels and an XWGrid of attachments. It stores all ten in fields and fetches the
 * grid's row-delete column without storing it. Three clicks reach the action: btnUpOk to
 * DoUpClick, btnDown to doDown and the row-delete column to DoDeleteRowData.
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

namespace CarpaClient.Vch
{
    /// <summary>
    /// Description for FileUploadDownForm
    /// </summary>
    [ActionContainer(typeof(FileUploadDownAction))]
    public class FileUploadDownForm : Form
    {
        internal Label lblTitle;
        internal VPanel UpPanel;
        internal FileUpload fileUpload;
        internal MemoEdit annexcomment;
        internal FileEdit fileUpEdit;
        internal Button btnUpOk;
        internal Button btnDown;
        /// <summary>
        /// vpAttach and VpanelAttach are two distinct VPanel controls looked up under different
        /// names. Each field holds its own control.
        /// </summary>
        internal VPanel vpAttach;
        internal VPanel VpanelAttach;
        internal XWGrid gridAttachFiles;

        public FileUploadDownForm()
        {

        }

        #region Initialize
        /// <summary>
        /// InitializeAction
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            
            var _lblTitle = GetControl<Label>("lblTitle");
            
            var _UpPanel = GetControl<VPanel>("UpPanel");
            
            var _fileUpload = GetControl<FileUpload>("fileUpload");
            
            var _annexcomment = GetControl<MemoEdit>("annexcomment");
            
            var _fileUpEdit = GetControl<FileEdit>("fileUpEdit");
            
            var _btnUpOk = GetControl<Button>("btnUpOk");
            
            var _btnDown = GetControl<Button>("btnDown");
            
            var _vpAttach = GetControl<VPanel>("vpAttach");
            
            var _VpanelAttach = GetControl<VPanel>("VpanelAttach");
            
            var _gridAttachFiles = GetControl<XWGrid>("gridAttachFiles");
            
            // The row-delete column is requested by its own name, separately from gridAttachFiles,
            // and is used only for its Click subscription.
            var __卍gridAttachFiles卍rowDeleteColumn1 = GetControl<RowDeleteColumn>("__卍gridAttachFiles卍rowDeleteColumn1");
            
            // This cast comes after all lookups. A mismatched Action type throws here, so no field
            // is assigned and no handler is attached.
            var action = ((FileUploadDownAction)(Action));
            this.lblTitle = _lblTitle;
            this.UpPanel = _UpPanel;
            this.fileUpload = _fileUpload;
            this.annexcomment = _annexcomment;
            this.fileUpEdit = _fileUpEdit;
            this.btnUpOk = _btnUpOk;
            this.btnDown = _btnDown;
            this.vpAttach = _vpAttach;
            this.VpanelAttach = _VpanelAttach;
            this.gridAttachFiles = _gridAttachFiles;
            _btnUpOk.Click += action.DoUpClick;
            _btnDown.Click += action.doDown;
            // This DoDeleteRowData belongs to FileUploadDownAction. It is a different method from
            // the handler of the same name in the SMS batch form, because each is bound through
            // its own action type.
            __卍gridAttachFiles卍rowDeleteColumn1.Click += action.DoDeleteRowData;
        
        }
        #endregion
    
    }
}
