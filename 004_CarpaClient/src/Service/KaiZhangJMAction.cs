/*
 * Runs a franchise branch's opening of the books and its reversal from a form. Both handlers read
 * "branchid" from the form's saved data and call the service proxy with a callback. The callback
 * turns the integer result code into a Chinese message box that closes the form when dismissed.
 * Opening takes two steps: CanStart checks the opening stock, and Start is called only inside its
 * callback when that check returns 0. Codes that have no case show nothing and leave the form
 * open.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Service
{
    public class KaiZhangJMAction : PageAction<KaiZhangJMForm, KaiZhangJMServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

       /// <summary>
       /// Start is nested in the CanStart callback, so a failed check never reaches Start.
       /// </summary>
       internal void doStart(object sender, System.EventArgs e)
       {
           string branchid = this.Form.SaveData().GetValue<string>("branchid");// 加盟机构
           this.Service.AutoDisableOwningForm = true;
           this.Service.CanStart(branchid, delegate(IHashObject obj)
           {
               int re = 0;
               // If the reply has no "re" key, the value defaults to 0, so the code goes on to
               // call Start.
               re = obj.GetValue<int>("re", 0);
               if (re == 0)
               {
                   this.Service.Start(branchid, delegate(int re1)
                   {

                       // Only 0 to -4 are handled here. Any other code, for example -5, shows no
                       // message and leaves the form open.
                       switch (re1)
                       {
                           case 0:
                               MessageBox.Show("当前加盟商系统期初建账处理完毕，可以开始过账了！", () => { Form.Close(); });
                               break;

                           case -1:
                               MessageBox.Show("操作数据库失败，请稍后重试！", () => { Form.Close(); });
                               break;

                           case -2:
                               MessageBox.Show("系统已经开账，可以作账了，不能再开账！", () => { Form.Close(); });
                               break;
                           case -3:
                               MessageBox.Show("先进先出法，期初库存中存在有库存但是库存金额为零的商品，不能开账！", () => { Form.Close(); });
                               break;
                           case -4:
                               // Code -4 means the books were opened but the available-stock
                               // figure failed. The message tells the user to save the draft
                               // configuration again to recompute it.
                               MessageBox.Show("系统开账成功，但虚拟库存计算错误，请在库存管理==》可用库存查询处重新配置“草稿配置”并保存，这将会重算可用库存！", () => { Form.Close(); });
                               break;
                       }


                   });
               }
               else
               {
                   // For codes -1 to -4 the reply also carries "kfullname" and "pfullname", the
                   // warehouse and product at fault. They are joined into the message, e.g.
                   // warehouse 【A】 with product 【B】.
                   switch (re)
                   {

                       case -1:
                           MessageBox.Show("不允许负库存，仓库【" + obj.GetValue<string>("kfullname") + "】中的商品【" + obj.GetValue<string>("pfullname") + "】期初有负库存或库存金额为负，不能开账！", () => { Form.Close(); });
                           break;

                       case -2:
                           MessageBox.Show("先进先出法，仓库【" + obj.GetValue<string>("kfullname") + "】中的商品【" + obj.GetValue<string>("pfullname") + "】期初有负库存或库存金额为负，不能开账！", () => { Form.Close(); });
                           break;

                       case -3:
                           MessageBox.Show("不允许负库存，仓库【" + obj.GetValue<string>("kfullname") + "】中的商品【" + obj.GetValue<string>("pfullname") + "】期初尺码明细有负库存或库存金额为负，不能开账！", () => { Form.Close(); });
                           break;
                       case -4:
                           MessageBox.Show("先进先出法，仓库【" + obj.GetValue<string>("kfullname") + "】中的商品【" + obj.GetValue<string>("pfullname") + "】期初尺码明细有负库存或库存金额为负，不能开账！", () => { Form.Close(); });
                           break;
                       case -5:
                           MessageBox.Show("系统已经开账，可以作账了，不能再开账！", () => { Form.Close(); });
                           break;
                       case -6:
                           MessageBox.Show("总部还没有开账，加盟机构不能再开账！", () => { Form.Close(); });
                           break;
                   }
               }

           });
       }


       /// <summary>
       /// Reverts the branch to its pre-opening state with one call and no prior check, unlike
       /// doStart. Codes -2 and -4 have no case, so they show no message and leave the form open.
       /// </summary>
       internal void doEndStart(object sender, System.EventArgs e)
       {
           string branchid = this.Form.SaveData().GetValue<string>("branchid");// 加盟机构
           this.Service.AutoDisableOwningForm = true;
           this.Service.EndStart(branchid, delegate(int re)
           {
               switch (re)
               {
                   case 0:
                       MessageBox.Show("当前系统回复到期初状态，可以继续修改期初！", () => { Form.Close(); });
                       break;

                   case -1:
                       MessageBox.Show("操作数据库失败，请稍后重试！", () => { Form.Close(); });
                       break;

                   case -3:
                       MessageBox.Show("已经有过账单据，不能回到期初！", () => { Form.Close(); });
                       break;
                   // Code -5 means the books were never opened, so there is nothing to revert.
                   case -5:
                       MessageBox.Show("系统还未开账！", () => { Form.Close(); });
                       break;

                   case -6:
                       MessageBox.Show("有使用过VIP支付的POS小票存在，不能反开账！", () => { Form.Close(); });
                       break;
               }
           });
       }


        #region ICREATE
        public KaiZhangJMAction(KaiZhangJMForm form)
            : base(form)
        {
        }

        public KaiZhangJMAction()
            : base()
        {
        }

        protected override KaiZhangJMForm CreateForm()
        {
            // The form layout is read from the GAML definition at this path rather than built in
            // code.
            return GamlReader.LoadForm<KaiZhangJMForm>("Service/KaiZhangJM.gaml");
        }
        #endregion
    }
}
