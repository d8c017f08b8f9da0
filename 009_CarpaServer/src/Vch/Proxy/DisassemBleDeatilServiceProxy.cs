/*
 * Proxy bound to the disassembly detail service path, with no methods.
 */
namespace CarpaServer.Vch.Proxy
{
    public class DisassemBleDeatilServiceProxy : Carpa.Net.PageServiceProxy
    {
        public DisassemBleDeatilServiceProxy() : base("CarpaServer/CarpaServer.Vch.DisassemBleDeatilService.ajax") {}
    }
}
