/*
 * Binds a customer edit form to its CustomerAction. The form has main fields such as codes, name,
 * credit, spans, discounts and area, plus two parallel contact groups marked by the suffixes 1 and
 * 2. InitializeAction looks up every named control, storing most in fields and three buttons only
 * as locals. It then casts Action to the action type and subscribes handlers for the name field,
 * both contact groups, save and close. Each contact group has its own clear handler and selector
 * handler, while both share one Enter handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;

namespace CarpaClient.Crm
{
    /// <summary>
    /// CarpaClient.Crm.CustomerForm 重要提示：此代码在XwService重新生成窗体时
    /// 可能被覆盖， 建议统一使用Action 类处理事件处理代码. 
    /// </summary>
    public class CustomerForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// Six hidden fields; none of them gets an event handler here.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField id;
        internal Galbenia.Windows.Controls.HiddenField type;
        internal Galbenia.Windows.Controls.HiddenField contactID1;
        internal Galbenia.Windows.Controls.HiddenField contactID2;
        internal Galbenia.Windows.Controls.HiddenField todyDate;
        /// <summary>
        /// changed is fetched like the other hidden fields, and nothing in this class sets it.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField changed;
        internal Galbenia.Windows.Controls.VPanel pContent;
        /// <summary>
        /// userCode, fullName and pyCode are TextEdits, and only fullName has an event wired, its
        /// LostFocus.
        /// </summary>
        internal Galbenia.Windows.Controls.TextEdit userCode;
        internal Galbenia.Windows.Controls.TextEdit fullName;
        internal Galbenia.Windows.Controls.TextEdit pyCode;
        /// <summary>
        /// credit, acceptSpan, paySpan, saleDiscount and buyDiscount are NumberEdit inputs with no
        /// Change handler in this form.
        /// </summary>
        internal Galbenia.Windows.Controls.NumberEdit credit;
        internal Galbenia.Windows.Controls.NumberEdit acceptSpan;
        internal Galbenia.Windows.Controls.NumberEdit paySpan;
        internal Galbenia.Windows.Controls.DateEdit createDate;
        internal Galbenia.Windows.Controls.NumberEdit saleDiscount;
        internal Galbenia.Windows.Controls.NumberEdit buyDiscount;
        internal Galbenia.Windows.Controls.XWSelectorEdit areaname;
        internal Galbenia.Windows.Controls.MemoEdit comment;
        internal Galbenia.Windows.Controls.PageControl pcMain;
        /// <summary>
        /// Contact group 1: name1 is a SelectorEdit, not an XWSelectorEdit like areaname, and its
        /// selection event goes to onSelectContact1.
        /// </summary>
        internal Galbenia.Windows.Controls.SelectorEdit name1;
        internal Galbenia.Windows.Controls.TextEdit sex1;
        internal Galbenia.Windows.Controls.DateEdit birthday1;
        internal Galbenia.Windows.Controls.TextEdit job1;
        internal Galbenia.Windows.Controls.TextEdit call1;
        internal Galbenia.Windows.Controls.TextEdit mail1;
        internal Galbenia.Windows.Controls.TextEdit linktel1;
        internal Galbenia.Windows.Controls.TextEdit mobile1;
        internal Galbenia.Windows.Controls.TextEdit post1;
        internal Galbenia.Windows.Controls.TextEdit address1;
        internal Galbenia.Windows.Controls.MemoEdit comment1;
        /// <summary>
        /// Contact group 2 mirrors group 1 field for field, with suffix 2 and its own
        /// onSelectContact2 handler.
        /// </summary>
        internal Galbenia.Windows.Controls.SelectorEdit name2;
        internal Galbenia.Windows.Controls.TextEdit sex2;
        internal Galbenia.Windows.Controls.DateEdit birthday2;
        internal Galbenia.Windows.Controls.TextEdit job2;
        internal Galbenia.Windows.Controls.TextEdit call2;
        internal Galbenia.Windows.Controls.TextEdit mail2;
        internal Galbenia.Windows.Controls.TextEdit linktel2;
        internal Galbenia.Windows.Controls.TextEdit mobile2;
        internal Galbenia.Windows.Controls.TextEdit post2;
        internal Galbenia.Windows.Controls.TextEdit address2;
        internal Galbenia.Windows.Controls.MemoEdit comment2;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button btconfirm;
        
        /// <summary>
        /// The method is marked as non-user code, so a debugger that hides such code steps over it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.id = base.GetControl<Galbenia.Windows.Controls.HiddenField>("id");
            this.type = base.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
            this.contactID1 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("contactID1");
            this.contactID2 = base.GetControl<Galbenia.Windows.Controls.HiddenField>("contactID2");
            this.todyDate = base.GetControl<Galbenia.Windows.Controls.HiddenField>("todyDate");
            this.changed = base.GetControl<Galbenia.Windows.Controls.HiddenField>("changed");
            this.pContent = base.GetControl<Galbenia.Windows.Controls.VPanel>("pContent");
            this.userCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("userCode");
            this.fullName = base.GetControl<Galbenia.Windows.Controls.TextEdit>("fullName");
            this.pyCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("pyCode");
            this.credit = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("credit");
            this.acceptSpan = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("acceptSpan");
            this.paySpan = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("paySpan");
            this.createDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("createDate");
            this.saleDiscount = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("saleDiscount");
            this.buyDiscount = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("buyDiscount");
            this.areaname = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("areaname");
            this.comment = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("comment");
            // pcMain is fetched but gets no handler here; the contact controls follow it in lookup
            // order.
            this.pcMain = base.GetControl<Galbenia.Windows.Controls.PageControl>("pcMain");
            // __button1 is looked up just before the group 1 controls and is wired to
            // clearContact1, so it goes with that group.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.name1 = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("name1");
            this.sex1 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("sex1");
            this.birthday1 = base.GetControl<Galbenia.Windows.Controls.DateEdit>("birthday1");
            this.job1 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("job1");
            this.call1 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("call1");
            this.mail1 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("mail1");
            this.linktel1 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linktel1");
            this.mobile1 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("mobile1");
            this.post1 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("post1");
            this.address1 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("address1");
            this.comment1 = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("comment1");
            // __button2 likewise goes with group 2 through clearContact2.
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.name2 = base.GetControl<Galbenia.Windows.Controls.SelectorEdit>("name2");
            this.sex2 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("sex2");
            this.birthday2 = base.GetControl<Galbenia.Windows.Controls.DateEdit>("birthday2");
            this.job2 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("job2");
            this.call2 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("call2");
            this.mail2 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("mail2");
            this.linktel2 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("linktel2");
            this.mobile2 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("mobile2");
            this.post2 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("post2");
            this.address2 = base.GetControl<Galbenia.Windows.Controls.TextEdit>("address2");
            this.comment2 = base.GetControl<Galbenia.Windows.Controls.MemoEdit>("comment2");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            this.btconfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btconfirm");
            // __button3 is wired to doClose, and like __button1 and __button2 it is kept only as a
            // local.
            Galbenia.Windows.Controls.Button __button3 = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // The explicit cast throws InvalidCastException if Action is another type, which
            // happens before any handler below is attached.
            CustomerAction action = ((CustomerAction)(this.Action));
            // _fullNameExit runs on LostFocus of fullName, so it fires whenever focus leaves the
            // box, whether or not the text changed.
            this.fullName.LostFocus += new System.EventHandler(action._fullNameExit);
            __button1.Click += new System.EventHandler(action.clearContact1);
            // SelectorSelected passes SelectorSelectedEventArgs, so onSelectContact1 receives the
            // selection data rather than plain EventArgs.
            this.name1.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.onSelectContact1);
            // doComplete is subscribed to EnterPress on both comment1 and comment2, so to tell
            // them apart it can only use the sender or the EnterPressEventArgs.
            this.comment1.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComplete);
            __button2.Click += new System.EventHandler(action.clearContact2);
            this.name2.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.onSelectContact2);
            // This is the same handler as comment1's EnterPress, so changing doComplete changes
            // Enter behaviour in both contact comment boxes.
            this.comment2.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doComplete);
            // Saving runs from btconfirm's click through doSave; btnPrint is stored but gets no
            // handler here.
            this.btconfirm.Click += new System.EventHandler(action.doSave);
            __button3.Click += new System.EventHandler(action.doClose);
        }
    }
}
