namespace CarpaClient
{
    /// <summary>
    /// Stand-in for the security key (安全钥匙) reader, a device control that the browser page hosts and
    /// that exists nowhere here: it reports that no key is plugged in (no key number, level -1), which its
    /// callers (the rights page's key binding, the login check) answer with their own "insert the key" text.
    /// </summary>
    public static class BDYSOcx
    {
        public static YSData GetYSMessage()
        {
            return new YSData { KeyNo = string.Empty, Level = -1 };
        }
    }

    /// <summary>
    /// What the security key reports: its number and its level (-1: no key; 0: an ordinary key, which a
    /// high-level operator may not use).
    /// </summary>
    public class YSData
    {
        public string KeyNo { get; set; }
        public int Level { get; set; }
    }
}
