/*
 * Collects the enroll screen's card, cardholder and consumption controls into internal fields:
 * three hidden fields, the card number, VipType, valid date, discount, state, password,
 * HandOutDept, two check boxes, the two tab pages tpCardholderInfo and tpConsumeInfo, the personal
 * detail edits and three totals. Only three events reach ZalbenixVipEnrollAction: btnModifyPwd's
 * click goes to doshowpsw, teCardholder's Change goes to _fullNameExit, and the one local button
 * goes to doSave. Every other control is just exposed for the action or other code in the assembly
 * to read or fill.
 */
namespace CarpaClient.Vip
{
    using Galbenia.Windows.Controls;
    
    
    public class ZalbenixVipEnrollForm : Galbenia.Windows.Controls.Form
    {
#region This part of the code is maintained by the designer and should not be modified manually.
        /// <summary>
        /// hdfTag, hdcardid and fTag are HiddenFields that this method neither reads nor writes; it
        /// only looks them up.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField hdfTag;
        
        internal Galbenia.Windows.Controls.HiddenField hdcardid;
        
        internal Galbenia.Windows.Controls.HiddenField fTag;
        
        internal Galbenia.Windows.Controls.TextEdit teCardNo;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit VipType;
        
        internal Galbenia.Windows.Controls.DateEdit deValidDay;
        
        internal Galbenia.Windows.Controls.TextEdit teVipDiscount;
        
        /// <summary>
        /// ddeState is declared as a TextEdit while ddeSex is a DropDownEdit, and each lookup's
        /// type argument has to match the declared type.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit ddeState;
        
        /// <summary>
        /// tePassword gets no handler of its own; the only password-related subscription is
        /// btnModifyPwd's click.
        /// </summary>
        internal Galbenia.Windows.Controls.PasswordEdit tePassword;
        
        internal Galbenia.Windows.Controls.Button btnModifyPwd;
        
        /// <summary>
        /// cardStateIsStart and chkStorageWhenFinish are check boxes with no CheckedChanged handler
        /// attached here.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox cardStateIsStart;
        
        internal Galbenia.Windows.Controls.XWSelectorEdit HandOutDept;
        
        internal Galbenia.Windows.Controls.CheckBox chkStorageWhenFinish;
        
        internal Galbenia.Windows.Controls.TabPage tpCardholderInfo;
        
        internal Galbenia.Windows.Controls.TextEdit teCardholder;
        
        /// <summary>
        /// holderpy gets no handler here, even though the field next to it, teCardholder, is
        /// subscribed.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit holderpy;
        
        internal Galbenia.Windows.Controls.DateEdit deBirthday;
        
        internal Galbenia.Windows.Controls.TextEdit tePhone;
        
        internal Galbenia.Windows.Controls.TextEdit teIDNo;
        
        /// <summary>
        /// deSendOutDay, deBirthday and deValidDay are DateEdits with no Change handlers in this
        /// method.
        /// </summary>
        internal Galbenia.Windows.Controls.DateEdit deSendOutDay;
        
        internal Galbenia.Windows.Controls.TextEdit teEmail;
        
        internal Galbenia.Windows.Controls.DropDownEdit ddeSex;
        
        internal Galbenia.Windows.Controls.TextEdit teAddress;
        
        internal Galbenia.Windows.Controls.TextEdit teWorkingUnit;
        
        internal Galbenia.Windows.Controls.TextEdit teRemark;
        
        internal Galbenia.Windows.Controls.TabPage tpConsumeInfo;
        
        /// <summary>
        /// The three totals are NumberEdits with no handlers attached here.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit neCumulateConsumeTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit neCumulateIntegralTotal;
        
        internal Galbenia.Windows.Controls.NumberEdit neStorageTotal;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.hdfTag = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdfTag");
            this.hdcardid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("hdcardid");
            this.fTag = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fTag");
            this.teCardNo = this.GetControl<Galbenia.Windows.Controls.TextEdit>("teCardNo");
            this.VipType = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("VipType");
            this.deValidDay = this.GetControl<Galbenia.Windows.Controls.DateEdit>("deValidDay");
            this.teVipDiscount = this.GetControl<Galbenia.Windows.Controls.TextEdit>("teVipDiscount");
            this.ddeState = this.GetControl<Galbenia.Windows.Controls.TextEdit>("ddeState");
            this.tePassword = this.GetControl<Galbenia.Windows.Controls.PasswordEdit>("tePassword");
            this.btnModifyPwd = this.GetControl<Galbenia.Windows.Controls.Button>("btnModifyPwd");
            this.cardStateIsStart = this.GetControl<Galbenia.Windows.Controls.CheckBox>("cardStateIsStart");
            this.HandOutDept = this.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("HandOutDept");
            this.chkStorageWhenFinish = this.GetControl<Galbenia.Windows.Controls.CheckBox>("chkStorageWhenFinish");
            this.tpCardholderInfo = this.GetControl<Galbenia.Windows.Controls.TabPage>("tpCardholderInfo");
            this.teCardholder = this.GetControl<Galbenia.Windows.Controls.TextEdit>("teCardholder");
            this.holderpy = this.GetControl<Galbenia.Windows.Controls.TextEdit>("holderpy");
            this.deBirthday = this.GetControl<Galbenia.Windows.Controls.DateEdit>("deBirthday");
            this.tePhone = this.GetControl<Galbenia.Windows.Controls.TextEdit>("tePhone");
            this.teIDNo = this.GetControl<Galbenia.Windows.Controls.TextEdit>("teIDNo");
            this.deSendOutDay = this.GetControl<Galbenia.Windows.Controls.DateEdit>("deSendOutDay");
            this.teEmail = this.GetControl<Galbenia.Windows.Controls.TextEdit>("teEmail");
            this.ddeSex = this.GetControl<Galbenia.Windows.Controls.DropDownEdit>("ddeSex");
            this.teAddress = this.GetControl<Galbenia.Windows.Controls.TextEdit>("teAddress");
            this.teWorkingUnit = this.GetControl<Galbenia.Windows.Controls.TextEdit>("teWorkingUnit");
            this.teRemark = this.GetControl<Galbenia.Windows.Controls.TextEdit>("teRemark");
            this.tpConsumeInfo = this.GetControl<Galbenia.Windows.Controls.TabPage>("tpConsumeInfo");
            this.neCumulateConsumeTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("neCumulateConsumeTotal");
            this.neCumulateIntegralTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("neCumulateIntegralTotal");
            this.neStorageTotal = this.GetControl<Galbenia.Windows.Controls.NumberEdit>("neStorageTotal");
            // The save button is the only control kept as a local; every other control on this
            // form has a field.
            Galbenia.Windows.Controls.Button __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            // The cast ties this form to ZalbenixVipEnrollAction; a mismatch fails before any handler
            // is attached.
            ZalbenixVipEnrollAction action = ((ZalbenixVipEnrollAction)(this.Action));
            this.btnModifyPwd.Click += new System.EventHandler(action.doshowpsw);
            // The handler's name mentions exit, but it is subscribed to Change, so it runs every
            // time teCardholder raises Change.
            this.teCardholder.Change += new System.EventHandler(action._fullNameExit);
            // doSave is the last subscription and the only one that can save.
            __button1.Click += new System.EventHandler(action.doSave);
        }
#endregion
    }
}
