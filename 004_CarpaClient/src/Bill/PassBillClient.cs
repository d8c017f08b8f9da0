using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using GoodsBillServiceProxy = CarpaServer.vch.Proxy.GoodsBillServiceProxy;

namespace CarpaClient.Bill
{
    /// <summary>
    /// Saves a goods bill, the twin of PassRetailClient for the goods bill pages: it builds the bill
    /// from the page (the page kinds' Rebuild* hooks), runs the bill's checks (GoodsBill.Validator)
    /// one after another, saves it, posted (BillPass) or as a draft (BillDraft), and turns the
    /// page to what follows the save (print, next bill, new bill).
    /// </summary>
    public class PassBillClient
    {
        // The save goes through GoodsBillService.SaveBill, the service its caller's name (GoodsBill) names ("savetag" "1": posted).
        private readonly GoodsBillServiceProxy billService = new GoodsBillServiceProxy();
        private readonly GoodsBill goodsBill;

        public PassBillClient(GoodsBill bill)
        {
            goodsBill = bill;
        }

        /// <summary>The save kept for after the print that the save started ("vchtype", "data": the bill sent, "newdata": the server's answer).</summary>
        public IHashObject printAfterData { get; set; }

        private IBillBasePage<GoodsBasePageAction> Page
        {
            get { return goodsBill.BillBase; }
        }

        private GoodsBasePageForm Form
        {
            get { return goodsBill.Form; }
        }

        public void BillPass()
        {
            SaveBill(true);
        }

        public void BillDraft()
        {
            SaveBill(false);
        }

        /// <summary>Runs the bill's checks, in the order Validator lists them, then saves.</summary>
        private void SaveBill(bool pass)
        {
            goodsBill.Action.GoodsBillState.BillSaveState = pass ? BillSaveState.Save : BillSaveState.Draft;
            List<ExecuteInvoker> steps = new List<ExecuteInvoker>();
            foreach (GoodsValidation validation in goodsBill.Validator)
            {
                IExecuteInvoker invoker = validation as IExecuteInvoker;
                ExecuteInvoker step = invoker == null ? null : invoker.BeginInvoke();
                if (step != null)
                {
                    steps.Add(step);
                }
            }
            new Executor(steps, delegate { Save(pass); }, delegate(string message)
            {
                Form.IsKeyPressed.Value = false;
                if (!string.IsNullOrEmpty(message))
                {
                    GraspMessageBox.Show(message);
                }
            }).Invoke();
        }

        /// <summary>The bill as the page sends it: its header, its rows and its account rows, each rebuilt by the page kind.</summary>
        private IHashObject BuildBill(bool pass)
        {
            IHashObject olddata = goodsBill.FormData ?? goodsBill.Data ?? new HashObject();
            IHashObject billData = new HashObject();
            billData["olddata"] = olddata;
            billData["accountdetails"] = olddata.GetValue<IList>("accountdetails");
            billData = Page.RebuildBillIndex(billData);
            IList details = new ArrayList();
            foreach (IHashObject row in Form.Grid.SaveData())
            {
                IHashObject detail = new HashObject();
                detail["olddata"] = row;
                details.Add(Page.RebuildBillDetails(detail));
            }
            IList accounts = new ArrayList();
            foreach (IHashObject account in Page.BillAccounts(billData) ?? new ArrayList())
            {
                accounts.Add(Page.RebuildBillAccounts(account));
            }
            billData["details"] = details;
            billData["accountdetails"] = accounts;
            billData["olddata"] = null;
            billData["savetag"] = pass ? "1" : "0";
            billData["pageparams"] = Form.PageParams;
            if (!pass)
            {
                Page.SaveDraftVchTypeDeal(billData);
            }
            return billData;
        }

        private void Save(bool pass)
        {
            IHashObject billData = BuildBill(pass);
            VchType vchType = (VchType)billData.GetValue<int>("vchtype", 0);
            // A failed save is reported as the twin PassRetailClient reports a failed post: an empty message is ignored.
            billService.FailedCallback = delegate(System.Exception e)
            {
                Form.IsKeyPressed.Value = false;
                Galbenia.Windows.Common.UIUtils.CheckError(!Galbenia.Windows.Common.CustomString.Empty(e.Message), e.Message);
            };
            billService.SaveBill(billData, delegate(IHashObject result)
            {
                Form.IsKeyPressed.Value = false;
                if (result == null || !Page.SaveAfterBillCheck(result, vchType))
                {
                    return;
                }
                // A save asked for by the print (IsPrintPost 1) prints first; the print's end refreshes the form from printAfterData.
                if (System.Convert.ToString(Form.IsPrintPost.Value) == "1")
                {
                    IHashObject saved = new HashObject();
                    saved["vchtype"] = (int)vchType;
                    saved["data"] = billData;
                    saved["newdata"] = result;
                    printAfterData = saved;
                    if (!result.ContainsKey("vchtype"))
                    {
                        result["vchtype"] = (int)vchType;
                    }
                    Form.IsPrintPost.Tag = result;
                    Form.IsPrintPost.Value = 2;
                    Form.XWPrint.DoClick();
                    return;
                }
                SaveAndRefreshForm(vchType, billData, result);
            });
        }

        /// <summary>
        /// Turns the page to what follows a save: the page kind clears what it keeps, then the page
        /// loads the bill the user moved to (a save asked for by the previous/next bill), or starts
        /// anew.
        /// </summary>
        public void SaveAndRefreshForm(VchType vchType, IHashObject data, IHashObject newdata)
        {
            printAfterData = null;
            Page.PassAfterToNewRefresh(data);
            if (goodsBill.isNextSaveBill)
            {
                goodsBill.isNextSaveBill = false;
                Page.NextAndForwardLoadBill(goodsBill.lastOrNext, goodsBill.Action.GoodsBillState.BillOpenState,
                    data.GetValue<int>("vchcode", 0), newdata.GetValue<int>("vchcode", 0), vchType);
                return;
            }
            Form.Refresh();
        }
    }
}
