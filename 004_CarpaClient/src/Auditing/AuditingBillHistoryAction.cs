/*
 * Shows the audit history of one bill. A grid hover shows each row's audit reasons as a hint. The
 * close handler asks for confirmation, then closes, but only when the form marks the bill as not
 * yet submitted for audit.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System.Collections;
using CarpaClient.Plug;
using Galbenia.Windows;
using Carpa.Net;
using CarpaClient.Utils;


namespace CarpaClient.Auditing
{                              
    public class AuditingBillHistoryAction : PageAction<AuditingBillHistoryForm, CarpaServer.Auditing.Proxy.AuditingBillHistoryServiceProxy>                                                                        
    {                                                                                                                          

        public override void Initialize()                                                                                              
        {                                                                                                                          
            base.Initialize();
        }

        public void doGridRowMouseHover( object sender , DataGridRowMouseEnterEventArgs e)
        {
            object rowdata = e.RowData ;
            // The hover hint is the audit reasons of the row under the pointer; a row without
            // reasons ("reasonall" missing or null) gets no hint.
            e.Hint = (rowdata as IHashObject).GetValue<string>("reasonall") ;
        }
        
        public void doClose(object sender, EventArgs e)
        { 
            // When "noaudit" is false this handler returns at once and does not close the form;
            // when it is true, the form closes once the user confirms the notice.
            if ((bool)Form.noaudit.Value == false) return;
            MessageBoxConfirm.ConfirmOk("该单据目前还没有提交审核！", () =>
            {
                Form.Close();
            });
        }

        #region
        public AuditingBillHistoryAction(AuditingBillHistoryForm form)
            : base(form)
        {
        }
        public AuditingBillHistoryAction()
        {
        }


        #endregion
        protected override AuditingBillHistoryForm CreateForm()                                                                          
        {                                                                                                                          
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AuditingBillHistoryForm>("Auditing/AuditingBillHistory.gaml");                                             
        }                                                                                                                          
    }

}
