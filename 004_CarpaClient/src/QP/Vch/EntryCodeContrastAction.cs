/*
 * Switches a comparison grid between edit and view modes according to the Rad control. CheckRad
 * runs when the form loads and again whenever Rad changes, so the grid state always follows the
 * current choice. A Rad value of "1" lets the user edit only the entrycodeqty column. Any other
 * value makes the whole grid read-only while it stays enabled.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common;
using CarpaServer.QP;
using CarpaServer.QP.Vch;
using CarpaServer.QP.Vch.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Plug;

namespace CarpaClient.QP.Vch
{
    public class EntryCodeContrastAction : PageAction<EntryCodeContrastForm, EntryCodeContrastServiceProxy>
    {
        #region 生命周期

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        internal void doRadChange(object sender, EventArgs e)
        {
            CheckRad();
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            CheckRad();
        }

        private void CheckRad()
        {
            if (Form.Rad.Value.ToString() == "1")
            {
                Form.GridDa.IsEnabled = true;
                Form.GridDa.IsReadOnly = false;
                // mqty stays read-only in both modes; entrycodeqty is the only column whose
                // editability changes.
                Form.GridDa.FindColumn("mqty").IsReadOnly = true;
                Form.GridDa.FindColumn("entrycodeqty").IsReadOnly = false;
            }
            else
            {
                // IsEnabled is true in both branches, so the two modes differ only in their
                // read-only flags.
                Form.GridDa.IsEnabled = true;
                Form.GridDa.IsReadOnly = true;
                Form.GridDa.FindColumn("mqty").IsReadOnly = true;
                Form.GridDa.FindColumn("entrycodeqty").IsReadOnly = true;
            }
        }

        #region 构造函数

        public EntryCodeContrastAction(EntryCodeContrastForm form)
            : base(form)
        {
        }

        public EntryCodeContrastAction()
            : base()
        {
        }

        #endregion 构造函数


        #region 抽象方法实现
        protected override EntryCodeContrastForm CreateForm()
        {
            return  GamlReader.LoadForm<EntryCodeContrastForm>("QP/Vch/EntryCodeContrast.gaml");
        }

        #endregion

    }
}
