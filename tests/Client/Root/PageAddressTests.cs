using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;
using CarpaClient.vch;
using Xunit;

namespace Tests.Client.Root
{
    /// <summary>
    /// The menus, selectors and bill table (CommonUtils._vchUrl) open pages by address
    /// ("~/Folder/Page.gaml"); PageManager.Open finds the page as the action CarpaClient.Folder.PageAction
    /// (a PageAction) or the form CarpaClient.Folder.Page / PageForm (a Form), the "CarpaClient/" folder
    /// being mapped to the client by PlugCommon: every address the client names must lead to one.
    /// (The client's metadata is read, not its types loaded: its forms hold WPF fields, which Mono cannot load.)
    /// </summary>
    public class PageAddressTests
    {
        // Their screen stands nowhere in the client, under no name (no action, no form, no view): the README names them.
        static readonly string[] NoScreen =
        {
            "~/Base/SearchPriceBaseDataPtype.gaml", "~/QP/Base/CargoSpaceLine.gaml", "~/QP/Base/DTypeSelectorColumn.gaml",
            "~/QP/Base/RATypeSelector.gaml", "~/QP/Base/STypeSelectorColumn.gaml", "~/QP/Base/SuccorChargeItems.gaml",
            "~/QP/Base/SuccorType.gaml", "~/QP/Vch/InsuranceBill.gaml", "~/QP/Vch/MaterialBackStock.gaml",
            "~/QP/Vch/MaterialOutStock.gaml", "~/QP/Vch/QP_FirstRepair_Bill.gaml", "~/QP/Vch/QP_RepairTalkBack_Bill.gaml",
            "~/QP/Vch/QP_Repair_IntPriceBill.gaml", "~/QP/Vch/QP_SuccorBill.gaml", "~/QP/Vch/QP_ThreePacketsBill.gaml",
            "~/QP/Vch/RecycleBill.gaml", "~/QP/Vch/RepairBalanceBill.gaml", "~/QP/Vch/ToolInStockBill.gaml",
            "~/QP/Vch/ToolOutStockBill.gaml", "~/QP/Vch/carWashBill.gaml", "~/Test/SQLiteDemo/SSaleBill.gaml",
            "~/Test/TbInsert.gaml", "~/Vch/test/SampleTestOrder.gaml", "~/Common/GoodsNumberColumnSelector.gaml",
            "~/QP/Base/MultAutoTypeSelector.gaml", "~/Test/Win7/MainPage.xaml",
        };

        [Fact]
        public void EveryAddressLeadsToAnActionOrAForm()
        {
            string location = typeof(VchConfig).Assembly.Location;
            var resolver = new DefaultAssemblyResolver();
            resolver.AddSearchDirectory(Path.GetDirectoryName(location));
            var unresolved = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
            int addresses = 0;
            using (ModuleDefinition client = ModuleDefinition.ReadModule(location, new ReaderParameters { AssemblyResolver = resolver }))
            {
                var types = new Dictionary<string, TypeDefinition>(StringComparer.OrdinalIgnoreCase);
                foreach (TypeDefinition t in client.Types) types[t.FullName] = t;
                foreach (string url in Addresses(client))
                {
                    addresses++;
                    string typeName = TypeName(url);
                    TypeDefinition t;
                    bool found = (types.TryGetValue(typeName + "Action", out t) && Derives(t, "Galbenia.Windows.Controls.PageAction"))
                        || ((types.TryGetValue(typeName, out t) || types.TryGetValue(typeName + "Form", out t)) && Derives(t, "Galbenia.Windows.Controls.Form"));
                    if (!found && !NoScreen.Contains(url, StringComparer.OrdinalIgnoreCase)) unresolved.Add(url);
                }
            }
            Assert.True(addresses > 100, addresses.ToString());
            Assert.Empty(unresolved);
        }

        // Every string literal of the client that is a page address.
        static IEnumerable<string> Addresses(ModuleDefinition client)
        {
            var all = new List<TypeDefinition>();
            foreach (TypeDefinition t in client.Types) { all.Add(t); all.AddRange(Nested(t)); }
            foreach (TypeDefinition t in all)
                foreach (MethodDefinition m in t.Methods)
                {
                    if (!m.HasBody) continue;
                    foreach (Instruction i in m.Body.Instructions)
                    {
                        string s = i.OpCode == OpCodes.Ldstr ? (string)i.Operand : null;
                        if (s == null || !s.StartsWith("~/", StringComparison.Ordinal)) continue;
                        string path = s.Split('?')[0];
                        if (path.EndsWith(".gaml", StringComparison.OrdinalIgnoreCase) || path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase)) yield return path;
                    }
                }
        }

        static IEnumerable<TypeDefinition> Nested(TypeDefinition t)
        {
            foreach (TypeDefinition n in t.NestedTypes)
            {
                yield return n;
                foreach (TypeDefinition m in Nested(n)) yield return m;
            }
        }

        // PageManager.Open's rule: the "CarpaClient/" folder is the client itself, as is an unmapped one.
        static string TypeName(string url)
        {
            string path = url.Substring(2);
            if (path.StartsWith("CarpaClient/", StringComparison.OrdinalIgnoreCase)) path = path.Substring("CarpaClient/".Length);
            return "CarpaClient." + path.Substring(0, path.LastIndexOf('.')).Replace('/', '.');
        }

        static bool Derives(TypeDefinition t, string baseName)
        {
            for (TypeReference b = t.BaseType; b != null; )
            {
                string name = b.IsGenericInstance ? b.GetElementType().FullName : b.FullName;
                int tick = name.IndexOf('`');
                if ((tick < 0 ? name : name.Substring(0, tick)) == baseName) return true;
                TypeDefinition d;
                try { d = b.Resolve(); } catch (AssemblyResolutionException) { return false; }
                b = d == null ? null : d.BaseType;
            }
            return false;
        }
    }
}
