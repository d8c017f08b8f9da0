namespace CarpaServer.Vip
{
    /// <summary>
    /// The status codes of a VIP card, as the card import maps the displayed status text to them
    /// (ImportHelper.InitCardStatus).
    /// </summary>
    public static class FzCharType
    {
        public enum CardStatus
        {
            Disabled = 0,   //停用
            Using = 1,      //使用
            Dapository = 2, //挂失
            Cancelled = 3,  //作废
        }
    }
}
