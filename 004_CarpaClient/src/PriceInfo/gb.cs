/*
 * Holds two price-information dialogs. The product filter dialog resolves one product id from
 * either the product selector or the mptypeid field and stores it in hptypeid before accepting.
 * The batch modify dialog scans six numbered rows of r, l and y controls and joins the active rows
 * into four parallel comma lists. It sends those lists with a copy of the page parameters to
 * SavePriceInfo, and the numeric result is mapped to a message.
 */
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.PriceInfo
{
    
    public class PmPriceInfoFilterPTypeAction : Galbenia.Windows.Controls.PageAction<PmPriceInfoFilterPTypeForm, CarpaServer.PriceInfo.Proxy.PmPriceInfoFilterPTypeServiceProxy>
    {
		   #region
		   public override void Initialize()
			{
				 base.Initialize();
   	     }
			#endregion
			
			#region 按钮动作
			/// <summary>
        /// 商品选择确认
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
        	string result = "";
            // A selected product wins. Without one, mptypeid is used unless it holds 00000, in
            // which case result stays empty.
            if (((Galbenia.Windows.Controls.EditControl)(base.Form.ptypeFullName)).Value == null)
            {
            	if(((Galbenia.Windows.Controls.EditControl)(base.Form.mptypeid)).Value.ToString()!="00000")
            		result = ((Galbenia.Windows.Controls.EditControl)(base.Form.mptypeid)).Value.ToString();
            }
            else
            {
            	result = ((Galbenia.Windows.Controls.EditControl)(base.Form.ptypeFullName)).Value.ToString();
            }
            ((Galbenia.Windows.Controls.EditControl)(base.Form.hptypeid)).Value = result;
            base.Form.DoOk();
        }
			#endregion
			
			#region 生成函数
			public PmPriceInfoFilterPTypeAction(PmPriceInfoFilterPTypeForm form) : base(form) { }
			public PmPriceInfoFilterPTypeAction() {}
			#endregion
			#region
			protected override PmPriceInfoFilterPTypeForm CreateForm()
			{
		    	return Galbenia.Windows.Gaml.GamlReader.LoadForm<PmPriceInfoFilterPTypeForm>("PriceInfo/PmPriceInfoFilterPType.gaml");
			}
			
			#endregion  
    }
}
namespace CarpaClient.PriceInfo
{
	   
    // 批量调改商品价格
    public class PmPriceInfoBatchModifyAction : Galbenia.Windows.Controls.PageAction<PmPriceInfoBatchModifyForm, CarpaServer.PriceInfo.Proxy.PmPriceInfoBatchModifyServiceProxy>
    {
    	   #region
   	     public override void Initialize()
			{
			    base.Initialize();
			     		     
   	     }
   		   #endregion
   		   
   		  
			
			#region 按钮动作
			/// <summary>
        /// 物价信息修改
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
	        string c1 = "";
	        string c2 = "";
	        string c3 = "";
	        string c4 = "";
            // Rows are numbered 1 to 6, and a row counts only when its r control exists and its
            // value is non-zero. Only r is null-checked, so l and y must exist for every such row.
            for (int i = 1; i <= 6; i++)
            {
                if ((base.Form.GetControl<DropDownEdit>("r" + i) != null) && (Convert.ToDecimal(base.Form.GetControl<DropDownEdit>("r" + i).Value) != 0))
                {
                    // An l value of 4 together with a zero y raises the division-by-zero error.
                    if ((Convert.ToDecimal(base.Form.GetControl<DropDownEdit>("l" + i).Value) == 4) && (Convert.ToDecimal(base.Form.GetControl<NumberEdit>("y" + i).Value) == 0))
                    {
                        Galbenia.Windows.Common.UIUtils.CheckError(true, "不能被零除！");
                    }

                    // Example: if rows 2 and 5 are active, c1 becomes ",2,5", and c2 to c4 collect
                    // the values of the same rows in the same order.
                    c1 += "," + i;
                    c2 += "," + base.Form.GetControl<DropDownEdit>("r" + i).Value;
                    c3 += "," + base.Form.GetControl<DropDownEdit>("l" + i).Value;
                    c4 += "," + base.Form.GetControl<NumberEdit>("y" + i).Value;
                }
            }
            if (!string.IsNullOrEmpty(c1))
            {
                // Each list starts with a comma, so the first character is dropped, turning ",2,5"
                // into "2,5".
                c1 = c1.Substring(1);
                c2 = c2.Substring(1);
                c3 = c3.Substring(1);
                c4 = c4.Substring(1);

                Carpa.Collections.IHashObject p = base.Form.PageParams.Clone();
             
                p["c1"] = c1;
                p["c2"] = c2;
                p["c3"] = c3;
                p["c4"] = c4;

                // codes and names are parallel lists: the result code at each position is shown
                // with the name at the same position.
                string codes = "0,1,2,3";
                string names = "修改物价信息成功,非法操作,修改物价信息失败,该操作会使商品单价为负数，请重新设定";
                ((Carpa.Net.WebServiceProxy)base.Service).ShowWaiting(Form, "请稍候...");
                base.Service.SavePriceInfo(p, delegate(int r)
                {
                    new ShowAlertMessage(r, codes, names).doShowMessageDelegateOkCancel(0, base.Form, true, false);
                });                
            }
            else
            {
            	// When no row is active, nothing is sent and the dialog just closes.
            	base.Form.Close();
            }
        }
        public void doChangeValue(object sender, EventArgs e)
        {
        }
			#endregion
			
			#region 生成函数
			public PmPriceInfoBatchModifyAction(PmPriceInfoBatchModifyForm form) : base(form) { }
			public PmPriceInfoBatchModifyAction() {}
			#endregion
			#region
			protected override PmPriceInfoBatchModifyForm CreateForm()
			{
		    	return Galbenia.Windows.Gaml.GamlReader.LoadForm<PmPriceInfoBatchModifyForm>("PriceInfo/PmPriceInfoBatchModify.gaml");
			}
			
			#endregion  
    }
}
