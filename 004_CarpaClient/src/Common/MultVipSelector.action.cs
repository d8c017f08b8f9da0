/*
 * Collects checked VIP cards into two parallel strings, card ids joined by commas and card codes
 * joined by semicolons, and updates them on every checkbox change in the grid. Confirming, by
 * button or by Enter, requires at least one card and writes both strings into the form's typeid
 * and fullname fields before closing with OK.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using System.Collections;
using System.Collections.Generic;

namespace CarpaClient.Common
{
    public class MultVipSelectorAction : PageAction<MultVipSelectorForm, CarpaServer.Common.Proxy.MultVipSelectorServiceProxy>
    {
        /// <summary>
        /// Entries in the two strings are kept in the same order, so index i of one matches index i
        /// of the other.
        /// </summary>
        private string strStockList = "";
        private string strStockListName = "";

        public override void Initialize()
        {
            base.Initialize();
            this.strStockList = "";
            this.strStockListName = "";
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            UIUtils.CheckError(this.strStockList == "" ,"请选择会员卡！");
            this.Form.typeid.Value = this.strStockList;
            this.Form.fullname.Value = this.strStockListName;
            
            Form.DoOk();
        }

        internal void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            int i = 0;
            string strKeys = "";
            string strNames = "";
            IHashObject pgConfig = (IHashObject)e.RowData;
            if (pgConfig.GetValue<bool>("selected"))	//增加
            {
                strKeys = this.strStockList;
                strNames = this.strStockListName;
                if (string.IsNullOrEmpty(strKeys))
                {
                   strKeys += pgConfig.GetValue<string>("vipcardid", "");
                   strNames+=pgConfig.GetValue<string>("vipcardcode", "");
                }
                else
                {
                    strKeys = strKeys + "," + pgConfig.GetValue<string>("vipcardid", "");
                    strNames = strNames + ";" + pgConfig.GetValue<string>("vipcardcode", "");
                }
                this.strStockList = strKeys;
                this.strStockListName = strNames;
            }
            else //删除
            {
                // Unchecking rebuilds both strings without the row's id, dropping every entry
                // equal to it. Example: ids "3,7,9" and codes "A;B;C" become "3,9" and "A;C" when
                // id 7 is unchecked.
                string[] strs = this.strStockList.Split(',');
                string[] strs1 = this.strStockListName.Split(';'); 
                for (i = 0; i < strs.Length; i++)
                {
                    if (((IDictionary<string, object>)pgConfig)["vipcardid"].ToString() == strs[i])
                        continue;
                    else if (string.IsNullOrEmpty(strKeys))
                    {
                        strKeys += strs[i];
                        strNames += strs1[i];
                    }
                    else
                    {
                        strKeys = strKeys + "," + strs[i];
                        strNames = strNames + ";" + strs1[i];
                    }
                }
                this.strStockList = strKeys;
                this.strStockListName = strNames;
            }
        }

        internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The default Enter handling is cancelled and confirm runs instead, including its
            // empty-selection check.
            e.Cancel = true;
            this.doConfirm(sender, e);//增加回车=确认方法
        }  

        public MultVipSelectorAction(MultVipSelectorForm form) : base(form) { }

        public MultVipSelectorAction() { }

        protected override MultVipSelectorForm CreateForm()
        {
            MultVipSelectorForm form = GamlReader.LoadForm<MultVipSelectorForm>("Common/MultVipSelector.gaml");
            return form;
        }
    }
}
