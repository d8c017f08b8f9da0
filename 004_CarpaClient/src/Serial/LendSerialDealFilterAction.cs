/*
 * Drives a serial-number filter page. On start the serial input is limited to the application's
 * serial filter characters. doSelState opens SerialDealSelStateAction as a modal picker and writes
 * its result back into the hidden state code, the state text and the tag.
 */
#region AssemblyInfo
using System;
using System.Windows;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.ComponentModel;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Serial.Proxy;

#endregion
namespace CarpaClient.Serial
{
    /// <summary>

    /// 序列号串货  

    /// </summary>
    public class LendSerialDealFilterAction : PageAction<LendSerialDealFilterForm, LendSerialDealFilterServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // Only characters from AppUtils.GetSerialFilterChars are accepted in the serial input.
            this.Form.serial.FilterChars = AppUtils.GetSerialFilterChars();
        }
        /// <summary>
        /// 序列号状态
        /// </summary>
        public void doSelState(object sender, EventArgs e)
        {
            
            // The current state text and hidden state code go to the picker under "state" and
            // "hstate". On Ok, the picker's state, hint and tag values replace hstate, state and
            // tag.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SerialDealSelStateAction));
            action.PageParams["state"] = this.Form.state.Text;
            action.PageParams["hstate"] = this.Form.hstate.Value.ToString();
            action.ExecuteModal();
            action.Form.Ok += (object sender1, CancelEventArgs e1) =>
            {
                IHashObject postedData = action.Form.SaveData();
                this.Form.hstate.Value = postedData["state"].ToString();
                this.Form.state.Text = postedData["hint"].ToString();
                this.Form.tag.Value = postedData["tag"].ToString();
            };
        }

        #region Construtor
        /// <summary>
        /// 传入要执行的表单
        /// </summary>
        /// <param name="form"></param>
        public LendSerialDealFilterAction(LendSerialDealFilterForm form) : base(form) { }

        public LendSerialDealFilterAction() : base() { }
        #endregion

        protected override LendSerialDealFilterForm CreateForm()
        {
            return GamlReader.LoadForm<LendSerialDealFilterForm>("Serial/LendSerialDealFilter.gaml");
        }
    }
}
