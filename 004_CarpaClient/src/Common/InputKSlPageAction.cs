/*
 * Runs a dialog for choosing a Ktype and an SLtype and keeps the two choices consistent. Entering
 * or picking a Ktype sets the SLtype selector's mode to that ktype id and may clear the SLtype.
 * Entering or picking an SLtype looks up its ktype in the base-info cache and fills the Ktype
 * field from it. Initialize wires the events and installs the starting modes. DoOK later copies
 * both choices into result, filling in defaults for blanks.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Tc;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Common
{
    public class InputKSlPageAction : PageAction<InputKSlPageForm, InputKSlPageServiceProxy>
    {
        public InputKSlPageAction(InputKSlPageForm form)
            : base(form)
        {
        }

        public InputKSlPageAction()
        {
        }

        protected override InputKSlPageForm CreateForm()
        {
            return GamlReader.LoadForm<InputKSlPageForm>("Common/InputKSlPage.gaml");
        }

        /// <summary>
        /// Only DoOK fills this; it holds the ids, full names and labels of both choices.
        /// </summary>
        public IHashObject result = new HashObject();
        /// <summary>
        /// Holds the last ktype id picked through the selector and decides whether the SLtype
        /// choice must be cleared.
        /// </summary>
        private string oldKtypeid = string.Empty;

        public override void Initialize()
        {
            base.Initialize();
            RegisterEvent();
            RegisterMode();
        }

        #region ==Event==

        public void RegisterEvent()
        {
            Form.Ktype.EnterPress += new EventHandler<EnterPressEventArgs>(Ktype_EnterPress);
            Form.SLtype.EnterPress += new EventHandler<EnterPressEventArgs>(SLtype_EnterPress);

            Form.Ktype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(Ktype_SelectorSelected);
            Form.SLtype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(SLtype_SelectorSelected);
            Form.Ktype.LostFocus += new EventHandler(Ktype_LostFocus);
        }

        private void Ktype_EnterPress(object sender, EnterPressEventArgs e)
        {
            GraspXWSelectorEdit selector = sender as GraspXWSelectorEdit;
            string ktypeid = selector.Value.ToString();
            UpdateSLMode(ktypeid);
        }

        private void SLtype_EnterPress(object sender, EnterPressEventArgs e)
        {
            GraspXWSelectorEdit selector = sender as GraspXWSelectorEdit;
            string sltypeid = Convert.ToString(selector.Value);
            if (string.IsNullOrEmpty(sltypeid))
            {
                return;
            }
            // The ktype id stored on the cached sltype record drives the Ktype field and defaults
            // to empty when absent.
            IHashObject sltypeObj = AppUtilsClient.GetbaseInfoCach("sltype", sltypeid);
            string ktypeid = sltypeObj.GetValue<string>("ktypeid", string.Empty);
            IHashObject ktypeObj = AppUtilsClient.GetbaseInfoCach("ktype", ktypeid);
            Form.Ktype.Value = ktypeid;
            Form.Ktype.Text = ktypeObj.GetValue<string>("kfullname", string.Empty);
        }

        private void Ktype_LostFocus(object sender, EventArgs e)
        {
            // Clearing the Ktype text also clears the SLtype and resets its mode to an empty ktype
            // id.
            if (Form.Ktype.Text == "")
            {
                Form.SLtype.Value = "";
                Form.SLtype.Text = "";
                UpdateSLMode("");
            }
        }

        internal void Ktype_SelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            IHashObjectList list = (e.Form.Action as TcBasePageAction).ReturnRowDataList;
            // Only the first returned row is used.
            IHashObject nowKtypeObj = list[0];

            // The SLtype is cleared when the picked ktype differs from the previous one or none
            // was recorded yet. Picking the same ktype again keeps the current SLtype.
            if (oldKtypeid != nowKtypeObj.GetValue<string>("ktypeid", string.Empty) || string.IsNullOrEmpty(oldKtypeid))
            {
                oldKtypeid = nowKtypeObj.GetValue<string>("ktypeid", string.Empty);
                Form.SLtype.Value = "";
                Form.SLtype.Text = "";
            }
            UpdateSLMode(nowKtypeObj.GetValue<string>("ktypeid", string.Empty));
        }

        internal void SLtype_SelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            IHashObjectList list = (e.Form.Action as TcBasePageAction).ReturnRowDataList;
            IHashObject sltypeObj = list[0];

            // Rows without an sltypeid leave the Ktype field unchanged.
            if (!string.IsNullOrEmpty(sltypeObj.GetValue<string>("sltypeid")))
            {
                IHashObject ktypeObj = AppUtilsClient.GetbaseInfoCach("ktype", sltypeObj.GetValue<string>("ktypeid", string.Empty));
                Form.Ktype.Value = ktypeObj.GetValue<string>("ktypeid", string.Empty);
                Form.Ktype.Text = ktypeObj.GetValue<string>("kfullname", string.Empty);
            }
        }

        public void RegisterMode()
        {
            SelectorMode kMode = GraspSelectorManager.FindSelector("ktype", "kalltypemode").Clone();
            Form.Ktype.Mode = kMode;
            SelectorMode slMode = GraspSelectorManager.FindSelector("sltype", "slalltypemode").Clone();
            // This starts with the same empty KtypeId that UpdateSLMode applies when the Ktype is
            // cleared.
            slMode.KtypeId = "";
            Form.SLtype.Mode = slMode;
        }

        public void UpdateSLMode(string ktypeid = "")
        {
            // A new mode is obtained on every call, so each call applies only the ktype id it is
            // given.
            SelectorMode slMode = GraspSelectorManager.FindSelector("sltype", "slalltypemode").Clone();
            slMode.KtypeId = ktypeid;
            Form.SLtype.Mode = slMode;
        }

        internal void DoOK(object sender, EventArgs e)
        {
            // Blank ids become "00000" and blank names become fixed captions. For example, with no
            // Ktype chosen, ktypeid is "00000" and kfullname is "全部仓库".
            result["ktypeid"] = string.IsNullOrEmpty(Form.Ktype.Value.ToString()) ? "00000" : Form.Ktype.Value.ToString();
            result["kfullname"] = string.IsNullOrEmpty(Form.Ktype.Text) ? "全部仓库" : Form.Ktype.Text;
            result["klable"] = "仓    库";
            result["sltypeid"] = string.IsNullOrEmpty(Form.SLtype.Value.ToString()) ? "00000" : Form.SLtype.Value.ToString();
            result["slfullname"] = string.IsNullOrEmpty(Form.SLtype.Text) ? "全部货位" : Form.SLtype.Text;
            result["sllable"] = Form.SLtype.Label;
        }

        #endregion
    }
}
