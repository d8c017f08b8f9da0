/*
 * Loads the controls of VipCardSignEditForm into internal fields by name and wires six events to
 * VipCardSignEditAction. Five hidden fields, the text, drop-down, date and number edits, a
 * checkbox, and the print, OK and close buttons are all kept as fields. Change events on lx, chk
 * and qcje, the Enter press on etypeFullName, and the Click events of btnOk and btnCloseX get
 * handlers. The other controls are only stored.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Common;

namespace CarpaClient.Nvip
{
    public class VipCardSignEditForm : Form
    {
        internal HiddenField ntype;
        internal HiddenField cid;
        internal HiddenField inicanmodify;
        internal HiddenField iniModifyTotal;
        internal HiddenField state;
        internal TextEdit kh;
        internal DropDownEdit lx;
        internal Label yh;
        internal TextEdit cy;
        internal DropDownEdit xb;
        internal DateEdit sr;
        internal TextEdit dh;
        internal TextEdit dz;
        internal TextEdit yb;
        internal TextEdit hy;
        internal TextEdit zj;
        internal XWSelectorEdit etypeFullName;
        internal DateEdit fk;
        internal DateEdit yx;
        internal DropDownEdit zt;
        internal TextEdit bz;
        internal NumberEdit csje;
        internal NumberEdit csjf;
        internal CheckBox chk;
        internal NumberEdit qcje;
        internal NumberEdit ljje;
        internal NumberEdit czye;
        internal XWPrintButton btnPrint;
        internal Button btnOk;
        internal Button btnCloseX;

        protected override void InitializeAction()
        {
            // The hidden fields are looked up first, but every lookup is independent, so their
            // order has no effect on the result.
            this.ntype = base.GetControl<HiddenField>("ntype");
            this.cid = base.GetControl<HiddenField>("cid");
            this.inicanmodify = base.GetControl<HiddenField>("inicanmodify");
            this.iniModifyTotal = base.GetControl<HiddenField>("iniModifyTotal");
            this.state = base.GetControl<HiddenField>("state");
            this.kh = base.GetControl<TextEdit>("kh");
            this.lx = base.GetControl<DropDownEdit>("lx");
            this.yh = base.GetControl<Label>("yh");
            this.cy = base.GetControl<TextEdit>("cy");
            this.xb = base.GetControl<DropDownEdit>("xb");
            this.sr = base.GetControl<DateEdit>("sr");
            this.dh = base.GetControl<TextEdit>("dh");
            this.dz = base.GetControl<TextEdit>("dz");
            this.yb = base.GetControl<TextEdit>("yb");
            this.hy = base.GetControl<TextEdit>("hy");
            this.zj = base.GetControl<TextEdit>("zj");
            this.etypeFullName = base.GetControl<XWSelectorEdit>("etypeFullName");
            this.fk = base.GetControl<DateEdit>("fk");
            this.yx = base.GetControl<DateEdit>("yx");
            this.zt = base.GetControl<DropDownEdit>("zt");
            this.bz = base.GetControl<TextEdit>("bz");
            // csje, csjf, qcje, ljje and czye are all NumberEdit controls. Of these, only qcje
            // gets a Change handler below.
            this.csje = base.GetControl<NumberEdit>("csje");
            this.csjf = base.GetControl<NumberEdit>("csjf");
            this.chk = base.GetControl<CheckBox>("chk");
            this.qcje = base.GetControl<NumberEdit>("qcje");
            this.ljje = base.GetControl<NumberEdit>("ljje");
            this.czye = base.GetControl<NumberEdit>("czye");
            this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
            this.btnOk = base.GetControl<Button>("btnOk");
            this.btnCloseX = base.GetControl<Button>("btnCloseX");

            // The cast requires the form's Action to be a VipCardSignEditAction and throws
            // InvalidCastException otherwise.
            VipCardSignEditAction action = (VipCardSignEditAction)this.Action;
            this.lx.Change += action.doChangeLx;
            // etypeFullName gets an Enter-key handler rather than a Change handler, so
            // doEmpEnterPress runs on that key press only.
            this.etypeFullName.EnterPress += action.doEmpEnterPress;
            this.chk.Change += action.doChkChange;
            // doChangeTotal is tied only to qcje, so editing the other number edits does not
            // trigger it.
            this.qcje.Change += action.doChangeTotal;
            this.btnOk.Click += action.doConfirm;
            // btnOk and btnCloseX are kept as fields and wired to separate handlers, doConfirm and
            // doClose.
            this.btnCloseX.Click += action.doClose;
        }
    }
}
