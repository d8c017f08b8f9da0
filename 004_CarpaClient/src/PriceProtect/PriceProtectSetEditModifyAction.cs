/*
 * Drives a price-protection edit form. Initialize shows the branch fields only when
 * SysData.IfSType is set. The lookup handlers open a modal PriceProtectSetPriceAction with the
 * chosen product, partner, branch and lx values, and copy its returned value into the old price.
 * doConfirm checks both prices, turns the three date fields into strings and sends the form data
 * to SavePpDataModify, whose integer reply selects the outcome.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaServer.PriceProtect.Proxy;
using Galbenia.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.PriceProtect
{
	/// <summary>
	/// 价格保护单新增(设置)
	/// </summary>
	public class PriceProtectSetEditModifyAction : PageAction<PriceProtectSetEditModifyForm, PriceProtectSetEditModifyServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
            // The branch name field and its panel follow the same flag, so without branch support
            // neither is shown.
            this.Form.stypeFullName.IsVisible = SysData.IfSType;
            this.Form.StypePanel.IsVisible = SysData.IfSType;
		}
        public void doConfirm(object sender, EventArgs e)
        {
            // Null is tested first because Convert.ToDecimal turns null into 0; the second test
            // then rejects zero and negatives, such as 0 or -5.
            if (this.Form.oldprice.Value == null)
            {
                UIUtils.CheckError(true, "原价格无效！");
            }
            else
            {
                if (Convert.ToDecimal(this.Form.oldprice.Value) <= 0)
                {
                    UIUtils.CheckError(true, "原价格必须大于0！");
                }
            }


            // The new price follows the same two-step rule as the old price.
            if (this.Form.newprice.Value == null)
            {
                UIUtils.CheckError(true, "新价格无效！");
            }
            else
            {
                if (Convert.ToDecimal(this.Form.newprice.Value) <= 0)
                {
                    UIUtils.CheckError(true, "新价格必须大于0！");
                }
            }

            //--------  === 数据准备  ========================================
            Carpa.Collections.IHashObject item = this.Form.SaveData();
            // SaveData returns the form's values, and the three date entries are replaced by their
            // string form before the remote call.
            item["startdate"] = DateUtils.DateToStr(item["startdate"]);
            item["enddate"] =  DateUtils.DateToStr(item["enddate"]);
            item["jzdate"] = DateUtils.DateToStr(item["jzdate"]);
            // ---------   === 远程调用  ======================================
            this.Service.ShowWaiting(Form, "请稍候...");
            // The callback gets an integer status code; only 0 is handled as success.
            this.Service.SavePpDataModify(item, r =>
            {

                if (r == 0)
                {
                    // When lx is "149", the form stays open and switches to the second tab. Labels
                    // t1 to t6 are filled with a notice built from the partner, branch, product,
                    // new price, date range, deadline date and company.
                    if(this.Form.lx.Value.ToString()=="149")
                    {
                        this.Form.pControl.SelectedTabIndex=1;
                    
                        this.Form.t1.Content = "尊敬的"+this.Form.btypeFullName.Text+":";
                    
                        // An empty branch name is shown as the all-branches text.
                        String branch = string.IsNullOrEmpty(this.Form.stypeFullName.Text) ? "全部分支机构" : this.Form.stypeFullName.Text;
                    
                        // The branch appears in the sentence only when branch support is on.
                        if(SysData.IfSType)
                            this.Form.t2.Content = "    本公司("+branch+")对"+this.Form.ptypeFullName.Text+"进行了批发调价，新的批发价格为"+this.Form.newprice.Text+"元。";
                        else
                            this.Form.t2.Content = "    本公司对" + this.Form.ptypeFullName.Text + "进行了批发调价，新的批发价格为" + this.Form.newprice.Text + "元。";
                    
                        this.Form.t3.Content = "请将从"+DateUtils.DateToStr( this.Form.startdate.Text)+"到"+DateUtils.DateToStr( this.Form.enddate.Text)+"之间从我公司购进但至今仍未售出的";
                    
                        this.Form.t4.Content = this.Form.ptypeFullName.Text+"在"+DateUtils.DateToStr( this.Form.jzdate.Text) +"前报过来，以领取价格补贴。";
                    
                        this.Form.t5.Content = this.Form.company.Value.ToString();
                    
                        // t6 gets today's date in the current culture's short date format.
                        this.Form.t6.Content = (Convert.ToDateTime(DateTime.Now).ToShortDateString());
                        
                    }
                     else
                    {
                    String msg = "保存数据成功！";
                    // Form.DoOk runs inside the message box callback, so the form closes once the
                    // message is acknowledged.
                    MessageBox.Show(msg, () =>
                    {
                        Form.DoOk();
                    });
                    }
                }
                else if (r == -2)
                {
                    // A reply of -2 is reported with the message about needing rights over all
                    // branches; every other non-zero reply gets the general save-failed message.
                    UIUtils.CheckError(true, "拥有所有分支机构权限才能设置所有分支机构！");
                }
                else
                {
                    UIUtils.CheckError(true, "保存数据失败！");
                }
            });
        }

	// ---------------------公用方法------------------------
    public void doConfirmX(object sender, EventArgs e)
    {
        // Closes the form through DoOk without calling the save service.
        Form.DoOk();
    }
    
   public void doShowPrice1(object sender, EventArgs e)
    {
        // Without both a product and a partner, plus a branch when branch support is on, there is
        // nothing to look up, so the handler returns.
        if (this.Form.ptypeFullName.Text == "" || this.Form.btypeFullName.Text == "") return;

        if (SysData.IfSType && this.Form.stypeFullName.Text == "") return;      

        // The page parameters are cloned, so the lookup ids go into a copy rather than this page's
        // own parameters.
        Carpa.Collections.IHashObject pageParams = this.Form.PageParams.Clone();
        pageParams["ptypeid"] = this.Form.ptypeFullName.Value;
        pageParams["btypeid"] = this.Form.btypeFullName.Value;
        pageParams["stypeid"] = this.Form.stypeFullName.Value;
        pageParams["lx"] = this.Form.lx.Value;

        PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(PriceProtectSetPriceAction));

        pageParams.CopyTo(action.PageParams);
        action.ExecuteModal();

        action.Form.Ok += (sender1, e1) =>
        {
            // The lookup's "value" entry is converted to decimal and becomes the old price.
            this.Form.oldprice.Value = Convert.ToDecimal(action.Form.SaveData()["value"]);
        };  


    }


       
    public void doShowPrice(object sender, EnterPressEventArgs e)
    {

        // Enter opens the lookup only while the old price is empty; once it has a value, Enter
        // moves focus to the new price instead.
        if (this.Form.oldprice.Value == null)
        {
            if (this.Form.ptypeFullName.Text == "" || this.Form.btypeFullName.Text == "") return;

            if (SysData.IfSType && this.Form.stypeFullName.Text == "") return;   

            Carpa.Collections.IHashObject pageParams = this.Form.PageParams.Clone();
            pageParams["ptypeid"] = this.Form.ptypeFullName.Value;
            pageParams["btypeid"] = this.Form.btypeFullName.Value;
            pageParams["stypeid"] = this.Form.stypeFullName.Value;
            pageParams["lx"] = this.Form.lx.Value;

            PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(PriceProtectSetPriceAction));

            pageParams.CopyTo(action.PageParams);
            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {
                this.Form.oldprice.Value = Convert.ToDecimal(action.Form.SaveData()["value"]);
                // Focus returns to the old price after it is filled, so the next Enter goes on to
                // the new price.
                this.Form.oldprice.Focus();
            };            
      
        }
        else
        {
            this.Form.newprice.Focus();
        }


    }




    public void doInitStype(object sender, EventArgs e)
    {
        // The branch id comes from the page parameters, while the shown text comes from the form's
        // Sfullname value.
        this.Form.stypeFullName.Value = this.PageParams.GetValue<String>("stypeid");
        this.Form.stypeFullName.Text = this.Form.Sfullname.Value.ToString();
    }





	
	#region PageActionBase 成员

    public PriceProtectSetEditModifyAction(PriceProtectSetEditModifyForm form) : base(form) { }

    public PriceProtectSetEditModifyAction() : base() { }

    protected override PriceProtectSetEditModifyForm CreateForm()
    {
        // The form layout is loaded from the gaml resource at this path.
        return Galbenia.Windows.Gaml.GamlReader.LoadForm<PriceProtectSetEditModifyForm>("PriceProtect/PriceProtectSetEditModify.gaml");
    }
	

	#endregion
    }
}
