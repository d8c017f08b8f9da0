/*
 * Binds an edit form's many layout controls, spread over tab pages, to typed fields and wires a
 * few of them to EmployeeEditAction. InitializeAction first fetches every control by its string
 * key. It then casts Action and subscribes handlers for form load and closing, a change in
 * edFullName, the Enter key in Dtype and Stype, and the buttons btnUpImg, btnDelImg, btnAddCustom
 * and btnOk. All other fields are only looked up here, so any behaviour they have is not defined
 * in this class. A field is null until InitializeAction has filled it.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class EmployeeEditForm : Form
    {
        /// <summary>
        /// None of the four HiddenField controls gets a handler here; they are only fetched into
        /// fields.
        /// </summary>
        internal HiddenField edParId;

        internal HiddenField typeid;

        internal HiddenField edAction;

        internal HiddenField edRandom;

        internal PageControl pageControl;

        internal TabPage tabBaseinfo;

        internal VPanel baseinfo;

        internal TextEdit edUserCode;

        internal TextEdit edFullName;

        internal TextEdit edPinyin;

        /// <summary>
        /// Both selector fields are of type XWSelectorEdit, but each has its own EnterPress handler
        /// (doEnterPress and doSEnterPress), so a change to one does not affect the other.
        /// </summary>
        internal XWSelectorEdit Dtype;

        internal XWSelectorEdit Stype;

        internal TextEdit Team;

        /// <summary>
        /// The NumberEdit, DateEdit and DropDownEdit fields from here on are typed to their
        /// controls, so code in this assembly reads them without a cast.
        /// </summary>
        internal NumberEdit edMaxpre;

        internal NumberEdit edTichengRate;

        internal Label percent;

        internal NumberEdit buyerMinvalue;

        internal NumberEdit saleMinvalue;

        internal MemoEdit edComment;

        internal TabPage tabLinktype;

        internal VPanel linktype;

        internal TextEdit edMob;

        internal TextEdit edTel;

        internal TextEdit edTel2;

        internal TextEdit edMail;

        internal TextEdit edInformer;

        internal TextEdit edPostcode;

        internal TextEdit edAddress;

        internal TextEdit edQQ;

        internal TextEdit edMSN;

        internal TextEdit edBlog;

        internal TextEdit edmBlog;

        internal TabPage tabDetails;

        internal VPanel details;

        internal DropDownEdit edSex;

        internal TextEdit edNation;

        internal DateEdit edBirthday;

        internal DateEdit edJobTime;

        internal NumberEdit edStature;

        internal NumberEdit edWeight;

        internal TextEdit edBlood;

        internal TextEdit edHealth;

        internal TextEdit edJob;

        internal TextEdit edJob2;

        internal TextEdit edCollege;

        internal TextEdit edKnowledge;

        internal TextEdit edSpeciality;

        internal TextEdit edCom_Level;

        internal TextEdit edFor_Language;

        internal TextEdit edFor_Lan_Level;

        internal TextEdit edNat_place;

        internal TextEdit edPolitical;

        internal DropDownEdit edMarriage;

        internal TextEdit edFam_Status;

        internal TextEdit edIdCard;

        internal TextEdit edReg_Place;

        internal TabPage tabPhotos;

        internal VPanel photos;

        /// <summary>
        /// imglist gets no handler of its own; only btnUpImg and btnDelImg are wired.
        /// </summary>
        internal ImageViewer imglist;

        internal Button btnUpImg;

        internal Button btnDelImg;

        internal TabPage tbCostom;

        internal VPanel vpCostom;

        /// <summary>
        /// vpCostom and VpanelCostom differ only by name and case, so check the key string when
        /// changing either one.
        /// </summary>
        internal VPanel VpanelCostom;

        internal Button btnAddCustom;

        internal HSpacer hsCustom;

        /// <summary>
        /// btnOk is one of only four buttons here that has a Click handler.
        /// </summary>
        internal Button btnOk;

        /// <summary>
        /// The debugger attribute makes stepping skip this method. The order matters: every lookup
        /// runs before the first subscription, because the += lines use the fields those lookups
        /// fill.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            // Each key string must match the layout's control name exactly, including case and
            // spelling, as in "tbCostom" and "edFor_Lan_Level".
            this.edParId = base.GetControl<HiddenField>("edParId");
            this.typeid = base.GetControl<HiddenField>("typeid");
            this.edAction = base.GetControl<HiddenField>("edAction");
            this.edRandom = base.GetControl<HiddenField>("edRandom");
            this.pageControl = base.GetControl<PageControl>("pageControl");
            this.tabBaseinfo = base.GetControl<TabPage>("tabBaseinfo");
            this.baseinfo = base.GetControl<VPanel>("baseinfo");
            this.edUserCode = base.GetControl<TextEdit>("edUserCode");
            this.edFullName = base.GetControl<TextEdit>("edFullName");
            this.edPinyin = base.GetControl<TextEdit>("edPinyin");
            this.Dtype = base.GetControl<XWSelectorEdit>("Dtype");
            this.Stype = base.GetControl<XWSelectorEdit>("Stype");
            this.Team = base.GetControl<TextEdit>("Team");
            this.edMaxpre = base.GetControl<NumberEdit>("edMaxpre");
            this.edTichengRate = base.GetControl<NumberEdit>("edTichengRate");
            this.percent = base.GetControl<Label>("percent");
            this.buyerMinvalue = base.GetControl<NumberEdit>("buyerMinvalue");
            this.saleMinvalue = base.GetControl<NumberEdit>("saleMinvalue");
            this.edComment = base.GetControl<MemoEdit>("edComment");
            this.tabLinktype = base.GetControl<TabPage>("tabLinktype");
            this.linktype = base.GetControl<VPanel>("linktype");
            this.edMob = base.GetControl<TextEdit>("edMob");
            this.edTel = base.GetControl<TextEdit>("edTel");
            this.edTel2 = base.GetControl<TextEdit>("edTel2");
            this.edMail = base.GetControl<TextEdit>("edMail");
            this.edInformer = base.GetControl<TextEdit>("edInformer");
            this.edPostcode = base.GetControl<TextEdit>("edPostcode");
            this.edAddress = base.GetControl<TextEdit>("edAddress");
            this.edQQ = base.GetControl<TextEdit>("edQQ");
            this.edMSN = base.GetControl<TextEdit>("edMSN");
            this.edBlog = base.GetControl<TextEdit>("edBlog");
            this.edmBlog = base.GetControl<TextEdit>("edmBlog");
            this.tabDetails = base.GetControl<TabPage>("tabDetails");
            this.details = base.GetControl<VPanel>("details");
            this.edSex = base.GetControl<DropDownEdit>("edSex");
            this.edNation = base.GetControl<TextEdit>("edNation");
            this.edBirthday = base.GetControl<DateEdit>("edBirthday");
            this.edJobTime = base.GetControl<DateEdit>("edJobTime");
            this.edStature = base.GetControl<NumberEdit>("edStature");
            this.edWeight = base.GetControl<NumberEdit>("edWeight");
            this.edBlood = base.GetControl<TextEdit>("edBlood");
            this.edHealth = base.GetControl<TextEdit>("edHealth");
            this.edJob = base.GetControl<TextEdit>("edJob");
            this.edJob2 = base.GetControl<TextEdit>("edJob2");
            this.edCollege = base.GetControl<TextEdit>("edCollege");
            this.edKnowledge = base.GetControl<TextEdit>("edKnowledge");
            this.edSpeciality = base.GetControl<TextEdit>("edSpeciality");
            this.edCom_Level = base.GetControl<TextEdit>("edCom_Level");
            this.edFor_Language = base.GetControl<TextEdit>("edFor_Language");
            this.edFor_Lan_Level = base.GetControl<TextEdit>("edFor_Lan_Level");
            this.edNat_place = base.GetControl<TextEdit>("edNat_place");
            this.edPolitical = base.GetControl<TextEdit>("edPolitical");
            this.edMarriage = base.GetControl<DropDownEdit>("edMarriage");
            this.edFam_Status = base.GetControl<TextEdit>("edFam_Status");
            this.edIdCard = base.GetControl<TextEdit>("edIdCard");
            this.edReg_Place = base.GetControl<TextEdit>("edReg_Place");
            this.tabPhotos = base.GetControl<TabPage>("tabPhotos");
            this.photos = base.GetControl<VPanel>("photos");
            this.imglist = base.GetControl<ImageViewer>("imglist");
            this.btnUpImg = base.GetControl<Button>("btnUpImg");
            this.btnDelImg = base.GetControl<Button>("btnDelImg");
            this.tbCostom = base.GetControl<TabPage>("tbCostom");
            this.vpCostom = base.GetControl<VPanel>("vpCostom");
            this.VpanelCostom = base.GetControl<VPanel>("VpanelCostom");
            this.btnAddCustom = base.GetControl<Button>("btnAddCustom");
            this.hsCustom = base.GetControl<HSpacer>("hsCustom");
            this.btnOk = base.GetControl<Button>("btnOk");
            // If Action is not an EmployeeEditAction, this cast throws InvalidCastException. In
            // that case the controls are already bound, but no handlers are attached.
            EmployeeEditAction action = ((EmployeeEditAction)(this.Action));
            // Loaded and Closing are the only form-level events wired here.
            this.Loaded += new EventHandler(action.doLoaded);
            // doClosing receives a CancelEventArgs, whose Cancel flag the handler can set.
            this.Closing += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doClosing);
            // The handler is attached to the Change event, so _fullNameExit runs on each change
            // that control raises, not only when focus leaves it.
            this.edFullName.Change += new EventHandler(action._fullNameExit);
            // The EnterPressEventArgs passed here carries the event data that the two selector
            // handlers receive.
            this.Dtype.EnterPress += new EventHandler<EnterPressEventArgs>(action.doEnterPress);
            this.Stype.EnterPress += new EventHandler<EnterPressEventArgs>(action.doSEnterPress);
            // The image buttons are wired separately from imglist; the action links uploads and
            // deletions to the viewer.
            this.btnUpImg.Click += new EventHandler(action.doUpImg);
            this.btnDelImg.Click += new EventHandler(action.doDelImg);
            this.btnAddCustom.Click += new EventHandler(action.doAddCustom);
            // A new EventHandler is created for each +=, so if this method ran twice, every
            // handler would fire twice.
            this.btnOk.Click += new EventHandler(action.doOk);
        }
    }
}
