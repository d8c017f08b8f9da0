/*
 * Connects a form holding a selectable list, twelve check boxes and an OK button to
 * MenuTemplateConfigAction. It fetches a DataGrid with a multi-select column, the twelve check
 * boxes whose names all start with limit_menu_, and btnOk. Only two events are wired: the
 * multi-select column's Change goes to doSelectionChanged and btnOk's Click goes to doOk. None of
 * the twelve check boxes gets a handler here, so their state is not passed to the action by any
 * event attached in this method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Vch;
using CarpaClient.Controls;

namespace CarpaClient.Tray 
{
    public class MenuTemplateConfigForm : Form
    {
        protected override void InitializeAction()
        {
            // gridata is a plain library DataGrid, not an XWGrid, so the control under that name
            // must be a DataGrid or derive from it.
            this.gridata = (global::Galbenia.Windows.Controls.DataGrid)base.GetControl("gridata");
            // The multi-select column is not stored; its Change subscription is the only reference
            // this method leaves to it.
            global::Galbenia.Windows.Controls.MultiSelectColumn 卍gridata卍multiSelectColumn1 = (global::Galbenia.Windows.Controls.MultiSelectColumn)base.GetControl("__卍gridata卍multiSelectColumn1");
            // The twelve limit_menu_ check boxes are fetched one by one with no loop or list, so
            // adding or removing one means editing both this block and the matching field
            // declaration.
            this.limit_menu_sale = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("limit_menu_sale");
            this.limit_menu_buy = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("limit_menu_buy");
            this.limit_menu_stock = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("limit_menu_stock");
            this.limit_menu_come = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("limit_menu_come");
            this.limit_menu_finance = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("limit_menu_finance");
            this.limit_menu_ac = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("limit_menu_ac");
            this.limit_menu_te = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("limit_menu_te");
            this.limit_menu_fixe = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("limit_menu_fixe");
            this.limit_menu_vip = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("limit_menu_vip");
            this.limit_menu_repair = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("limit_menu_repair");
            this.limit_menu_mgr = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("limit_menu_mgr");
            this.limit_menu_crm = (global::Galbenia.Windows.Controls.CheckBox)base.GetControl("limit_menu_crm");
            this.btnOk = (global::Galbenia.Windows.Controls.Button)base.GetControl("btnOk");
            // The action cast comes after all fifteen lookups, so a wrong control type on any of
            // them fails before either handler is attached.
            MenuTemplateConfigAction action = ((MenuTemplateConfigAction)(this.Action));
            卍gridata卍multiSelectColumn1.Change += new EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doSelectionChanged);
            this.btnOk.Click += new System.EventHandler(action.doOk);
        }

        #region Generated Fields

        internal global::Galbenia.Windows.Controls.DataGrid gridata;

        internal global::Galbenia.Windows.Controls.CheckBox limit_menu_sale;

        internal global::Galbenia.Windows.Controls.CheckBox limit_menu_buy;

        internal global::Galbenia.Windows.Controls.CheckBox limit_menu_stock;

        internal global::Galbenia.Windows.Controls.CheckBox limit_menu_come;

        internal global::Galbenia.Windows.Controls.CheckBox limit_menu_finance;

        internal global::Galbenia.Windows.Controls.CheckBox limit_menu_ac;

        internal global::Galbenia.Windows.Controls.CheckBox limit_menu_te;

        internal global::Galbenia.Windows.Controls.CheckBox limit_menu_fixe;

        internal global::Galbenia.Windows.Controls.CheckBox limit_menu_vip;

        internal global::Galbenia.Windows.Controls.CheckBox limit_menu_repair;

        internal global::Galbenia.Windows.Controls.CheckBox limit_menu_mgr;

        internal global::Galbenia.Windows.Controls.CheckBox limit_menu_crm;

        internal global::Galbenia.Windows.Controls.Button btnOk;

        #endregion
    }
}
