/*
 * Fetches fifteen controls by name into internal fields: hidden fields, text and number edits, a
 * check box, a file upload, a label, a memo, a radio list and three buttons. It then routes the
 * clicks of btnUpload, btnHelp and DoConfirm to MultiInputSerialAction. The other twelve controls
 * get no handlers here. Being internal, their fields can be read from anywhere in the same
 * assembly.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MyMath = System.Math;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Controls;

namespace CarpaClient.Serial
{
    public class MultiInputSerialForm : Form
    {
        internal HiddenField SerialCount;
        internal HiddenField IfSerial;
        internal HiddenField BillType;
        internal TextEdit preSerial;
        internal TextEdit extSerial;
        internal TextEdit bgnSerial;
        internal NumberEdit numSerial;
        internal CheckBox stdLeng;
        internal FileUpload SerialFile;
        internal Button btnUpload;
        internal Button btnHelp;
        internal Label SerialNum;
        internal MemoEdit MultText;
        internal RadioButtonList RadioSelect;
        internal Button DoConfirm;

        #region 自动生成的初始化算法
        [System.Diagnostics.DebuggerNonUserCode]
        override protected void InitializeAction()
        {
            // Each lookup goes by the string literal, not the field name. Renaming a field keeps
            // it on the same control, while changing the string binds it to another one.
            this.SerialCount = this.GetControl<HiddenField>("SerialCount");
            this.IfSerial = this.GetControl<HiddenField>("IfSerial");
            this.BillType = this.GetControl<HiddenField>("BillType");
            this.preSerial = this.GetControl<TextEdit>("preSerial");
            this.extSerial = this.GetControl<TextEdit>("extSerial");
            this.bgnSerial = this.GetControl<TextEdit>("bgnSerial");
            this.numSerial = this.GetControl<NumberEdit>("numSerial");
            this.stdLeng = this.GetControl<CheckBox>("stdLeng");
            this.SerialFile = this.GetControl<FileUpload>("SerialFile");
            this.btnUpload = this.GetControl<Button>("btnUpload");
            this.btnHelp = this.GetControl<Button>("btnHelp");
            this.SerialNum = this.GetControl<Label>("SerialNum");
            this.MultText = this.GetControl<MemoEdit>("MultText");
            this.RadioSelect = this.GetControl<RadioButtonList>("RadioSelect");
            this.DoConfirm = this.GetControl<Button>("DoConfirm");
            // Handlers are attached only after every lookup and this cast. If any of those steps
            // throws, none of the three clicks gets wired.
            MultiInputSerialAction act = (MultiInputSerialAction)this.Action;
            this.btnUpload.Click += new EventHandler(act.doFileUpload);
            this.btnHelp.Click += new EventHandler(act.doShowHelp);
            this.DoConfirm.Click += new EventHandler(act.doOk);
        }
        #endregion

    }
}
