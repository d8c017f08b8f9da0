using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;

namespace CarpaClient.Bill
{
    /// <summary>
    /// Runs a goods bill's checks (GoodsBill.Validator) as its save does, for a page that saves
    /// something of its own once the bill is found valid (ExpenseBillPage's settlement).
    /// </summary>
    public static class BillManager
    {
        /// <summary>
        /// Runs the checks of the page's bill one after another through an Executor and answers
        /// once: with no Message when every check passed, or with the Message of the check that
        /// stopped the chain (Result false).
        /// </summary>
        public static void GoodsBillValidate(IBillBasePage<GoodsBasePageAction> billBasePage, EventHandler<ValidateEventArgs> completed)
        {
            GoodsBill bill = billBasePage.GoodsBill;
            List<ExecuteInvoker> steps = new List<ExecuteInvoker>();
            foreach (GoodsValidation validation in bill.Validator)
            {
                IExecuteInvoker invoker = validation as IExecuteInvoker;
                ExecuteInvoker step = invoker == null ? null : invoker.BeginInvoke();
                if (step != null)
                {
                    steps.Add(step);
                }
            }
            ValidateEventArgs answer = new ValidateEventArgs(bill);
            Executor executor = new Executor(steps,
                () => completed(billBasePage, answer),
                message =>
                {
                    answer.Result = false;
                    answer.Message = message;
                    completed(billBasePage, answer);
                });
            executor.Invoke();
        }
    }
}
