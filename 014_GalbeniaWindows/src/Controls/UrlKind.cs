namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// What a control's Url or Image is relative to.
    /// </summary>
    public enum UrlKind
    {
        None,
        Relative,
        BaseRelative,
        Absolute,
        AbsoluteUrl,
        Static,
        StaticResources,
        File,
        Service,
        WebForm,
        FormNested,
    }
}
