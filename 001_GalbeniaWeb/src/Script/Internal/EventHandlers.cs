/*
 * Internal callback that takes a session ID and an item ID to remove a session cache entry.
 */
namespace Galbenia.Web.Script.Internal
{
    internal delegate void RemoveSessionCacheHandler(string sessionID, string itemID);
}
