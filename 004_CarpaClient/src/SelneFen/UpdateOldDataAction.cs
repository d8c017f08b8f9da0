/*
 * Initialize sets the upgrade page's title from the cmode page param. The update button is routed
 * to UpdateData.
 */
namespace SelneFen
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Gaml;
    using SelneFen;
    using SelneFen;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows;
    using CarpaClientScheme.Input;
    using SelneFen.Common;
    using CarpaServer.Common.Proxy;
    using SelneFen.Common;
    using CarpaServer.Proxy;

    /// <summary>
    /// 帐套升级Action
    /// </summary>
    public partial class UpdateOldDataAction
    {

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.InitPage();
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        public void InitPage()
        {
            var cmode = this.PageParams.GetValue<string>("cmode");
            string title = string.Empty;
            // PJ and 7X each choose their own title; any other or missing cmode leaves the title
            // as an empty string.
            switch (cmode)
            {
                case "PJ":
                    title = "普及版系统升级";
                    break;
                case "7X":
                    title = "7.X系统升级";
                    break;
                default:
                    break;
            }
            // The window title and the on-form FormTitle text are set to the same string, so both
            // are empty together.
            this.Form.Title = title;
            this.Form.FormTitle.Text = title;
        }


        internal void DoUpdateClick(object sender, EventArgs e)
        {
            // The click handler only forwards to the public UpdateData, which other code can also
            // call directly.
            this.UpdateData();
        }

        public void UpdateData()
        {
        }


    }
}
