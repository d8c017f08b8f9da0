/*
 * Page action that loads its form from QP/Vch/SelectorRecycleBill.gaml and exposes doQuery and
 * doConfirm as its query and confirm handlers.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Framework;
using CarpaServer.QP.Vch.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using Galbenia.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;


namespace CarpaClient.QP.Vch
{
    /// <summary>
    /// 退货部门选择
    /// </summary>
    public class SelectorRecycleBillAction : PageAction<SelectorRecycleBillForm,SelectorRecycleBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 查询
        public void doQuery(object sender, EventArgs e)
        {
          
           
          
        }
        #endregion
        #region 确认
          public void doConfirm(object sender, EventArgs e)
          {
              

          }
        #endregion


        /// <summary>
        /// The form-taking constructor passes a ready form to the base PageAction; the
        /// parameterless one uses the base class defaults.
        /// </summary>
        public SelectorRecycleBillAction(SelectorRecycleBillForm form)
            : base(form)
        {
        }

        public SelectorRecycleBillAction()
        {
        }

        protected override SelectorRecycleBillForm CreateForm()
        {
            return GamlReader.LoadForm<SelectorRecycleBillForm>("QP/Vch/SelectorRecycleBill.gaml");
        }
    }
}
