using System;

namespace CarpaClient.Plug
{
    /// <summary>
    /// Marks a handler of a page action as a part that a plug-in brought in: the page and handler
    /// it belongs to (SysFileName, e.g. "Service/VipSMSTemplateList.gaml,doEdit,optimize,updatetemplatename")
    /// and when it was changed (ModifyDateTime).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class PageActionPartAttribute : Attribute
    {
        public string SysFileName { get; set; }

        public string ModifyDateTime { get; set; }
    }
}
