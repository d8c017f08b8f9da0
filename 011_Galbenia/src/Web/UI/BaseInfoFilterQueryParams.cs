/*
 * Serializable parameter object carrying a single SelectedAll flag, false unless set.
 */
using System;

namespace Galbenia.Web.UI
{
    [Serializable]
    public class BaseInfoFilterQueryParams
    {
        public bool SelectedAll = false;
    }
}
