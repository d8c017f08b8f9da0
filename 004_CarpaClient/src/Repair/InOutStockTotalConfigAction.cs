/*
 * Collects the checkboxes on the totals configuration form into a comma-separated list of codes
 * plus several flag strings, and saves them as the user's configuration through the service. Only
 * once the save callback fires does it call the form's OK action. Initialize adds nothing to the
 * base page setup, so the only work is the doConfirm handler. That handler builds the strings,
 * shows a waiting indicator, writes showsumkey into PageParams, and then hands everything to
 * SaveUserConfig.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Common;
using CarpaClient.Finance;
using CarpaClient.Vch;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Common;
using CarpaServer.Service.Proxy;
using CarpaClient.Stock;
using CarpaServer.Repair.Proxy;

namespace CarpaClient.Repair
{
    public class InOutStockTotalConfigAction : PageAction<InOutStockTotalConfigForm, InOutStockTotalConfigServiceProxy>
    {
        public InOutStockTotalConfigAction(InOutStockTotalConfigForm form)
            : base(form)
        {
        }

        public InOutStockTotalConfigAction()
        {
        }

        protected override InOutStockTotalConfigForm CreateForm()
        {
            return GamlReader.LoadForm<InOutStockTotalConfigForm>("Repair/InOutStockTotalConfig.gaml");
        }

        #region FormLoading
        public override void Initialize()
        {
            base.Initialize();
        }


        /// <summary>
        /// Each checked box appends a comma and its code, so the list follows checkbox order. For
        /// example, with cg and xs checked the string becomes ",173,174", and the leading comma is
        /// stripped later.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {           
            string checkedTable = "";
            string checkedOption = "0";
            string checkedRelation = "0";
            string checkedNegative = "0";
            
            // IsChecked is a nullable bool, so comparing with true treats an indeterminate (null)
            // box the same as an unchecked one.
            if (this.Form.cg.IsChecked==true)
            {
                checkedTable += ",173";
            }
            if (this.Form.xsth.IsChecked == true)
            {
                checkedTable += ",165";
            }
            if (this.Form.by.IsChecked == true)
            {
                checkedTable += ",16601";
            }
            if (this.Form.bjdbrk.IsChecked == true)
            {
                checkedTable += ",17201";
            }
            if (this.Form.czrk.IsChecked == true)
            {
                checkedTable += ",170";
            }
            if (this.Form.tjrk.IsChecked == true)
            {
                checkedTable += ",9";
            }
            if (this.Form.wxdbrk.IsChecked == true)
            {
                checkedTable += ",17501";
            }            

            if (this.Form.xs.IsChecked == true)
            {
                checkedTable += ",174";
            }
            if (this.Form.cgth.IsChecked == true)
            {
                checkedTable += ",16602";
            }
            if (this.Form.bs.IsChecked == true)
            {
                checkedTable += ",16802";
            }
            if (this.Form.tjdbck.IsChecked == true)
            {
                checkedTable += ",167";
            }
            if (this.Form.bjdbck.IsChecked == true)
            {
                checkedTable += ",17202";
            }
            if (this.Form.czck.IsChecked == true)
            {
                checkedTable += ",169";
            }
            if (this.Form.tjck.IsChecked == true)
            {
                checkedTable += ",14";
            }
            if (this.Form.wxdbck.IsChecked == true)
            {
                checkedTable += ",17502";
            }      
            // The relation flag becomes "1" only when xswbdsp is checked; otherwise it keeps its
            // "0" default. The option flag always stays "0".
            if (this.Form.xswbdsp.IsChecked == true)
            {
                checkedRelation = "1";
            }
            checkedNegative = "1";
            // This drops the leading comma left by the first append. When no box is checked the
            // list stays an empty string and is sent as is.
            if (checkedTable != "")
            {
                checkedTable = checkedTable.Substring(1);
            }

            
            base.Service.ShowWaiting(base.Form, "请稍候...");
          
            //设置用户配置
            base.PageParams["showsumkey"] = checkedNegative;
            // DoOk runs inside the save callback, so the report query starts only after the
            // configuration has been stored. nFlag's value is sent as a string.
            base.Service.SaveUserConfig(checkedTable, checkedOption, checkedRelation, checkedNegative, this.Form.nFlag.Value.ToString(), delegate
            {
                //执行报表查询
                base.Form.DoOk();
            });
        }
        #endregion
       
    }
}
