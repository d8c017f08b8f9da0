/*
 * Proxy bound to the YsYfCxDetailInputService path, declaring no calls of its own.
 */
namespace CarpaServer.Account.Proxy
{
    public class YsYfCxDetailInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public YsYfCxDetailInputServiceProxy() : base("CarpaServer/CarpaServer.Account.YsYfCxDetailInputService.ajax")
        {
        }
    }
}
