/*
 * Handles the OK and Cancel buttons of a form that picks a deal type. It records the outcome in
 * the public resultObj, so whoever opened the form can read "doOK" and "dealtype" afterwards.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;


namespace CarpaClient.Other.VipCard
{	
	public class VipDealIntegralZeroEditAction : PageAction<VipDealIntegralZeroEditForm, 
          CarpaServer.Other.VipCard.Proxy.VipDealIntegralZeroEditServiceProxy>
	{
		public IHashObject resultObj = new HashObject();
		
        /// <summary>		
        /// 构造
        /// </summary>		
        public VipDealIntegralZeroEditAction(VipDealIntegralZeroEditForm form) : base(form) 
		{
		}
		
        /// <summary>		
        /// 构造
        /// </summary>		
        public VipDealIntegralZeroEditAction() : base() 
		{
		}
       
        /// <summary>
        /// 创建表单
        /// </summary>
        /// <returns></returns>
        protected override VipDealIntegralZeroEditForm CreateForm()
        {
            return GamlReader.LoadForm<VipDealIntegralZeroEditForm>("Other/VipCard/VipDealIntegralZeroEdit.gaml");
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
	
		internal void DoOK (object sender, EventArgs e)
		{
            // An empty DealType selection is stored as the string "0", so after OK the caller
            // always finds a dealtype key.
            if(Form.DealType.Value == null)
                resultObj["dealtype"] = "0";
            else
			    resultObj["dealtype"] = Form.DealType.Value;
			resultObj["doOK"] = true;
		}
		
		internal void DoCancle (object sender, EventArgs e)
		{
			// Cancel only sets doOK to false, so any dealtype stored by an earlier OK stays in
			// resultObj.
			resultObj["doOK"] = false;
		}
	}
}
