/*
 * Binds the query form of an order total listing. The controls are eight hidden fields, a date
 * range, a set of selector edits including eight numbered sOtype selectors, the result grid and
 * two unnamed buttons. InitializeAction looks each control up by its layout name and stores it in
 * an internal field, except the buttons, which stay local. The only events wired here are the
 * query and graph clicks, both routed to a QueryOrderPTotalListAction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.BillCenter
{
    public class QueryOrderPTotalListForm : Form
    {
        /// <summary>
        /// None of the eight hidden fields gets an event here; they are only stored so that code in
        /// the same assembly can reach them through these internal fields.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField otypeParentId1;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId2;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId3;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId4;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId5;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId6;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId7;
        internal Galbenia.Windows.Controls.HiddenField otypeParentId8;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.XWSelectorEdit sVtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Employee;
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit sKtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sPtype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOParenttype;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOChildtype;
        /// <summary>
        /// The eight numbered selectors follow the same pattern: each is looked up under the name
        /// matching its field and kept without a handler.
        /// </summary>
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype1;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype2;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype3;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype4;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype5;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype6;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype7;
        internal Galbenia.Windows.Controls.XWSelectorEdit sOtype8;
        internal Galbenia.Windows.Controls.XWGrid grid;

        /// <summary>
        /// The constructor is empty. Every control field keeps its default null until
        /// InitializeAction runs, so reading one before then yields null.
        /// </summary>
        public QueryOrderPTotalListForm()
        {
        }

        /// <summary>
        /// Each GetControl call passes the same string as the field name. The compiler does not
        /// check these strings, so renaming a control in the layout means changing the string here,
        /// or the mismatch shows up only at run time.
        /// </summary>
        protected override void InitializeAction()
        {
            otypeParentId1 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId1");
            otypeParentId2 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId2");
            otypeParentId3 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId3");
            otypeParentId4 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId4");
            otypeParentId5 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId5");
            otypeParentId6 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId6");
            otypeParentId7 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId7");
            otypeParentId8 = GetControl<Galbenia.Windows.Controls.HiddenField>("otypeParentId8");
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            sVtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sVtype");
            sBtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            Employee = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Employee");
            Branch = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            sKtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sKtype");
            sPtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sPtype");
            sOParenttype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOParenttype");
            sOChildtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOChildtype");
            sOtype1 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype1");
            sOtype2 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype2");
            sOtype3 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype3");
            sOtype4 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype4");
            sOtype5 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype5");
            sOtype6 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype6");
            sOtype7 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype7");
            sOtype8 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sOtype8");
            // The layout's positional names __button1 and __button2 get meaningful local names
            // only here. Because they are locals, the class holds no reference to either button
            // once this method returns.
            var queryButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            var graphButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");

            // The cast ties the form to QueryOrderPTotalListAction and throws InvalidCastException
            // for any other action. ShowData and GraphAnalyse must match the Button Click
            // delegate.
            var action = (QueryOrderPTotalListAction)Action;
            queryButton.Click += action.ShowData;
            graphButton.Click += action.GraphAnalyse;
        }
    }
}
