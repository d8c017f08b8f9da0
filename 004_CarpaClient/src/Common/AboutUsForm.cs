/*
 * Binds an information form with several tab pages to fields, resolving hidden fields, an image,
 * labels, text labels, a panel and tab pages by name. Nearly every control is only stored; two
 * unnamed labels are the sole parts given handlers, with their clicks routed to showUrl and
 * doService on an AboutUsAction. No load handler is subscribed here, so nothing in this class
 * fills the labels.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using System.Windows.Browser;

namespace CarpaClient.Common
{
    /// <summary>
    /// 关于页面
    /// </summary>
    public class AboutUsForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField SYSTEM_VALIDNUMBER;
        internal Galbenia.Windows.Controls.HiddenField comData;
        internal Galbenia.Windows.Controls.Image logo;
        internal Galbenia.Windows.Controls.Label descriptionText;
        internal Galbenia.Windows.Controls.PageControl pControl;
        internal Galbenia.Windows.Controls.TabPage bbxx;
        internal Galbenia.Windows.Controls.Label posUserLb;
        internal Galbenia.Windows.Controls.TabPage khzcxx;
        internal Galbenia.Windows.Controls.Label companyName;
        internal Galbenia.Windows.Controls.Label areaName;
        internal Galbenia.Windows.Controls.Label dogNo;
        internal Galbenia.Windows.Controls.Label serialNoT;
        internal Galbenia.Windows.Controls.Label seriaNo;
        internal Galbenia.Windows.Controls.Label useDate;
        internal Galbenia.Windows.Controls.Label zcDate;
        internal Galbenia.Windows.Controls.Label CNo;
        internal Galbenia.Windows.Controls.TextLabel CentificateNo;
        internal Galbenia.Windows.Controls.Label CNum;
        internal Galbenia.Windows.Controls.TextLabel CentificateNum;
        internal Galbenia.Windows.Controls.HPanel EDate;
        internal Galbenia.Windows.Controls.TextLabel EndDate;
        internal Galbenia.Windows.Controls.TabPage fwrx;
        internal Galbenia.Windows.Controls.TabPage cpgs;
        internal Galbenia.Windows.Controls.TabPage kjxx;
        internal Galbenia.Windows.Controls.Label lbBrowserVersion;
        internal Galbenia.Windows.Controls.Label vercomment;
        internal Galbenia.Windows.Controls.Label dlinfo;

        /// <summary>
        /// Lookups run in the order the fields are declared, and the two click handlers are
        /// attached only after all of them.
        /// </summary>
        protected override void InitializeAction()
        {
            // SYSTEM_VALIDNUMBER and comData are hidden fields with no handler; their values are
            // left for other types in the assembly to read.
            SYSTEM_VALIDNUMBER = base.GetControl<Galbenia.Windows.Controls.HiddenField>("SYSTEM_VALIDNUMBER");
            comData = base.GetControl<Galbenia.Windows.Controls.HiddenField>("comData");
            logo = base.GetControl<Galbenia.Windows.Controls.Image>("logo");
            descriptionText = base.GetControl<Galbenia.Windows.Controls.Label>("descriptionText");
            pControl = base.GetControl<Galbenia.Windows.Controls.PageControl>("pControl");
            bbxx = base.GetControl<Galbenia.Windows.Controls.TabPage>("bbxx");
            posUserLb = base.GetControl<Galbenia.Windows.Controls.Label>("posUserLb");
            khzcxx = base.GetControl<Galbenia.Windows.Controls.TabPage>("khzcxx");
            companyName = base.GetControl<Galbenia.Windows.Controls.Label>("companyName");
            areaName = base.GetControl<Galbenia.Windows.Controls.Label>("areaName");
            dogNo = base.GetControl<Galbenia.Windows.Controls.Label>("dogNo");
            serialNoT = base.GetControl<Galbenia.Windows.Controls.Label>("serialNoT");
            seriaNo = base.GetControl<Galbenia.Windows.Controls.Label>("seriaNo");
            useDate = base.GetControl<Galbenia.Windows.Controls.Label>("useDate");
            zcDate = base.GetControl<Galbenia.Windows.Controls.Label>("zcDate");
            // CNo and CNum are Label fields while CentificateNo, CentificateNum and EndDate are
            // TextLabel fields, so the generic argument of each lookup has to match the control's
            // type in the markup.
            CNo = base.GetControl<Galbenia.Windows.Controls.Label>("CNo");
            CentificateNo = base.GetControl<Galbenia.Windows.Controls.TextLabel>("CentificateNo");
            CNum = base.GetControl<Galbenia.Windows.Controls.Label>("CNum");
            CentificateNum = base.GetControl<Galbenia.Windows.Controls.TextLabel>("CentificateNum");
            // EDate is an HPanel with no handler; EndDate is fetched separately as its own field.
            EDate = base.GetControl<Galbenia.Windows.Controls.HPanel>("EDate");
            EndDate = base.GetControl<Galbenia.Windows.Controls.TextLabel>("EndDate");
            fwrx = base.GetControl<Galbenia.Windows.Controls.TabPage>("fwrx");
            cpgs = base.GetControl<Galbenia.Windows.Controls.TabPage>("cpgs");
            // These two unnamed labels are the only clickable controls here; they stay locals
            // because they are used just for wiring.
            Galbenia.Windows.Controls.Label urlLabel = base.GetControl<Galbenia.Windows.Controls.Label>("__label1");
            Galbenia.Windows.Controls.Label serviceLabel = base.GetControl<Galbenia.Windows.Controls.Label>("__label2");
            kjxx = base.GetControl<Galbenia.Windows.Controls.TabPage>("kjxx");
            lbBrowserVersion = base.GetControl<Galbenia.Windows.Controls.Label>("lbBrowserVersion");
            vercomment = base.GetControl<Galbenia.Windows.Controls.Label>("vercomment");
            dlinfo = base.GetControl<Galbenia.Windows.Controls.Label>("dlinfo");
            // The cast throws InvalidCastException if Action is not an AboutUsAction, before
            // either click is wired.
            AboutUsAction action = (AboutUsAction)base.Action;
            urlLabel.Click += action.showUrl;
            serviceLabel.Click += action.doService;
        }
    }
}
