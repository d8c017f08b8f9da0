/*
 * Confirms a write-off detail choice from a grid whose rows carry an isselect column, taking the
 * rest of its behaviour from WLCancelCheckProceedListActionBase.
 */
using System;
using System.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.CarpaServer;
using Galbenia.Windows.Controls.XiWa;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Finance;
using Carpa.Orm;
using Galbenia.Windows.Controls.Extensions;
namespace CarpaClient.Common
{
    public class WLCancelAfterVerificationSelectorAction : CarpaClient.Finance.WLCancelCheckProceedListActionBase
    {
        public void doConfirm(System.Object sender, System.EventArgs e)
        {
            if (XiWaGrid.Rows.Count == 0)
            {
                Status = "无记录可被确认";
                return;
            }
            else
            {
               
                foreach (DataRow dr in XiWaGrid.Rows)
                {
                    // isselect is unboxed directly, so each row visited must hold a bool there.
                    // The first checked row's hrwlcapplydetail is returned and the form closed;
                    // with no checked row, CloseSelectorForm runs instead.
                    if ((bool)dr["isselect"])
                    { 
                                hrwlcapplydetail selectlist = (hrwlcapplydetail)dr.DataSource;
                                ReturnObject = selectlist;
                                Close();
                               
                   

                        return;
                    }
                }
                CloseSelectorForm();
            }


        }
    }
}
