using System;
using System.Runtime.InteropServices;

namespace ImportAX
{
    /// <summary>
    /// 浏览器询问 ActiveX 控件能否安全地被脚本调用和初始化时用的 COM 接口(IID_IObjectSafety)
    /// </summary>
    [ComImport, Guid("CB5BDC81-93C1-11CF-8F20-00805F2CD064"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IObjectSafety
    {
        [PreserveSig]
        int GetInterfaceSafetyOptions(ref Guid riid, ref Int32 pdwSupportedOptions, ref Int32 pdwEnabledOptions);

        [PreserveSig]
        int SetInterfaceSafetyOptions(ref Guid riid, Int32 dwOptionSetMask, Int32 dwEnabledOptions);
    }
}
