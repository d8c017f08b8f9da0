/*
 * Binds the guest entry form to its action. InitializeAction fetches the customer header editors,
 * the contact and bank fields, the creation labels, a detail grid with add and delete buttons, a
 * comment memo and the print controls. No editor gets a change handler in this method; only the
 * delete, add, base info and confirm buttons are subscribed.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Crm
{
    public class GuestInputForm : Form
    {
        internal GraspTextEdit Fullname;
        internal GraspTextEdit Namepy;
        internal GraspTextEdit Usercode;
        /// <summary>
        /// ClientTypeID is a separate text box beside the ClientType button edit, and this method
        /// does not link the two.
        /// </summary>
        internal GraspTextEdit ClientTypeID;
        internal ButtonEdit ClientType;
        internal GraspXWSelectorEdit Area;
        internal GraspTextEdit TradeType;
        internal GraspTextEdit Address;
        internal GraspTextEdit Post;
        internal GraspTextEdit Telphone;
        internal GraspTextEdit Fax;
        internal GraspTextEdit Bakphone;
        internal GraspTextEdit LegalPerson;
        internal GraspTextEdit HomePage;
        internal GraspTextEdit Email;
        internal GraspTextEdit Bank;
        internal GraspTextEdit TaxAccounts;
        internal GraspTextEdit BankAccounts;
        /// <summary>
        /// CreateFullname and CreateTime are labels, fetched without events.
        /// </summary>
        internal Label CreateFullname;
        internal Label CreateTime;
        /// <summary>
        /// MainGrid gets no event here; the AddBtn and DelBtn beside it are wired to DoAddClick and
        /// DoDelClick.
        /// </summary>
        internal GraspGrid MainGrid;
        internal GraspButton DelBtn;
        internal GraspButton AddBtn;
        internal GraspMemoEdit Comment;
        /// <summary>
        /// Print and PrintReport are fetched but not subscribed in this method.
        /// </summary>
        internal GraspXWPrintButton Print;
        internal ReportAction PrintReport;
        internal GraspButton BaseInfoBtn;
        internal GraspButton ConfirmBtn;

        protected override void InitializeAction()
        {
            Fullname = GetControl<GraspTextEdit>("Fullname");
            Namepy = GetControl<GraspTextEdit>("Namepy");
            Usercode = GetControl<GraspTextEdit>("Usercode");
            ClientTypeID = GetControl<GraspTextEdit>("ClientTypeID");
            ClientType = GetControl<ButtonEdit>("ClientType");
            Area = GetControl<GraspXWSelectorEdit>("Area");
            TradeType = GetControl<GraspTextEdit>("TradeType");
            Address = GetControl<GraspTextEdit>("Address");
            Post = GetControl<GraspTextEdit>("Post");
            Telphone = GetControl<GraspTextEdit>("Telphone");
            Fax = GetControl<GraspTextEdit>("Fax");
            Bakphone = GetControl<GraspTextEdit>("Bakphone");
            LegalPerson = GetControl<GraspTextEdit>("LegalPerson");
            HomePage = GetControl<GraspTextEdit>("HomePage");
            Email = GetControl<GraspTextEdit>("Email");
            Bank = GetControl<GraspTextEdit>("Bank");
            TaxAccounts = GetControl<GraspTextEdit>("TaxAccounts");
            BankAccounts = GetControl<GraspTextEdit>("BankAccounts");
            CreateFullname = GetControl<Label>("CreateFullname");
            CreateTime = GetControl<Label>("CreateTime");
            MainGrid = GetControl<GraspGrid>("MainGrid");
            DelBtn = GetControl<GraspButton>("DelBtn");
            AddBtn = GetControl<GraspButton>("AddBtn");
            Comment = GetControl<GraspMemoEdit>("Comment");
            Print = GetControl<GraspXWPrintButton>("Print");
            PrintReport = GetControl<ReportAction>("PrintReport");
            BaseInfoBtn = GetControl<GraspButton>("BaseInfoBtn");
            ConfirmBtn = GetControl<GraspButton>("ConfirmBtn");
            // The cast throws InvalidCastException if Action is another type. The subscriptions
            // after it dereference the button fields, so those fields must be fetched first.
            GuestInputAction action = (GuestInputAction)Action;
            DelBtn.Click += action.DoDelClick;
            AddBtn.Click += action.DoAddClick;
            BaseInfoBtn.Click += action.DoBaseInfoClick;
            ConfirmBtn.Click += action.DoConfirmClick;
        }

        public GuestInputForm()
        {

        }
    }
}
