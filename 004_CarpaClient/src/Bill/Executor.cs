using System;
using System.Collections.Generic;

namespace CarpaClient.Bill
{
    /// <summary>
    /// One step of a bill's save: it does its check (now or in a server call's answer) and then
    /// calls <see cref="Executor.Invoke"/> to go on, or <see cref="Executor.NetworkFaildInvoke"/>
    /// to stop the save with a message.
    /// </summary>
    public delegate void ExecuteInvoker(Executor e);

    /// <summary>
    /// A check of a bill's save (the validations of GoodsBill.Validator): BeginInvoke builds its
    /// step, or returns null when it has nothing to check for this bill.
    /// </summary>
    public interface IExecuteInvoker
    {
        ExecuteInvoker BeginInvoke();
    }

    /// <summary>
    /// Runs the steps of a save one after another. Each step is handed this executor and goes on
    /// by calling Invoke, so a step that asks the server or the user goes on from its answer;
    /// after the last step the save itself runs. A step that calls NetworkFaildInvoke ends the
    /// chain: no later step and no save runs.
    /// </summary>
    public class Executor
    {
        private readonly IList<ExecuteInvoker> _invokers;
        private readonly Action _completed;
        private readonly Action<string> _failed;
        private int _index = -1;
        private bool _stopped;

        public Executor(IList<ExecuteInvoker> invokers, Action completed, Action<string> failed)
        {
            _invokers = invokers;
            _completed = completed;
            _failed = failed;
        }

        /// <summary>Runs the next step, or the save when every step has passed.</summary>
        public void Invoke()
        {
            if (_stopped)
            {
                return;
            }
            _index++;
            if (_index < _invokers.Count)
            {
                _invokers[_index](this);
            }
            else if (_index == _invokers.Count && _completed != null)
            {
                _completed();
            }
        }

        /// <summary>Stops the chain and reports why.</summary>
        public void NetworkFaildInvoke(string message)
        {
            if (_stopped)
            {
                return;
            }
            _stopped = true;
            if (_failed != null)
            {
                _failed(message);
            }
        }
    }
}
