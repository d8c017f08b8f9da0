using System;
using System.Collections.Generic;
using CarpaClient.Bill;
using Xunit;

namespace Tests.Client.Bill
{
    /// <summary>
    /// A bill's save runs its checks as a chain (GoodsBill.Validator, each check's BeginInvoke):
    /// each step goes on with Invoke, possibly later from a server's or the user's answer; the
    /// save runs after the last step; a step that fails stops the chain with its message, and
    /// neither a later step nor the save runs.
    /// </summary>
    public class ExecutorTests
    {
        [Fact]
        public void TheSaveRunsAfterEveryCheckHasPassedInOrder()
        {
            var ran = new List<string>();
            Executor waiting = null;
            var steps = new List<ExecuteInvoker>
            {
                e => { ran.Add("date"); e.Invoke(); },
                e => { ran.Add("limit"); waiting = e; },   // answers later, as a server call does
                e => { ran.Add("rows"); e.Invoke(); },
            };
            var executor = new Executor(steps, () => ran.Add("save"), m => ran.Add("failed: " + m));

            executor.Invoke();
            Assert.Equal(new[] { "date", "limit" }, ran);

            waiting.Invoke();
            Assert.Equal(new[] { "date", "limit", "rows", "save" }, ran);
        }

        [Fact]
        public void AFailedCheckStopsTheChainAndTheSave()
        {
            var ran = new List<string>();
            var steps = new List<ExecuteInvoker>
            {
                e => { ran.Add("date"); e.Invoke(); },
                e => { e.NetworkFaildInvoke("第2行录入错误！"); e.Invoke(); },
                e => ran.Add("rows"),
            };
            var executor = new Executor(steps, () => ran.Add("save"), m => ran.Add("failed: " + m));

            executor.Invoke();

            Assert.Equal(new[] { "date", "failed: 第2行录入错误！" }, ran);
        }
    }
}
