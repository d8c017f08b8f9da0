namespace CarpaClient.Other
{
    /// <summary>
    /// What a member card page is opened to do (its PageParams "ControlMode"/"cMode"): add a card
    /// or card type, edit, query or update one.
    /// </summary>
    public enum CardStatus
    {
        // no file numbers these codes
        Add,
        Edit,
        Modify,
        New,
        Query,
        Update,
        U,
    }
}
