/*
 * Confirms the allocation choice. The "allocationtype" page parameter decides whether the form
 * closes at once or asks first. A value of -1 or 0 closes at once through ckj. A value of 1 with
 * the first option selected shows an overwrite warning instead, and the form closes from its
 * confirm callback.
 */
using System;
using CarpaClient;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaServer.Report;
using CarpaServer.Report.Proxy;
using CarpaClient.Other;
using Carpa.Collections;

namespace CarpaClient.Report
{
   public class ResultAllocationChoseAction:PageAction<ResultAllocationChoseForm,ResultAllocationChoseServiceProxy>
    {
       public override void Initialize()
       {
 	       base.Initialize();
       }

       internal void DoConfirm(object sender, EventArgs e)
       {
           int iAllocationType = 0;    //商品按配比的分配类型 ，0，按单按商品控制，1按单按数量控制
           // If "allocationtype" is missing it defaults to 0. That value takes the else branch and
           // closes with no prompt.
           iAllocationType = this.PageParams.GetValue<int>("allocationtype", 0);
           if (iAllocationType == -1)
           {//单品按配比分配类型，控制从后台来
               ckj();
           }
           else
           {//单品按配比分配类型，控制从前台来
               // This is the only case that prompts. DoOk is not called directly here; it runs
               // only from the callback passed to ConfirmOk.
               if (iAllocationType == 1 && base.Form.ResultAllocationType.SelectedIndex == 0)
               {
                   string msg = "本单已按商品分配过，继续按单分配，原分配信息将被覆盖，\r\n是否继续？";
                   Galbenia.Windows.Common.MessageBoxShowClosedHandler action = () => { base.Form.DoOk(); };
                   GraspMessageBox.ConfirmOk(msg, action);
               }
               else
                   ckj();
           }
       }

       public ResultAllocationChoseAction(ResultAllocationChoseForm form)
           : base(form)
		{
		}

		public ResultAllocationChoseAction()
		{
		}
       
	
		 protected override ResultAllocationChoseForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<ResultAllocationChoseForm>("Report/ResultAllocationChose.gaml");
		}

        private void ckj()
        {
            base.Form.DoOk();
        }
    } 
}
