/*
 * Connects a grid-and-buttons form to AC_AccountMultiLevelAction. InitializeAction looks up the
 * grid, five buttons and two HSpacer controls by name into internal fields. It then subscribes
 * doAdd, doAddStype, OnHaveAll, doDelete and doShow, one to each button's Click event. The spacers
 * get no handler here; holding them in internal fields lets other code in the same assembly reach
 * them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class AC_AccountMultiLevelForm : Form
    {
        internal XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnAddNew;
        internal Galbenia.Windows.Controls.Button btnAddStypeNew;
        internal HSpacer hpaddstypenew;
        internal Galbenia.Windows.Controls.Button btnHaveAll;
        internal HSpacer sphaveall;
        internal Galbenia.Windows.Controls.Button btnDelete;
        internal Galbenia.Windows.Controls.Button btnShow;

        public AC_AccountMultiLevelForm()
            : base()
        {
        }

        /// <summary>
        /// The subscriptions dereference the button fields, so all GetControl lookups must come
        /// first.
        /// </summary>
        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnAddNew = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
            this.btnAddStypeNew = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddStypeNew");
            this.hpaddstypenew = this.GetControl<HSpacer>("hpaddstypenew");
            this.btnHaveAll = this.GetControl<Galbenia.Windows.Controls.Button>("btnHaveAll");
            this.sphaveall = this.GetControl<HSpacer>("sphaveall");
            this.btnDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            this.btnShow = this.GetControl<Galbenia.Windows.Controls.Button>("btnShow");

            // The cast requires Action to be an AC_AccountMultiLevelAction. The resulting delegate
            // is bound to that instance for the life of the subscription.
            EventHandler action = ((AC_AccountMultiLevelAction)this.Action).doAdd;
            this.btnAddNew.Click += action;

            EventHandler action2 = ((AC_AccountMultiLevelAction)this.Action).doAddStype;
            this.btnAddStypeNew.Click += action2;

            // OnHaveAll is a plain EventHandler like the other button handlers, so it receives
            // only the sender and EventArgs.
            EventHandler action3 = ((AC_AccountMultiLevelAction)this.Action).OnHaveAll;
            this.btnHaveAll.Click += action3;

            EventHandler action51 = ((AC_AccountMultiLevelAction)this.Action).doDelete;
            this.btnDelete.Click += action51;

            EventHandler action4 = ((AC_AccountMultiLevelAction)this.Action).doShow;
            this.btnShow.Click += action4;

        }
    }
}
