/*
 * Binds the panels, spacer and buttons of a login check form and subscribes two handlers on a
 * LoginCheckAction. Clicking the btnNoNet Label runs doShowVp2, and clicking btnPre runs doPre.
 */
using CarpaClient.Login;
namespace SelneFen.Login
{
    using Galbenia;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    public class LoginCheckForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// vp1 and vp2 are kept as fields with no events attached here.
        /// </summary>
        internal Galbenia.Windows.Controls.VPanel vp1;
        internal Galbenia.Windows.Controls.VPanel vp2;
        /// <summary>
        /// Despite its name this is a Label, so its Click event is taken from LabelBase.
        /// </summary>
        internal Galbenia.Windows.Controls.Label btnNoNet;
        internal Galbenia.Windows.Controls.HSpacer hs;
        /// <summary>
        /// btnNext is an OkButton and, unlike btnPre, gets no Click subscription in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.OkButton btnNext;
        internal Galbenia.Windows.Controls.Button btnPre;

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.vp1 = this.GetControl<Galbenia.Windows.Controls.VPanel>("vp1");
            this.vp2 = this.GetControl<Galbenia.Windows.Controls.VPanel>("vp2");
            this.btnNoNet = this.GetControl<Galbenia.Windows.Controls.Label>("btnNoNet");
            this.hs = this.GetControl<Galbenia.Windows.Controls.HSpacer>("hs");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.OkButton>("btnNext");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.Button>("btnPre");
            LoginCheckAction __action = (LoginCheckAction)this.Action;
            ((Galbenia.Windows.Controls.LabelBase)(this.btnNoNet)).Click += new System.EventHandler(__action.doShowVp2);
            ((Galbenia.Windows.Controls.Primitives.ButtonBase)(this.btnPre)).Click += new System.EventHandler(__action.doPre);
        }
    }
}
