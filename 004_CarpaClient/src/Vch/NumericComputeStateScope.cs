/*
 * Sets a grid calculation runner's State for the length of a using block. The constructor applies
 * the given state, and Dispose sets it back to None rather than to any earlier value. A null
 * runner is ignored in both places.
 */
using System;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 数据计算状态
    /// </summary>
    public class NumericComputeStateScope : IDisposable
    {
        private GridCalcRunnerNew _computeHandler;

        public NumericComputeStateScope(GridCalcRunnerNew computeHandler, NumericComputeState initState = NumericComputeState.None)
        {
            if (computeHandler != null)
            {
                computeHandler.State = initState;
            }
            this._computeHandler = computeHandler;
        }

        #region IDisposable Members

        public void Dispose()
        {
            if(_computeHandler != null)
            {
                _computeHandler.State = NumericComputeState.None;
            }
        }

        #endregion
    }
}
