using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 虚拟库存提示: opened by SaveRunner when a bill would overdraw the virtual stock, with the
    /// bill and its virtualstocktable; the page lists the server's query of those goods, and its
    /// OK button lets the save go on (SaveRunner reruns it with bVirtualStockCheck).
    /// </summary>
    public class VirtualStockPromptAction : PageAction<VirtualStockPromptForm, VirtualStockPromptServiceProxy>
    {
        public VirtualStockPromptAction(VirtualStockPromptForm form) : base(form) { }

        public VirtualStockPromptAction() { }

        protected override VirtualStockPromptForm CreateForm()
        {
            return GamlReader.LoadForm<VirtualStockPromptForm>("Vch/VirtualStockPrompt.gaml");
        }
    }
}
