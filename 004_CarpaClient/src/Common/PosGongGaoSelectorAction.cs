/*
 * Keeps a running list of the grid rows the user has checked and exposes it as ReturnRowData. The
 * dialog closes only when that list is not empty. doCheckBox adds a row when its selected value
 * turns true and removes it when it turns false. Initialize and every filter start a new list, so
 * ticks made before a search are dropped. Pressing Enter cancels the default handling and runs the
 * same confirm step.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using SelneFen.Common;


namespace CarpaClient.Common
{
    public class PosGongGaoSelectorAction : PageAction<PosGongGaoSelectorForm, PosGongGaoSelectorServiceProxy>
    {
        private IHashObjectList returnrowdata = new HashObjectList();
        public IHashObjectList ReturnRowData
        {
            get
            {
                return returnrowdata;
            }
        }

        public override void Initialize()
        {
            base.Initialize();

            // Replaces rather than clears the list, so a reference taken earlier from
            // ReturnRowData keeps the old rows.
            this.returnrowdata = new HashObjectList();
        }
        public void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling first stops the default Enter behaviour before confirming.
            e.Cancel = true;
            doConfirm(sender, e);
        }
        internal void doFilter(object sender, System.EventArgs e)
        {
            this.returnrowdata = new Carpa.Collections.HashObjectList();//每次检索的时候清空弹出列表
            string param = Convert.ToString(Form.filter.Value);
            IHashObject parameters = new HashObject();
            
            parameters["filter"] = param;
            Form.grid.Pager.Refresh(parameters);
        }
        /// <summary>
        /// 选择POS终端列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">返回POS终端集合</param>
        public void doConfirm(object sender, System.EventArgs e)
        {
            // An empty list means no row is currently checked, so the message is shown instead of
            // closing.
            Galbenia.Windows.Common.UIUtils.CheckError(this.returnrowdata.Count == 0, "请选择POS终端！");
            Form.DoOk();
        }


        internal void doCheckBox(object sender,ColumnChangeEventArgs e)
        {
            // Reads the row's selected value after the change; the removal is guarded by Contains,
            // so unchecking a row that a filter reset has already dropped changes nothing.
            IHashObject data = (IHashObject)e.RowData;
            if (data.GetValue<bool>("selected"))
            {
                this.returnrowdata.Add(data);

            }
            else
            {
                if (this.returnrowdata.Contains(data))
                {
                    this.returnrowdata.Remove(data);
                }
            }
        }
        #region 构造器
        public PosGongGaoSelectorAction(PosGongGaoSelectorForm form) : base(form) { }
        public PosGongGaoSelectorAction() { }
        protected override PosGongGaoSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PosGongGaoSelectorForm>("Common/PosGongGaoSelector.gaml");
        }
        #endregion
    }
}
