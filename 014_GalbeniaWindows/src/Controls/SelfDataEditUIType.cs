namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// How the self-defined data edit page opens: to edit a row, to add one, or to add one under
    /// the selected class (SeleftAdd).
    /// </summary>
    public enum SelfDataEditUIType
    {
        Edit,
        AddNew,
        SeleftAdd,
    }
}
