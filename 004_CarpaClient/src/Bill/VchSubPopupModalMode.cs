namespace CarpaClient
{
    /// <summary>
    /// The letters of a bill's piece/batch popup (its "mode" and "view" page parameters), as
    /// TradeversionManager.GetPgCMode and GetPgView give them: modes I, S, F; views V (stopped,
    /// look only), A (executing), E (edit) and W, which the page sets for an editable popup.
    /// Compared and passed by name.
    /// </summary>
    public enum VchSubPopupModalMode
    {
        I,
        S,
        F,
        V,
        A,
        E,
        W,
    }
}
