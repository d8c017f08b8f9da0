/*
 * Checks whether the bill number already exists, using the same IsExistVchNumber lookup as the
 * bill number check but with vchtype fixed at 0 and nwork fixed at 6. A duplicate raises a fixed
 * three-button prompt with no option to request a new number.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Bill;


namespace CarpaClient.Bill
{
    public class DraftNoValidate: GoodsValidation,IExecuteInvoker
    {
        public DraftNoValidate(GoodsBill bill)
            : base(bill)
        {
 
        }
        
        public ExecuteInvoker BeginInvoke()
        { 
            IBillClientModel billModel = this.GoodsBill.BillModel;
            // A null or empty bill number returns null and no lookup is made.
            if (string.IsNullOrEmpty(billModel.BillNumber))
                return null;

            IHashObject isExistVch = new HashObject();
            isExistVch["vchcode"] = billModel.VchCode;
            // vchtype is sent as 0 rather than the model's VchType, and no vchcodenew key is
            // added.
            isExistVch["vchtype"] = 0;
            isExistVch["billdate"] = "";
            isExistVch["billnumber"] = billModel.BillNumber;
            isExistVch["number"] = "";
            isExistVch["computer"] = "";
            isExistVch["nwork"] = 6;
            return new ExecuteInvoker(e =>
            {
                bool isExist = this.GoodsBill.BillWebService.IsExistVchNumber(isExistVch);
                if (!isExist)
                {
                    e.Invoke();
                }
                else
                {
                    string msg = "在单据中已经有此单据编号，是否继续？";
                    string[] btns = new string[] { "是(Y)", "否(N)", "取消(C)" };
                    // Only button 0, or an index outside -1 to 2, calls e.Invoke; buttons 1 and 2
                    // and index -1 return without it. Every answer resets IsKeyPressed to false.
                    GraspMessageBox.Ask(msg, btns, true, (action) =>
                    {
                        ((EditControl)this.Action.Form.IsKeyPressed).Value = false;
                        if (action == 0)
                        {
                            e.Invoke();
                        }
                        else if (action == 1)
                        {
                            return;
                        }
                        else if (action == 2 || action == -1)
                        {
                            return;
                        }
                        else
                        {
                            e.Invoke();
                        }
                    });
                }
            });
        }
    }
}
