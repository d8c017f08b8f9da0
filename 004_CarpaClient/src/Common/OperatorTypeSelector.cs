/*
 * Concrete operator selector that keeps the base class's page and selection handling and supplies
 * no extra data, returning null from RequireData.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Gaml;

    /// <summary>
    /// <OperatorTypeSelector> 员工列表
    /// </summary>
    public class OperatorTypeSelector : OperatorSelector
    {
        /// <summary>
        /// <OperatorTypeSelector>
        /// </summary>
        public override IHashObject RequireData()
        {
            return null;
        }
    }
}
