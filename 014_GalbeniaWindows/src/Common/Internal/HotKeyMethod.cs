namespace Galbenia.Windows.Common.Internal
{
    /// <summary>
    /// A method run when its registered key is pressed.
    /// </summary>
    public delegate void HotKeyMethod();
}
