/*
 * Binds the form's named controls to typed fields and routes its events to a
 * BillIndexStatReportInputAction. InitializeAction looks each control up by its string name, then
 * casts the form's Action to that action type and subscribes four handlers: form loading, the
 * billtype selector's Change and DataBind, and the Click of the button named __button1. Beyond
 * this wiring the class holds no logic, so behavior changes belong in the action's handlers, which
 * reach the controls through these internal fields.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using PagedCollectionView = System.Windows.Data.PagedCollectionView;
using SortDescriptionCollection = System.ComponentModel.SortDescriptionCollection;

namespace CarpaClient.Vch
{
    public partial class BillIndexStatReportInputForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Internal, so any type in the same assembly can read these controls; each one stays null
        /// until InitializeAction assigns it.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField intBtypeall;
        internal Galbenia.Windows.Controls.VPanel schemePanel;
        internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
        internal Galbenia.Windows.Controls.Button saveAsScheme;
        internal Galbenia.Windows.Controls.Button delectScheme;
        internal Galbenia.Windows.Controls.SpeedButton showScheme;
        internal Galbenia.Windows.Controls.XWSelectorEdit billtype;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
        internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName1;
        internal Galbenia.Windows.Controls.TextEdit billcode;
        internal Galbenia.Windows.Controls.TextEdit comment;
        internal Galbenia.Windows.Controls.Button defaultScheme;

        /// <summary>
        /// All lookups run before the cast and the subscriptions: each += dereferences the control
        /// it targets, so if GetControl returned null for a name, that line would throw
        /// NullReferenceException.
        /// </summary>
        protected override void InitializeAction()
        {
            intBtypeall = GetControl<Galbenia.Windows.Controls.HiddenField>("intBtypeall");
            schemePanel = GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
            SchemeGrid = GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
            saveAsScheme = GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
            delectScheme = GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
            showScheme = GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
            billtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("billtype");
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            stypePanel = GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            stypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
            btypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
            etypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
            ktypeFullName = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
            ktypeFullName1 = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName1");
            billcode = GetControl<Galbenia.Windows.Controls.TextEdit>("billcode");
            comment = GetControl<Galbenia.Windows.Controls.TextEdit>("comment");
            defaultScheme = GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
            // The confirm button is kept only in a local, so after this method its Click
            // subscription is the only link to it; the lookup string must match the control's name
            // exactly.
            Galbenia.Windows.Controls.Button confirmButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // An explicit cast: if Action is of any other type it throws InvalidCastException
            // before any handler is attached.
            BillIndexStatReportInputAction action = (BillIndexStatReportInputAction)Action;
            // Each += adds one subscription, so running this method a second time would make every
            // handler fire twice.
            Loading += action.doFormLoading;
            billtype.Change += action.doChange;
            billtype.DataBind += action.doDataBind;
            confirmButton.Click += action.doConfirm;
        }

        //构造函数
        public BillIndexStatReportInputForm()
        {
        }
    }
}
