namespace CarpaClient
{
    /// <summary>
    /// The kind (icon and buttons' look) a page asks for a message box to have
    /// (GraspMessageBox.Ask with a caption); the framework's box shows none of them.
    /// </summary>
    public enum MsgBoxTypeEnum
    {
        // no file numbers these codes
        Ask,
        Auto,
        CustomOption,
        FourKeys,
        Info,
        MRB,
        MbQustion,
        MsgBoxLeft,
        MsgBoxTypeAsk,
        OKCancel,
        OkAndCancel,
        OkCancel,
        Question,
        Warn,
        Warning,
        YesNoCancel,
        单据失焦,
    }
}
