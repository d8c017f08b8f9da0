namespace CarpaClient.WeiXinPublic
{
    /// <summary>
    /// The mode the WeChat card list opens WxCardSettingAction in (PageParams "mode"): the add
    /// button passes 0, a new card that goes to review; the modify button passes 1, an existing card.
    /// </summary>
    public enum CardStatus
    {
        待审核 = 0
    }
}
