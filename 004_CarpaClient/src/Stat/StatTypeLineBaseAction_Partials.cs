/*
 * Declares the base class of the sales statistics line report action and keeps the two toggles for
 * the rounding-discount column and for zero-sales rows. Each toggle flips a form value or a button
 * caption, sends a single flag (chkPe or chkxs) through Pager.Refresh, and for the rounding
 * discount re-applies column visibility once the reload finishes. The statClient field set in
 * Initialize is also declared here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaServer.Stat.Proxy;
using CarpaClient.Plug;
using Carpa;

namespace CarpaClient.Stat
{
    /// <summary>
    /// 销售统计线性表操作类基类
    /// </summary>
    public partial class StatTypeLineBaseAction : ReportBasePager<StatTypeLineBaseForm,StatTypeLineBaseServiceProxy>
    {
        Stat statClient;

        #region 显示抹零金额


        /// <summary>
        /// 显示或者隐藏抹零金额列，只在客户、职员统计可用
        /// </summary>
        private void displaypreferencemoney()
        {
             // The preferencemoney column shows only when the type is not K or P and
             // Displaydopreferencemoney is "1". The toggle button is hidden for K, P and BR; this
             // method never shows it again.
             string inputType = PageParams.GetValue<string>("inputType", "B");
             if ((inputType != "K" && inputType != "P") && Form.Displaydopreferencemoney.Value.ToString() == "1")
                 Form.grid.Columns["preferencemoney"].IsVisible = true;
             else
                 Form.grid.Columns["preferencemoney"].IsVisible = false;

             if (inputType == "K" || inputType == "P" || inputType=="BR")
                 Form.btnpreferencemoney.IsVisible = false;
        }

        /// <summary>
        /// Flips Displaydopreferencemoney between 0 and 1. Any nonzero value counts as on and
        /// becomes 0. The button caption names the state just chosen.
        /// </summary>
        internal void dopreferencemoney(object sender, EventArgs e)
        {
            int show = Convert.ToInt32(Form.Displaydopreferencemoney.Value);
            if (show == 0)
            {
                Form.Displaydopreferencemoney.Value = 1;
                Form.btnpreferencemoney.Text = "毛利不含抹零金额";
            }
            else
            {
                Form.Displaydopreferencemoney.Value = 0;
                Form.btnpreferencemoney.Text = "毛利包含抹零金额";
            }
            IHashObject refreshParams = new HashObject();
            // The new state goes to the server as chkPe, and column visibility is re-applied only
            // after the reload completes.
            refreshParams["chkPe"] = Convert.ToInt32(Form.Displaydopreferencemoney.Value);
            Form.grid.Pager.Refresh(refreshParams, delegate()
            {
                displaypreferencemoney();
            });


        }

        /// <summary>
        /// Sets DesignVisible for the preferencemoney column with the same rule as
        /// displaypreferencemoney after data binds. The button is hidden here for K and P only.
        /// </summary>
        internal void doAfterDataBind(object sender, EventArgs e)
        {
            string inputType = PageParams.GetValue<string>("inputType", "B");

            if ((inputType != "K" && inputType != "P") && Form.Displaydopreferencemoney.Value.ToString() == "1")
                Form.grid.Columns["preferencemoney"].DesignVisible = true;
            else
                Form.grid.Columns["preferencemoney"].DesignVisible = false;

            if (inputType == "K" || inputType == "P")
                Form.btnpreferencemoney.IsVisible = false;
        }


        #endregion

        #region 显示销售为0的数据

        /// <summary>
        /// Written only by doShowZero, from the button caption at the time of the click.
        /// </summary>
        private bool showZero = false;    
        
        /// <summary>
        /// 显示销售为零
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowZero(object sender, EventArgs e)
        {
            // The state lives in the button caption. If it reads 显示销售为零, showZero becomes true and
            // the caption switches to 不显示销售为零; any other caption sets showZero to false and
            // restores the first text. The flag is then sent as chkxs 1 or 0.
            showZero = (Form.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero").Text.ToString().Equals("显示销售为零") ? true : false);
            Form.GetControl<Galbenia.Windows.Controls.Button>("btnShowZero").Text = !showZero ? "显示销售为零" : "不显示销售为零";
            IHashObject refreshParams = new HashObject();
            refreshParams["chkxs"] = showZero ? 1 : 0;
            Form.grid.Pager.Refresh(refreshParams);
        }
        #endregion
    }

}
