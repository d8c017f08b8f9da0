/*
 * Switches the login check page between two panels. doShowVp2 hides vp1, btnNoNet and btnNext,
 * then shows vp2 and btnPre. doPre undoes each of these changes. Each method also sets hs's width:
 * 190 on the second panel and 150 on the first.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Login.Proxy;
using SelneFen.Login;

namespace CarpaClient.Login
{
    public class LoginCheckAction : PageAction<LoginCheckForm, LoginCheckServiceProxy>
    {
        #region Public Methods
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doShowVp2(object sender, EventArgs e)
        {
            Form.vp1.IsVisible = false;
            Form.vp2.IsVisible = true;

            Form.btnNoNet.IsVisible = false;
            Form.btnNext.IsVisible = false;
            Form.btnPre.IsVisible = true;
            // The two handlers must stay mirror images, since neither checks the current state and
            // each sets every control it touches.
            Form.hs.Width = 190;
        }

        internal void doPre(object sender, EventArgs e)
        {
            Form.vp1.IsVisible = true;
            Form.vp2.IsVisible = false;

            Form.btnNoNet.IsVisible = true;
            Form.btnNext.IsVisible = true;
            Form.btnPre.IsVisible = false;
            Form.hs.Width = 150;
        }
        #endregion
        #region Public Constructors
        public LoginCheckAction(LoginCheckForm form)
            : base(form) { }
        public LoginCheckAction() { }
        #endregion

        protected override LoginCheckForm CreateForm()
        {
            return GamlReader.LoadForm<LoginCheckForm>("Login/LoginCheck.gaml");
        }
    }
}
