/*
 * Attaches a list-management form to QuerySchemaSetAction: a grid plus add, edit, view, delete and
 * default buttons. InitializeAction fetches all six controls into internal fields, casts Action,
 * and then gives each button its own handler: doAdd, doEdit, doView, doDelete and doDefault. The
 * grid gets no event handler in this method.
 */
using System.Windows;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using System;
using System.Windows.Browser;
using System.Windows.Controls;

namespace CarpaClient.SA
{
    public class QuerySchemaSetForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Unlike the local OK buttons in the other forms, all five buttons here are fields. The
        /// subscriptions use this.btnAdd and the other fields, so they need the lookups above to
        /// have run first.
        /// </summary>
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnAdd;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btnView;
        internal Galbenia.Windows.Controls.Button btnDelete;
        internal Galbenia.Windows.Controls.Button btnDefault;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnAdd = base.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnView = base.GetControl<Galbenia.Windows.Controls.Button>("btnView");
            this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            this.btnDefault = base.GetControl<Galbenia.Windows.Controls.Button>("btnDefault");
            QuerySchemaSetAction action = ((QuerySchemaSetAction)(this.Action));
            // 
            // btnAdd
            // 
            this.btnAdd.Click += new System.EventHandler(action.doAdd);
            // 
            // btnEdit
            // 
            this.btnEdit.Click += new System.EventHandler(action.doEdit);
            // 
            // btnView
            // 
            this.btnView.Click += new System.EventHandler(action.doView);
            // 
            // btnDelete
            // 
            this.btnDelete.Click += new System.EventHandler(action.doDelete);
            // 
            // btnDefault
            // 
            this.btnDefault.Click += new System.EventHandler(action.doDefault);
        }
    }
}
