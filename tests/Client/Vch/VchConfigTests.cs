using System.Collections.Generic;
using Mono.Cecil;
using CarpaClient.vch;
using Xunit;

namespace Tests.Client.Vch
{
    /// <summary>
    /// The older bill pages build their bill object from the class that VchConfig names for the bill
    /// type (GoodsBillAction.GetBill, MoneyBillAction.GetBill), and VchUtils_OperateBill picks the goods
    /// or money bill page by that class's base: every named class must stand, on one of those bases.
    /// (The client's metadata is read, not its types loaded: the bills hold WPF fields, which Mono cannot load.)
    /// </summary>
    public class VchConfigTests
    {
        [Fact]
        public void EveryBillTypeNamesAGoodsOrMoneyBill()
        {
            var baseOf = new Dictionary<string, string>();
            using (ModuleDefinition client = ModuleDefinition.ReadModule(typeof(VchConfig).Assembly.Location))
            {
                foreach (TypeDefinition t in client.Types)
                    if (t.BaseType != null) baseOf[t.FullName] = t.BaseType.FullName;
            }
            foreach (string vchType in VchConfig.VchClassType.Keys)
            {
                string bill = (string)VchConfig.VchClassType[vchType];
                Assert.True(baseOf.ContainsKey(bill), bill);
                string parent = baseOf[bill], grandParent;
                baseOf.TryGetValue(parent, out grandParent);
                bool goods = parent == "CarpaClient.vch.GoodsBillBase" || grandParent == "CarpaClient.vch.GoodsBillBase";
                bool money = parent == "CarpaClient.vch.MoneyBillBase" || grandParent == "CarpaClient.vch.MoneyBillBase";
                Assert.True(goods || money, bill);
            }
            Assert.Equal("CarpaClient.vch.OrderBillBase", baseOf[(string)VchConfig.VchClassType["8"]]);
        }
    }
}
