/*
 * Defines the callback type used to send a reply with its header.
 */
namespace IOTClient.Biz
{
    public delegate void DGSend(string sendMsg, string header);
}
