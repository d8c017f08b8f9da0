using Carpa.Collections;
using CarpaClient.Base;

namespace CarpaClient.Common
{
    /// <summary>
    /// Picks several goods units on Base/PtypeUnitsSelect.gaml (App's ptypeunits), as
    /// PtypeUnitSelector picks one: the page returns their unitsid and fullname joined.
    /// </summary>
    public class PtypeUnitsSelector : PtypeUnitSelector
    {
        public override string RequirePageName()
        {
            return "~/Base/PtypeUnitsSelect.gaml";
        }

        public override IHashObject RequireData()
        {
            return ((PtypeUnitsSelectAction)action).ReturnData;
        }
    }
}
