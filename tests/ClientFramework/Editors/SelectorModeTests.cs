using System.Collections.Generic;
using GraspControls.Tc;
using Xunit;

namespace Tests.ClientFramework.Editors
{
    /// <summary>
    /// The selector modes that the bill screens copy from the shared registered ones and change.
    /// (XWSelectorManager's selectors hold their WPF edits, which Mono cannot load: untested here.)
    /// </summary>
    public class SelectorModeTests
    {
        [Fact]
        public void ChangingACopiedModeLeavesTheSharedModeAsItWas()
        {
            SelectorMode shared = new SelectorMode { ModeName = "ptype", KtypeId = "00001" };
            shared.Units.Add(SelectorUnit.TrackStockType);
            shared.Param["flag"] = 1;

            SelectorMode copy = shared.Clone();
            copy.Units.Remove(SelectorUnit.TrackStockType);
            copy.Units.Add(SelectorUnit.WELATIONSIDE);
            copy.Param["flag"] = 2;

            Assert.Equal(new List<SelectorUnit> { SelectorUnit.TrackStockType }, shared.Units);
            Assert.Equal(1, shared.Param["flag"]);
            Assert.Equal("00001", copy.KtypeId);
            Assert.Equal(new List<SelectorUnit> { SelectorUnit.WELATIONSIDE }, copy.Units);
        }
    }
}
