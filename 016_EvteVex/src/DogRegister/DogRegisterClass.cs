/*
 * Enforces a hardware-dongle licence and keeps a per-server ShopRegister table of client machines.
 * The static constructor starts a repeating timer, builds the module-to-prefix table and runs
 * Dog_Check once. Dog_Check and each timer tick refresh the shared static product info,
 * registration data and error info by calling the native SecOp and ReadRegisterData2Ex exports in
 * the DLL that matches the process bitness. The public getters and Dog_Func_Filter then read that
 * shared state, with the filter using a cached list of licensed two-digit function prefixes. The
 * dog methods return early with a permissive result when the server MAC is in the built-in skip
 * list, and the shop-register methods cap audited clients at the dog's user count.
 */
using Galbenia.Web.Script;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Timers;

namespace EvteVex.DogRegister
{
    public static class DogRegisterClass
    {
        /// <summary>
        /// Base name of the native security library; the DllImport attributes append "x86.dll" or
        /// "x64.dll", and IsX86 picks between the two at run time.
        /// </summary>
        private const string _DogDllFile = "gsecurity";
        /// <summary>
        /// Base name of the registration-data library, suffixed the same way as the security
        /// library.
        /// </summary>
        private const string _DogRegDllFile = "dogrw";

        /// <summary>
        /// Length in days of the unregistered grace period, counted from FirstUseDate in Dog_Check
        /// and Dog_GetRegisterMessage.
        /// </summary>
        private const int _RegesterDay = 30;
        /// <summary>
        /// Two-minute check interval in milliseconds, used while the dog reports an error;
        /// Dog_Timer_OnFire moves to 2400000 ms after a good check and back to this value after a
        /// failed one.
        /// </summary>
        private const double _TimerInterval = 120000;
        /// <summary>
        /// 成功，检查通过
        /// </summary>
        private const int Result_OK = 0;
        /// <summary>
        /// 参数错误
        /// </summary>
        private const int Error_ParamsError = -1;
        /// <summary>
        /// SQL错误
        /// </summary>
        private const int Error_SQLError = -1;
        /// <summary>
        /// 商店未设置参数错误
        /// </summary>
        private const int Error_NoExistsShopSysCon = -2;
        /// <summary>
        /// 已存在设备注册信息
        /// </summary>
        private const int Error_ExistsShopRegister = -3;
        /// <summary>
        /// 未存在设备注册信息
        /// </summary>
        private const int Error_NoExistsShopRegister = -4;
        /// <summary>
        /// Product info from the last successful login; its Handle feeds later SecOp and
        /// ReadRegisterData calls, and each successful Dog_GetModuleUserCount overwrites it, so it
        /// describes whichever module was queried last.
        /// </summary>
        private static _ProductInfoR3 _pProductInfo;
        /// <summary>
        /// Registration data read by Dog_Check; RegFlag 1 marks a bound registration, and any other
        /// value means the grace-period rules apply.
        /// </summary>
        private static _RegisterData _pRegisterData;
        /// <summary>
        /// Shared last error; a nonzero errorCode makes Dog_IsError true, which drives the timer
        /// interval, Dog_GetHandle, the module cache and every getter. Dog_GetModuleUserCount
        /// resets it before each login, and Dog_Check and ReadRegisterData overwrite it on failure.
        /// </summary>
        private static _ErrorInfo _pErrorInfo;
        /// <summary>
        /// Stays -1 until the first check; afterwards it holds the licensed user count from the
        /// last check, or -1 if that login failed.
        /// </summary>
        private static int _DogUserCount = -1;

        /// <summary>
        /// 模块加密对象
        /// </summary>
        private static IHashObject _objModuleFunc;
        /// <summary>
        /// 模块加密数组
        /// </summary>
        private static string[] _arrDogFunc;

        /// <summary>
        /// 不校验机器ID
        /// </summary>
        private static List<string> _lstNoCheckMacId = new List<string>();
        /// <summary>
        /// 定时器
        /// </summary>
        private static Timer _Timer = null;


        /// <summary>
        /// 加密解密分隔符
        /// </summary>
        private static string _EncryptSeparator = "*;-";

        /// <summary>
        /// The null check makes this idempotent, so only one timer ever exists. AutoReset keeps it
        /// firing, and Elapsed runs on a thread-pool thread outside any request.
        /// </summary>
        private static void Dog_Timer_Begin()
        {
            if (_Timer == null)
            {
                _Timer = new Timer(_TimerInterval);
                _Timer.Elapsed += new ElapsedEventHandler(Dog_Timer_OnFire);
                _Timer.AutoReset = true;
                _Timer.Enabled = true;
            }
        }
        /// <summary>
        /// Each tick re-runs the full check and then adapts the interval: a failing dog is retried
        /// every two minutes, and a healthy one every forty.
        /// </summary>
        private static void Dog_Timer_OnFire(object source, ElapsedEventArgs e)
        {
            Dog_Check();
            if (Dog_IsError())
            {
                // The interval is reset only when it differs, so repeated failures do not restart
                // the countdown on every tick.
                if (_Timer.Interval != _TimerInterval)
                {
                    _Timer.Stop();
                    _Timer.Interval = _TimerInterval;
                    _Timer.Start();
                }
            }
            else
            {
                if (_Timer.Interval == _TimerInterval)
                {
                    _Timer.Stop();
                    // After a successful check, the timer switches to 40 minutes; a later failure
                    // brings it back to _TimerInterval.
                    _Timer.Interval = 2400000;
                    _Timer.Start();
                }
            }
        }

        /// <summary>
        /// The constructor runs once before first use. The timer starts first, but its first tick
        /// comes two minutes later. The module table must exist before any module lookup, and the
        /// skip list must be filled before Dog_Check, because Dog_IsNotUsedDog reads it.
        /// </summary>
        static DogRegisterClass()
        {
            Dog_Timer_Begin();
            Dog_Func_Init();

            // macid
            _lstNoCheckMacId.Add("78-2B-CB-72-6E-4A");
            // Dog_IsNotUsedDog compares AppUtils.ServerMacID with these entries using an exact,
            // case-sensitive IndexOf. A server matches only if ServerMacID returns the same
            // dash-separated, upper-case form.
            _lstNoCheckMacId.Add("C8-60-00-56-DF-BD");
            _lstNoCheckMacId.Add("F0-DE-F1-7F-9B-A2");
            _lstNoCheckMacId.Add("78-2B-CB-6F-E5-CC");
            _lstNoCheckMacId.Add("C8-60-00-9A-F4-9F");
            _lstNoCheckMacId.Add("BC-AE-C5-E1-F6-1E");
            _lstNoCheckMacId.Add("1C-6F-65-D1-45-75");
            _lstNoCheckMacId.Add("20-CF-30-8B-24-A5");
            _lstNoCheckMacId.Add("00-24-8C-DD-4B-00");
            _lstNoCheckMacId.Add("00-23-54-02-6C-FA");

            _lstNoCheckMacId.Add("BC-AE-C5-C1-45-BF");
            _lstNoCheckMacId.Add("BC-AE-C5-BD-AB-48");
            _lstNoCheckMacId.Add("54-04-A6-93-70-0A");
            _lstNoCheckMacId.Add("54-04-A6-84-CF-0D");
            _lstNoCheckMacId.Add("F4-6D-04-44-4B-4B");
            _lstNoCheckMacId.Add("BC-AE-C5-E1-F6-31");
            _lstNoCheckMacId.Add("BC-AE-C5-E1-F6-5B");
            _lstNoCheckMacId.Add("F4-6D-04-44-48-30");
            _lstNoCheckMacId.Add("00-22-15-F2-23-B4");
            _lstNoCheckMacId.Add("F4-6D-04-D0-C1-B4");

            _lstNoCheckMacId.Add("F4-6D-04-33-F6-2F");
            _lstNoCheckMacId.Add("54-04-A6-63-1E-E4");
            _lstNoCheckMacId.Add("00-22-15-F2-23-C2");
            _lstNoCheckMacId.Add("C8-60-00-77-B6-DB");
            _lstNoCheckMacId.Add("00-1B-FC-2B-D1-3C");
            _lstNoCheckMacId.Add("C8-60-00-77-B6-E6");
            _lstNoCheckMacId.Add("F4-6D-04-75-60-8F");
            _lstNoCheckMacId.Add("20-CF-30-F5-3E-DB");
            _lstNoCheckMacId.Add("C8-60-00-54-DB-11");

            // A missing or malformed DR.* setting throws inside Dog_GetAppProductSeting, and that
            // exception escapes the static constructor. Dog failures are only recorded in
            // _pErrorInfo.
            Dog_Check();
        }

        #region 检查加密狗

        /// <summary>
        /// 加密狗 - 检查
        /// </summary>
        public static void Dog_Check()
        {
            // 不校验加密狗
            if (Dog_IsNotUsedDog())
                return;

            // Holds the result of each step in turn; any negative value ends the check early.
            int dResult = -1;

            // 检查加密狗权限及取得绑定用户数
            dResult = Dog_CheckAndGetUserCount();
            // A failed login ends the check here, so _pRegisterData keeps the value from the
            // previous check.
            if (dResult < 0) return;

            // 获取加密狗注册信息
            _pRegisterData = new _RegisterData();
            // A negative result, including -1 after an exception inside ReadRegisterData, ends the
            // check with _pRegisterData left as the fresh empty instance.
            dResult = ReadRegisterData(_pProductInfo.Handle, ref _pRegisterData);
            if (dResult < 0) return;

            // 检查加密狗注册信息
            if (_pRegisterData.RegFlag == 1) // 绑定注册
            {
                // 不需要判断
                // 绑定注册的没有保存注册日期
            }
            else
            {
                // 判断免注册期限
                if (string.IsNullOrEmpty(_pRegisterData.FirstUseDate))
                {
                    // An unregistered dog without a first-use date is reported as error -103, and
                    // Dog_IsError then blocks the getters.
                    _pErrorInfo = new _ErrorInfo() { errorCode = -103, errorMessage = "加密狗取得初次使用日期为空，请与软件提供商联系。" };
                }
                else
                {
                    DateTime dt;
                    try
                    {
                        // Convert.ToDateTime parses with the current culture; any string it cannot
                        // parse falls into the catch and becomes error -103.
                        dt = Convert.ToDateTime(_pRegisterData.FirstUseDate);
                    }
                    catch
                    {
                        _pErrorInfo = new _ErrorInfo() { errorCode = -103, errorMessage = "加密狗取得初次使用日期错误，请与软件提供商联系。" };
                        return;
                    }
                    // A system date earlier than the first-use date is rejected as -103, so
                    // rolling the clock back does not extend the grace period.
                    if (DateTime.Today < dt)
                    {
                        _pErrorInfo = new _ErrorInfo() { errorCode = -103, errorMessage = "当前系统日期小于加密狗初次使用日期，不能使用当前系统。" };
                    }
                    else if (dt.AddDays(_RegesterDay) < DateTime.Today)
                    {
                        // With a first use 31 days ago, dt+30 is yesterday, which is earlier than
                        // today, so error -102 is set. With exactly 30 days, the dates are equal
                        // and the dog is still allowed.
                        _pErrorInfo = new _ErrorInfo() { errorCode = -102, errorMessage = "加密狗已超过免注册使用期限，请立即注册。" };
                    }
                    else
                    {
                        // 正常
                    }
                }
            }

        }

        /// <summary>
        /// 加密狗 - 获取模块用户数
        /// </summary>
        /// <param name="ModuleCode">模块代号</param>
        /// <returns></returns>
        private static int Dog_GetModuleUserCount(string ModuleCode)
        {
            // 不校验加密狗
            if (Dog_IsNotUsedDog())
                return 99999;

            // Settings are re-read from the config on every call, and the module code selects
            // which licence SecOp checks.
            _ProductInfoR3 pProductInfo = Dog_GetAppProductSeting();
            pProductInfo.ModuleCode = ModuleCode;
            // Clearing the shared error here is what lets a later successful check remove an
            // earlier failure.
            _pErrorInfo = new _ErrorInfo();

            // Opcode 19 (DevLoginSec2) logs in; through InvokeSecOp the native call writes Handle,
            // DogNO and UserCount back into pProductInfo and the error into _pErrorInfo.
            int dResult = InvokeSecOp(19, ref pProductInfo, ref _pErrorInfo, 0);
            // Either a nonzero return or a nonzero error code counts as failure; _pProductInfo
            // then keeps its previous value.
            if (dResult != 0 || _pErrorInfo.errorCode != 0)
                return -1;

            // 如果要重置密码，变更加密狗编号，视为是另外一个加密狗，重置波段信息，让应用服务器重新来加载
            if (!string.IsNullOrEmpty(_pProductInfo.DogNO)
                && _pProductInfo.DogNO != pProductInfo.DogNO)
                _arrDogFunc = new string[] { };

            // The stored product info is replaced only after a fully successful login.
            _pProductInfo = pProductInfo;
            return _pProductInfo.UserCount;
        }

        /// <summary>
        /// 加密狗 - 检查加密狗权限及取得绑定用户数
        /// </summary>
        private static int Dog_CheckAndGetUserCount()
        {
            // Shop logins check the DRPSD licence and all others check DRPXT; AppUtils.UserInfo
            // must be readable whenever a check runs, timer ticks included.
            string ModuleCode = AppUtils.UserInfo.IsLoginShop == true ? "DRPSD" : "DRPXT";
            int dResult = Dog_GetModuleUserCount(ModuleCode);
            // The count is cached for Dog_GetUserCount, including -1 on failure.
            _DogUserCount = dResult;
            return dResult;
        }

        /// <summary>
        /// 加密狗 - 不使用加密狗
        /// </summary>
        /// <returns></returns>
        private static bool Dog_IsNotUsedDog()
        {
            // 不校验加密狗
            if (_lstNoCheckMacId.IndexOf(AppUtils.ServerMacID) >= 0)
                return true;

            // Any server not in the skip list goes through the full dog checks.
            return false;
        }

        #endregion 检查加密狗

        #region 加密狗指令

        /// <summary>
        /// 加密狗 - 加密解密操作码
        /// </summary>
        private enum DogSecOpEnum : int
        {
            DevReadSec = 2,              //读1个字节
            DevWriteSec = 3,              //写1个字节
            /// <summary>
            /// The calls in this class pass raw integers: 4 and 5 match DevEncryptSec and
            /// DevDecryptSec here.
            /// </summary>
            DevEncryptSec = 4,              //加密数据
            DevDecryptSec = 5,              //解密数据
            DevLogoutSec = 6,              //用户退出
            DevReadTableValue = 7, //调用内部函数DevReadTableValueSec得到表值
            DevUpdateSec = 8,              //升级加密狗
            DevGetCacheSec = 9,   // 读取缓冲值
            DogIndexSec = 10, // 买序号
            WriteDogUserInfoSec = 11, //保存用户外部信息到加密狗
            ReadDogUserInfoSec = 12, //从加密狗读回外部信息
            GetDogReadBufferSec = 13, //读取一块40字节的数据
            SetHost = 14, //设置服务机器
            GetCertInfoSec = 15,              // 读取安全证书信息
            SuperUpgradeCheckSec = 16, // 设置安全证书分发的超级注册码
            UpgradeCheckSec = 17, // 设置安全证书分发的授权注册码

            /// <summary>
            /// Dog_GetModuleUserCount passes 19 for this login, and Dog_GetCertInfo passes 15
            /// (GetCertInfoSec).
            /// </summary>
            DevLoginSec2 = 19, // 加密狗登录
            DevGetBufferSize = 20, // 获取加密数据缓冲区的Size
        }
        /// <summary>
        /// 加密狗 - 加密解密错误id
        /// </summary>
        private enum ErrorCodeEnum : int
        {
            ///操作成功返回码
            ES_SUCCESS = 0,
            ///未知故障返回码
            ES_FAILED = -1,
            ///操作网络数据异常返回码
            ES_NETDATAERR = -2,
            ///鉴权服务器校验的卡号与外部输入的卡号不匹配
            ES_UnMatchInputCardNo = -3,
            ///服务调用异常
            ES_InvokeServiceFail = -4,
            ///文件保存失败
            ES_SaveFileFailed = -5,
            ///文件加载失败
            ES_LoadFileFailed = -6,
            ///登录加密狗失败
            ES_LoginDogFailed = -7,
            ///鉴权服务器工作未被授权
            ES_AUTHONNOTPASS = -8,
            ///发现无效的加密数据
            ES_INVALIDDOGDATA = -8,
            ///登录加密狗对我合法的验证失败
            ES_VALIDATEDOGFAILED = -9,
            ///指令要求加密狗已经登录
            ES_DOGNOTLOGIN = -10,
            ///从鉴权服务器获取证书失败
            ES_GETV2CFAILED = -11,
            ///加密狗状态异常(鉴权服 务器位置免注册状态，过期状态，未授权 特性状态)
            ES_DOGSTATEERROR = -12,
            ///加密狗已经注册申请
            ES_HAVEREGISTERAPPLY = -13,
            ///加密狗已经完成注册
            ES_HAVEREGISTERED = -14,
            ///加密狗注册信息输入不全
            ES_INPUTInfoMissing = -15,
            ///加密狗注册调用注册服务失败
            ES_CallRegServiceFailed = -16,
            ///加密狗不存在
            ES_DOGNOTEXISTS = -17,
            /// 该加密狗正注册中
            ES_DOGREGISTING = -18,
            /// 该加密狗没有注册申请
            ES_NOREGISTERAPPLY = -19,
            /// 更新加密狗信息失败
            ES_UPDATEDEVFAILED = -20,
            /// 不存在应用服务器的升级包
            ES_NOTEXISTUPGRADE = -21,
            /// 该软件的升级包正审核中
            ES_AUDITINGUPGRADE = -22,
        }

        /// <summary>
        /// 运行时动态链接库
        /// </summary>
        [DllImport(_DogDllFile + "x86.dll", EntryPoint = "SecOp", CharSet = CharSet.Ansi, SetLastError = true, ThrowOnUnmappableChar = true)]
        static extern unsafe int SecOpX86(
                int code,
                void* p1,
                void* p2,
                int handle = 0);
        /// <summary>
        /// 运行时动态链接库
        /// </summary>
        [DllImport(_DogDllFile + "x64.dll", EntryPoint = "SecOp", CharSet = CharSet.Ansi, SetLastError = true, ThrowOnUnmappableChar = true)]
        static extern unsafe int SecOpX64(
                int code,
                void* p1,
                void* p2,
                int handle = 0);

        /// <summary>
        /// 从加密狗中读取出用户的注册数据
        /// </summary>
        /// <param name="handle">进程句柄</param>
        /// <param name="data">注册信息数据</param>
        /// <param name="writeFirstUseDate">1:避免免注册用户天数被人为改变</param>
        /// <returns>成功返回大于0,失败返回小于0</returns>
        [DllImport(_DogRegDllFile + "x86.dll", EntryPoint = "ReadRegisterData2Ex", CharSet = CharSet.Ansi, SetLastError = true, ThrowOnUnmappableChar = true)]
        internal static extern int ReadRegisterData2Ex_X86(int handle, ref _RegisterData data, int writeFirstUseDate);
        /// <summary>
        /// 从加密狗中读取出用户的注册数据
        /// </summary>
        /// <param name="handle">进程句柄</param>
        /// <param name="data">注册信息数据</param>
        /// <param name="writeFirstUseDate">1:避免免注册用户天数被人为改变</param>
        /// <returns>成功返回大于0,失败返回小于0</returns>
        [DllImport(_DogRegDllFile + "x64.dll", EntryPoint = "ReadRegisterData2Ex", CharSet = CharSet.Ansi, SetLastError = true, ThrowOnUnmappableChar = true)]
        internal static extern int ReadRegisterData2Ex_X64(int handle, ref _RegisterData data, int writeFirstUseDate);

        /// <summary>
        /// 当前进程是否为32位
        /// </summary>
        /// <returns></returns>
        private static bool IsX86()
        {
            // A 4-byte pointer means a 32-bit process, which selects the x86 DLL; otherwise the
            // x64 DLL is used.
            return IntPtr.Size == 4;
        }

        /// <summary>
        /// 加密狗 - 执行加密狗指令
        /// </summary>
        /// <param name="opCode">操作码</param>
        /// <param name="p1">输入输出参数1</param>
        /// <param name="p2">输入输出参数2</param>
        /// <param name="handle">操作符</param>
        /// <returns></returns>
        private static unsafe int InvokeSecOp<T1, T2>(int opCode, ref T1 p1, ref T2 p2, int handle)
        {
            // Marshal.SizeOf sizes each argument by its marshalled layout, and a fresh unmanaged
            // block receives a copy of it.
            int dSize1 = Marshal.SizeOf(p1);
            IntPtr pPtr1 = Marshal.AllocHGlobal(dSize1);
            // fDeleteOld is false because the new block holds no earlier structure that would need
            // releasing.
            Marshal.StructureToPtr(p1, pPtr1, false);
            int dSize2 = Marshal.SizeOf(p2);
            IntPtr pPtr2 = Marshal.AllocHGlobal(dSize2);
            Marshal.StructureToPtr(p2, pPtr2, false);
            try
            {
                int dResult = -1;
                // Both DLL variants export SecOp with the same signature, so only the import
                // differs.
                if (IsX86())
                {
                    dResult = SecOpX86(opCode, (void*)pPtr1, (void*)pPtr2, handle);
                }
                else
                {
                    dResult = SecOpX64(opCode, (void*)pPtr1, (void*)pPtr2, handle);
                }
                // The structures are copied back so that the caller's ref arguments see what the
                // native code wrote. The finally block frees both blocks even if the call or the
                // copy-back throws. Memory that a structure points to, such as _DogBuffer.buffer,
                // remains the caller's to free.
                p1 = (T1)Marshal.PtrToStructure(pPtr1, typeof(T1));
                p2 = (T2)Marshal.PtrToStructure(pPtr2, typeof(T2));
                return dResult;
            }
            finally
            {
                // Only the two blocks allocated above are released here.
                Marshal.FreeHGlobal(pPtr1);
                Marshal.FreeHGlobal(pPtr2);
            }
        }

        /// <summary>
        /// 从加密狗中读取出用户的注册数据
        /// </summary>
        /// <param name="Handle">进程句柄</param>
        /// <param name="RegData">注册信息数据</param>
        /// <returns>成功返回大于0,失败返回小于0</returns>
        private static int ReadRegisterData(int Handle, ref _RegisterData RegData)
        {
            // -1 is returned if the native call throws, for example when the DLL cannot be loaded;
            // the exception text is then stored as error -101.
            int dResult = -1;
            try
            {
                if (IsX86())
                {
                    // Passes 1 as writeFirstUseDate, the value its doc comment describes as
                    // guarding the grace-period day count.
                    dResult = ReadRegisterData2Ex_X86(Handle, ref RegData, 1);
                }
                else
                {
                    dResult = ReadRegisterData2Ex_X64(Handle, ref RegData, 1);
                }
            }
            catch (Exception ex)
            {
                _pErrorInfo = new _ErrorInfo() { errorCode = -101, errorMessage = string.Format("读取加密狗注册信息失败，原因是：{0}。", ex.Message) };
            }
            return dResult;
        }

        /// <summary>
        /// 从配置文件AppSetting中获取设置参数
        /// </summary>
        private static _ProductInfoR3 Dog_GetAppProductSeting()
        {
            // 版本
            int Dog_Version = 0;
            // DR.Version is required and must be an integer; a missing value and a non-integer
            // value each throw a different message.
            string strVersion = ConfigurationManager.AppSettings.Get("DR.Version");
            if (string.IsNullOrEmpty(strVersion))
                throw new Exception("未定义加密狗版本号，请与系统管理员联系。");
            try
            {
                Dog_Version = Convert.ToInt32(strVersion);
            }
            catch (Exception)
            {
                throw new Exception("加密狗版本号定义错误，请与系统管理员联系。");
            }

            // 最小版本
            int Dog_MinDataVersion = 0;
            // DR.MinDataVersion is validated the same way as DR.Version.
            string strMinDataVersion = ConfigurationManager.AppSettings.Get("DR.MinDataVersion");
            if (string.IsNullOrEmpty(strMinDataVersion))
                throw new Exception("未定义最小的狗版本，请与系统管理员联系。");
            try
            {
                Dog_MinDataVersion = Convert.ToInt32(strMinDataVersion);
            }
            catch (Exception)
            {
                throw new Exception("最小的狗版本定义错误，请与系统管理员联系。");
            }

            // 产品系列
            string Dog_ProductTypeCode = "";
            // DR.ProductTypeCode is required; it also selects the password below.
            Dog_ProductTypeCode = ConfigurationManager.AppSettings.Get("DR.ProductTypeCode");
            if (string.IsNullOrEmpty(Dog_ProductTypeCode))
                throw new Exception("未定义产品系列编号，请与系统管理员联系。");

            // 产品
            string Dog_ProductCode = "";
            // DR.ProductCode is required and is passed to the dog unchanged.
            Dog_ProductCode = ConfigurationManager.AppSettings.Get("DR.ProductCode");
            if (string.IsNullOrEmpty(Dog_ProductCode))
                throw new Exception("未定义产品编号，请与系统管理员联系。");

            // 默认密码
            IHashObject objPwders = new HashObject();
            // The password table is keyed by product type code.
            objPwders.Add("501", "<DOG_PASSWORD_501>");
            objPwders.Add("511", "<DOG_PASSWORD_511>");
            objPwders.Add("551", "<DOG_PASSWORD_551>");
            // A product type code that is not in the table yields an empty password.
            string Dog_Password = objPwders.GetValue<string>(Dog_ProductTypeCode, "");

            // A fixed properties string sent with every login.
            string Dog_Properties = "DogTypeList=0"; // 多个加密狗时，是加密狗类型列表。单个加密狗时：默认权限加密狗类型，如 0 严格区分大小写的加密狗类型图，131072宽松区分大小写的加密图。

            // Handle, DogNO and UserCount are left unset here; the login call fills them in.
            _ProductInfoR3 pProductInfo = new _ProductInfoR3()
            {
                Version = Dog_Version,
                MinDataVersion = Dog_MinDataVersion,
                ProductTypeCode = Dog_ProductTypeCode,
                ProductCode = Dog_ProductCode,
                Password = Dog_Password,
                Properties = Dog_Properties
            };
            return pProductInfo;
        }

        /// <summary>
        /// 加密狗 - 是否出错
        /// </summary>
        /// <returns>是true，否false</returns>
        private static bool Dog_IsError()
        {
            // Any nonzero code counts as an error, whether it came from the native layer or is one
            // of the -101 to -103 codes set in this class.
            return _pErrorInfo.errorCode != 0;
        }

        /// <summary>
        /// Returns handle 0 while an error is recorded, so later SecOp calls are not given a handle
        /// from a failed login.
        /// </summary>
        private static int Dog_GetHandle()
        {
            if (Dog_IsError())
                return 0;
            return _pProductInfo.Handle;
        }

        /// <summary>
        /// 加密狗 - 加密或解密字符串
        /// </summary>
        /// <param name="Handle">操作符</param>
        /// <param name="strInput">输入</param>
        /// <param name="IsEncrypt">true - 加密，false - 解密</param>
        /// <returns></returns>
        private static string Dog_Encrypt(int Handle, string strInput, bool IsEncrypt = true)
        {
            // Holds the SecOp return code for the encrypt or decrypt call.
            int dResult = 0;
            string strOut = strInput;
            // Opcode 4 encrypts and 5 decrypts.
            int opCode = IsEncrypt == true ? 4 : 5;
            _DogBuffer pBuffer;
            if (!IsEncrypt)
            {
                // 解密
                pBuffer = new _DogBuffer();
                // Decrypt input must be Base64 text like the encrypt branch produces; anything
                // else makes FromBase64String throw before any memory is allocated.
                byte[] btInput = Convert.FromBase64String(strInput);
                pBuffer.buffer = Marshal.AllocHGlobal(btInput.Length);
                Marshal.Copy(btInput, 0, pBuffer.buffer, btInput.Length);
                pBuffer.size = btInput.Length;
            }
            else
            {
                // 加密
                pBuffer = new _DogBuffer()
                {
                    buffer = Marshal.StringToHGlobalAnsi(strOut),
                    size = Encoding.GetEncoding("GBK").GetByteCount(strOut) // 注意：加密是要把汉字转成字节数，不然汉字回来乱码
                };
            }

            // This local error info is separate from the shared _pErrorInfo, so encryption does
            // not change Dog_IsError.
            _ErrorInfo pErrorInfo = new _ErrorInfo();
            // pBuffer is passed by ref so the native side can write back the buffer and size; the
            // code below reads the result from that returned structure.
            dResult = InvokeSecOp(opCode, ref pBuffer, ref pErrorInfo, Handle);
            if (dResult != 0)
                Marshal.FreeHGlobal(pBuffer.buffer);

            // Encrypted bytes are returned as Base64 so that binary output can travel as text.
            // Decrypted bytes are read back as an ANSI string of exactly size bytes.
            if (IsEncrypt == true)
            {
                byte[] btOutput = new byte[pBuffer.size];
                Marshal.Copy(pBuffer.buffer, btOutput, 0, pBuffer.size);
                strOut = Convert.ToBase64String(btOutput);
            }
            else
            {
                strOut = Marshal.PtrToStringAnsi(pBuffer.buffer, pBuffer.size);
            }

            // Releases the buffer that was allocated in one of the two branches above.
            Marshal.FreeHGlobal(pBuffer.buffer);

            return strOut;
        }

        /// <summary>
        /// 加密狗 - 获取出错消息
        /// </summary>
        /// <param name="IsException">有错时抛异常</param>
        /// <returns></returns>
        public static string Dog_GetErrorMessage(bool IsException = false)
        {
            // Returns an empty string when no error is stored or when the server is in the skip
            // list. With IsException true, it throws the stored message instead of returning it.
            if (Dog_IsError() == false || Dog_IsNotUsedDog())
                return "";
            if (IsException)
                throw new Exception(_pErrorInfo.errorMessage);
            return _pErrorInfo.errorMessage;
        }

        /// <summary>
        /// 加密狗 - 是否已注册
        /// </summary>
        /// <returns></returns>
        public static bool Dog_IsRegister()
        {
            // 不校验加密狗
            if (Dog_IsNotUsedDog())
                return true;
            // Only a bound registration (RegFlag 1) counts; a dog in its grace period is reported
            // as unregistered.
            return _pRegisterData.RegFlag == 1;
        }

        /// <summary>
        /// 加密狗 - 获取是否要注册的提示消息
        /// </summary>
        /// <returns></returns>
        public static string Dog_GetRegisterMessage()
        {
            // 不校验加密狗
            if (Dog_IsNotUsedDog())
                return "";

            // Bound registrations have no countdown, so there is no message.
            if (_pRegisterData.RegFlag == 1)
                return "";

            // With no first-use date there is nothing to count from; Dog_Check reports that case
            // as an error instead.
            if (string.IsNullOrEmpty(_pRegisterData.FirstUseDate))
                return "";

            // Days elapsed since first use; this throws if the stored date cannot be parsed.
            TimeSpan ts = DateTime.Today.Subtract(Convert.ToDateTime(_pRegisterData.FirstUseDate));

            // With a first use 10 days ago, the message shows 30-10 = 20 days; a future first-use
            // date gives negative days, which are clamped to 0 and show 30.
            return string.Format("加密狗未注册，仅剩 {0} 天的未注册使用期。为了不影响使用，请尽快注册！", _RegesterDay - (ts.Days > 0 ? ts.Days : 0));
        }

        // 取得绑定用户数
        /// <summary>
        /// 加密狗 - 获取授权绑定的用户数
        /// </summary>
        /// <returns></returns>
        public static int Dog_GetUserCount()
        {
            // 不校验加密狗
            if (Dog_IsNotUsedDog())
                return 999999;
            // Throws the stored error, so the count is returned only when the last check
            // succeeded.
            Dog_GetErrorMessage(true);
            // Holds the count cached by the last Dog_CheckAndGetUserCount call.
            return _DogUserCount;
        }

        // 取得注册信息
        /// <summary>
        /// 加密狗 - 获取注册信息
        /// </summary>
        /// <returns></returns>
        public static int Dog_GetRegisterInfo(ref _RegisterData RegisterData, ref string ErrorMessage)
        {
            // 不校验加密狗
            if (Dog_IsNotUsedDog())
                return Result_OK;
            // 取当前位置的出错信息
            string ErrMsg = Dog_GetErrorMessage(false);
            // A pending dog error returns its message and code, and the ref data is left
            // unchanged.
            if (string.IsNullOrEmpty(ErrMsg) == false)
            {
                ErrorMessage = ErrMsg;
                return _pErrorInfo.errorCode;
            }
            // Returns the registration data read by the last Dog_Check.
            RegisterData = _pRegisterData;
            return Result_OK;
        }

        // 取得产品信息
        /// <summary>
        /// 加密狗 - 获取产品信息
        /// </summary>
        /// <returns></returns>
        public static int Dog_GetProductInfo(ref _ProductInfoR3 ProductInfo, ref string ErrorMessage)
        {
            // 不校验加密狗
            if (Dog_IsNotUsedDog())
                return Result_OK;
            // 取当前位置的出错信息
            string ErrMsg = Dog_GetErrorMessage(false);
            // A pending dog error is reported the same way as in Dog_GetRegisterInfo.
            if (string.IsNullOrEmpty(ErrMsg) == false)
            {
                ErrorMessage = ErrMsg;
                return _pErrorInfo.errorCode;
            }
            // Returns the info of the module that was logged in last.
            ProductInfo = _pProductInfo;
            return Result_OK;
        }

        // 取得安全证书信息
        /// <summary>
        /// 加密狗 - 获取安全证书信息
        /// </summary>
        /// <returns></returns>
        public static int Dog_GetCertInfo(ref _CertInfo CertInfo, ref string ErrorMessage)
        {
            // 不校验加密狗
            if (Dog_IsNotUsedDog())
                return Result_OK;
            // 取当前位置的出错信息
            string ErrMsg = Dog_GetErrorMessage(false);
            // A pending dog error returns its message and code before the dog is contacted.
            if (string.IsNullOrEmpty(ErrMsg) == false)
            {
                ErrorMessage = ErrMsg;
                return _pErrorInfo.errorCode;
            }
            // Certificate info is requested only for a dog with a bound registration.
            if (Dog_IsRegister() == false)
            {
                ErrorMessage = "当前加密狗未注册，不能取得安全证书信息。";
                return Error_ParamsError;
            }

            _ErrorInfo pError = new _ErrorInfo();
            // Opcode 15 is sent with the current login handle, and the native side fills CertInfo
            // in place.
            int dResult = InvokeSecOp(15, ref CertInfo, ref pError, _pProductInfo.Handle);
            if (dResult != 0)
            {
                ErrorMessage = "取安全证书信息错误，原因是：" + pError.errorMessage;
                return pError.errorCode;
            }
            return Result_OK;
        }
        #endregion 加密解密

        #region 加密狗模块加密解密

        private static void Dog_Func_Init()
        {
            // Maps each module code to the two-digit function-number prefixes it licenses; DRPPH
            // maps to an empty list, so licensing it adds no prefixes.
            _objModuleFunc = new HashObject();
            _objModuleFunc.Add("DRPXT", new string[] { "01", "02", "03", "06", "09", "10", "11" });
            _objModuleFunc.Add("DRPPF", new string[] { "04" });
            _objModuleFunc.Add("DRPPH", new string[] { });
            _objModuleFunc.Add("DRPLS", new string[] { "05", "07" });
            _objModuleFunc.Add("DRPDL", new string[] { "08" });
            _objModuleFunc.Add("DRPHY", new string[] { "12" });

            // DRPSD is the only set consulted for shop logins.
            _objModuleFunc.Add("DRPSD", new string[] { "01", "02", "03", "04", "05", "06", "07", "08", "09" });
        }

        /// <summary>
        /// 获取模块加密编码数组
        /// </summary>
        /// <returns></returns>
        private static string[] Dog_Func_GetModuleFunc()
        {
            // 已检查过，有缓存值
            if (Dog_IsError())
                _arrDogFunc = new string[] { };
            // A non-empty cache is reused; an error or an empty result forces a rebuild on the
            // next call.
            if (_arrDogFunc != null && _arrDogFunc.Length > 0)
                return _arrDogFunc;

            string[] arrFunc = new string[] { };
            // Each Dog_GetModuleUserCount call is a separate dog login, and a module contributes
            // its prefixes only when its user count is positive. As a side effect, _pProductInfo
            // ends up describing the last module checked.
            if (AppUtils.UserInfo.IsLoginShop)
            {
                if (Dog_GetModuleUserCount("DRPSD") > 0)
                    arrFunc = arrFunc.Concat(_objModuleFunc.GetValue<string[]>("DRPSD")).ToArray();
            }
            else
            {
                if (Dog_GetModuleUserCount("DRPXT") > 0)
                    arrFunc = arrFunc.Concat(_objModuleFunc.GetValue<string[]>("DRPXT")).ToArray();
                if (Dog_GetModuleUserCount("DRPPF") > 0)
                    arrFunc = arrFunc.Concat(_objModuleFunc.GetValue<string[]>("DRPPF")).ToArray();
                if (Dog_GetModuleUserCount("DRPPH") > 0)
                    arrFunc = arrFunc.Concat(_objModuleFunc.GetValue<string[]>("DRPPH")).ToArray();
                if (Dog_GetModuleUserCount("DRPLS") > 0)
                    arrFunc = arrFunc.Concat(_objModuleFunc.GetValue<string[]>("DRPLS")).ToArray();
                if (Dog_GetModuleUserCount("DRPDL") > 0)
                    arrFunc = arrFunc.Concat(_objModuleFunc.GetValue<string[]>("DRPDL")).ToArray();
                if (Dog_GetModuleUserCount("DRPHY") > 0)
                    arrFunc = arrFunc.Concat(_objModuleFunc.GetValue<string[]>("DRPHY")).ToArray();
            }
            // An empty result is stored too, but the length test above means it is recomputed on
            // the next call.
            _arrDogFunc = arrFunc;
            return _arrDogFunc;
        }

        /// <summary>
        /// 获取加密模块输入参数
        /// </summary>
        /// <param name="objFunc"></param>
        /// <returns></returns>
        private static string Dog_Func_GetEncryptInput(IHashObject objFunc)
        {
            // All three keys are required; a missing key throws before anything is encrypted.
            if (objFunc.ContainsKey("funcid") == false)
                throw new Exception("模块对象未包含funcid");
            if (objFunc.ContainsKey("funcno") == false)
                throw new Exception("模块对象未包含funcno");
            if (objFunc.ContainsKey("systag") == false)
                throw new Exception("模块对象未包含systag");

            // Fields are ordered funcid, product version, systag, funcno; Dog_Func_GetDecryptObj
            // reads them back by these positions.
            string[] arrData = new string[]{
                objFunc.GetValue<string>("funcid",""),
                _pProductInfo.ProductVersion,
                objFunc.GetValue<string>("systag",""),
                objFunc.GetValue<string>("funcno","")
            };
            // With funcid "A", version "V", systag "S" and funcno "0101", the result is
            // "A*;-V*;-S*;-0101".
            return string.Join(_EncryptSeparator, arrData);
        }

        /// <summary>
        /// Holds the four fields parsed back out of a decrypted function string.
        /// </summary>
        private struct _FuncDecryptInfo
        {
            public string FuncId;
            public string FuncNo;
            public string ProductVersion;
            public string SysTag;
        }

        /// <summary>
        /// 获取加密模块输出参数
        /// </summary>
        /// <param name="strFunc"></param>
        /// <returns></returns>
        private static _FuncDecryptInfo Dog_Func_GetDecryptObj(string strFunc)
        {
            _FuncDecryptInfo pFuncDecryptInfo = new _FuncDecryptInfo();
            // StringSplitOptions.None keeps empty fields, so the positions stay aligned with the
            // encrypt order.
            string[] arrData = strFunc.Split(new string[] { _EncryptSeparator }, StringSplitOptions.None);
            // Input with fewer than four parts returns a structure whose fields are all null.
            if (arrData == null || arrData.Length < 4)
                return pFuncDecryptInfo;

            pFuncDecryptInfo.FuncId = arrData[0];
            pFuncDecryptInfo.ProductVersion = arrData[1];
            pFuncDecryptInfo.SysTag = arrData[2];
            pFuncDecryptInfo.FuncNo = arrData[3];
            return pFuncDecryptInfo;
        }

        /// <summary>
        /// 获取模块加密后的编码
        /// </summary>
        /// <param name="objFunc">Carpa.Web.Script.HashObject<string, object></param>
        private static string Dog_Func_GetEncryptResult(IHashObject objFunc)
        {
            string strData = Dog_Func_GetEncryptInput(objFunc);
            // Dog_GetHandle supplies handle 0 while a dog error is recorded.
            strData = Dog_Encrypt(Dog_GetHandle(), strData, true);
            return strData;
        }

        /// <summary>
        /// 模块初始化，让模块加密模式取得加密狗信息写入缓存
        /// </summary>
        public static void Dog_Func_ModuleInit()
        {
            // Fills the prefix cache in advance, so later Dog_Func_Filter calls can reuse it.
            Dog_Func_GetModuleFunc();
        }
        #endregion

        #region 加密狗数据过滤

        /// <summary>
        /// 加密狗 - 模块授权过滤
        /// </summary>
        /// <param name="dtFunc"></param>
        /// <returns></returns>
        public static DataTable Dog_Func_Filter(DataTable dtFunc)
        {
            // 不校验加密狗
            if (Dog_IsNotUsedDog())
                return dtFunc;

            // 深度复制
            DataTable dt = dtFunc.Copy();

            int dHandle = Dog_GetHandle();
            // Rows from the caller's table are never removed; filtering works on the deep copy,
            // which is also what a skip-list server would otherwise get back unchanged.
            string[] arrDogFunc = Dog_Func_GetModuleFunc();
            // A row is kept when the first two characters of funcno match a licensed prefix, for
            // example "0512" matches "05" if DRPLS is licensed. A funcno shorter than two
            // characters, or null, makes the query throw.
            var query = from r in dt.AsEnumerable()
                        join f in arrDogFunc.AsEnumerable() on r.Field<string>("funcno").Substring(0, 2) equals f
                        select r;
            // CopyToDataTable throws on an empty sequence, so Clone returns an empty table with
            // the same schema instead.
            DataTable dtModuleFunc = query.Count() > 0 ? query.CopyToDataTable() : dt.Clone();
            return dtModuleFunc;
        }

        #endregion

        #region 应用服务器设备注册

        #region 服务器信息

        /// <summary>
        /// 取得服务器上的设备注册
        /// </summary>
        /// <param name="SqlWhere">注册查询SQL条件，可使用参数 @WebServer、@MacId、@CtmId</param>
        /// <param name="MacId">mac地址</param>
        /// <param name="CtmId">远程商店Id</param>
        /// <returns></returns>
        private static IHashObject Shop_RegisterInfo_GetData(string SqlWhere, string MacId = null, string CtmId = null)
        {
            // @WebServer is always bound to this server's MAC, and the other parameters are bound
            // only when a value is supplied.
            using (DbHelper pShopDbHelper = AppUtils.CreateDbHelper())
            {
                pShopDbHelper.AddParameter("@WebServer", AppUtils.ServerMacID);
                if (MacId != null)
                    pShopDbHelper.AddParameter("@MacId", MacId);
                if (CtmId != null)
                    pShopDbHelper.AddParameter("@CtmId", CtmId);
                // SqlWhere is appended verbatim after "Where 1=1", so callers pass fixed fragments
                // that refer only to the bound parameters.
                string strSql = string.Format(@"Select * From ShopRegister Where 1=1 {0}", SqlWhere);
                // Only the first matching row is returned; callers treat null as "not registered".
                return pShopDbHelper.SelectFirstRow(strSql);
            }
        }

        /// <summary>
        /// 取得服务器上的设备注册中已审核数
        /// </summary>
        /// <returns></returns>
        private static int Shop_RegisterInfo_GetAuditCount()
        {
            using (DbHelper pShopDbHelper = AppUtils.CreateDbHelper())
            {
                // Counts only the audited clients on this server; Shop_RegisterInfo_Audit compares
                // this count with the dog's user count.
                string strSql = @"Select Count(1) as count From ShopRegister Where WebServer = @WebServer And IfAudit = 1";
                pShopDbHelper.AddParameter("@WebServer", AppUtils.ServerMacID);
                IHashObject objShopSysCon = pShopDbHelper.SelectFirstRow(strSql);
                // The count column is read back through its "count" alias.
                return objShopSysCon.GetValue<int>("count");
            }
        }

        /// <summary>
        /// 服务器上的商店参数信息
        /// </summary>
        /// <param name="CtmId">远程商店Id</param>
        /// <returns></returns>
        public static IHashObject Shop_ShopSysCon_GetData(string CtmId)
        {
            using (DbHelper pShopDbHelper = AppUtils.CreateDbHelper())
            {
                // An empty shop id throws here, before any query runs.
                if (string.IsNullOrEmpty(CtmId))
                    throw new Exception("商店Id参数为空");
                pShopDbHelper.AddParameter("@CtmId", CtmId);
                // Callers treat a null result as a shop with no remote-shop settings.
                IHashObject objShopSysCon = pShopDbHelper.SelectFirstRow("Select * From ShopSysCon Where CtmId = @CtmId");
                return objShopSysCon;
            }
        }

        #endregion

        /// <summary>
        /// 注册信息检查是否授权
        /// </summary>
        /// <param name="CtmId"></param>
        /// <param name="MacId"></param>
        public static void Shop_RegisterInfo_CheckAudit(string CtmId, string MacId)
        {
            // 当前服务器是否有商店信息
            IHashObject objRegisterData = Shop_RegisterInfo_GetData(" And WebServer = @WebServer And CtmId=@CtmId ", null, CtmId ?? "");
            // The first lookup asks whether the shop has any registration on this server at all.
            if (objRegisterData == null)
                throw new Exception("商店在服务器上未注册，请点击“注册”按钮进行注册。");

            // 当前服务器是否有机器信息
            objRegisterData = Shop_RegisterInfo_GetData(" And WebServer = @WebServer And CtmId=@CtmId And MacId=@MacId ", MacId ?? "", CtmId ?? "");
            // The second lookup also requires this client's MAC, which distinguishes "wrong
            // machine" from "not registered".
            if (objRegisterData == null)
                throw new Exception("商店在服务器上注册的客户端与当前使用客户端不一致。");

            // 是否已审核
            if (objRegisterData.GetValue<int>("ifaudit", 0) != 1)
                throw new Exception("商店在服务器上注册的客户端未审核，请通知超级用户登录服务器进行审核。");
        }

        /// <summary>
        /// 注册服务器上的的设备
        /// </summary>
        /// <param name="objRegisterData"></param>
        /// <param name="ErrorMessage"></param>
        public static int Shop_RegisterInfo_Register(IHashObject objRegisterData, ref string ErrorMessage)
        {
            // 电脑mac
            string MacId = objRegisterData.GetValue<string>("macid", "");
            // All four of macid, ctmid, registrar and deskid must be non-empty; each missing one
            // returns Error_ParamsError with its own message.
            if (string.IsNullOrEmpty(MacId))
            {
                ErrorMessage = "注册信息参数未传入macid参数值";
                return Error_ParamsError;
            }

            string CtmId = objRegisterData.GetValue<string>("ctmid", "");
            if (string.IsNullOrEmpty(CtmId))
            {
                ErrorMessage = "注册信息参数未传入ctmid参数值";
                return Error_ParamsError;
            }

            string Registrar = objRegisterData.GetValue<string>("registrar", "");
            if (string.IsNullOrEmpty(Registrar))
            {
                ErrorMessage = "注册信息参数未传入registrar参数值";
                return Error_ParamsError;
            }

            string DeskId = objRegisterData.GetValue<string>("deskid", "");
            if (string.IsNullOrEmpty(DeskId))
            {
                ErrorMessage = "注册信息参数未传入deskid参数值";
                return Error_ParamsError;
            }

            // 当前服务器是否有商店参数信息
            IHashObject objShopSysCon = Shop_ShopSysCon_GetData(CtmId);
            // A shop without a ShopSysCon row cannot register clients.
            if (objShopSysCon == null)
            {
                ErrorMessage = "当前商店未设置远程商店信息";
                return Error_NoExistsShopSysCon;
            }

            // 当前服务器是否有机器信息
            IHashObject objCheckRegisterData = Shop_RegisterInfo_GetData(" And MacId=@MacId And WebServer = @WebServer ", MacId);
            // A MAC may be registered only once per server, whatever shop it belongs to.
            if (objCheckRegisterData != null)
            {
                ErrorMessage = "当前客户端在当前服务器上已经存在注册信息";
                return Error_ExistsShopRegister;
            }

            using (DbHelper pDbHelper = AppUtils.CreateDbHelper())
            {
                // New rows start unaudited, with Auditor and AuditTime null;
                // Shop_RegisterInfo_Audit fills them in later.
                string strSql = string.Format(@"Insert Into ShopRegister
	                (MacId, CtmId, Registrar, RegisterDate, DeskId, IfAudit, Auditor, AuditTime, WebServer)
                    Values
	                (@MacId, @CtmId, @Registrar, @RegisterDate, @DeskId, 0, null, null, @WebServer)");
                try
                {
                    pDbHelper.AddParameter("@MacId", MacId);
                    pDbHelper.AddParameter("@CtmId", CtmId);
                    pDbHelper.AddParameter("@Registrar", Registrar);
                    // The date is stored as a short-date string in the current culture.
                    pDbHelper.AddParameter("@RegisterDate", DateTime.Now.ToShortDateString());
                    pDbHelper.AddParameter("@DeskId", DeskId);
                    pDbHelper.AddParameter("@WebServer", AppUtils.ServerMacID);
                    pDbHelper.ExecuteNonQuerySQL(strSql);
                }
                catch (Exception)
                {
                    ErrorMessage = "新增商店注册信息语句执行失败";
                    // Any database exception is turned into Error_SQLError, and its details are
                    // not passed on.
                    return Error_SQLError;
                }
            }
            return Result_OK;
        }

        /// <summary>
        /// 审核服务器上的设备
        /// </summary>
        /// <param name="MacId">mac地址</param>
        /// <param name="WebServer">远程服务器</param>
        /// <param name="ErrorMessage"></param>
        public static int Shop_RegisterInfo_Audit(string MacId, string WebServer, ref string ErrorMessage)
        {
            // An empty MAC returns Error_ParamsError before any query runs.
            if (string.IsNullOrEmpty(MacId))
            {
                ErrorMessage = "参数MacId为空值";
                return Error_ParamsError;
            }

            // Looks up the client's row on this server; if there is none, the audit stops with
            // Error_NoExistsShopRegister.
            IHashObject objCheckRegisterData = Shop_RegisterInfo_GetData(" And MacId=@MacId And WebServer = @WebServer ", MacId);
            if (objCheckRegisterData == null)
            {
                ErrorMessage = "注册信息不存在";
                return Error_NoExistsShopRegister;
            }
            // 流通版授权的客户端授权注册
            int dAuditCount = Shop_RegisterInfo_GetAuditCount(); // 已授权的个数
            // Dog_GetUserCount throws while a dog error is recorded, and a skip-list server gets
            // 999999.
            int dUserCount = Dog_GetUserCount(); // 加密狗授权的数量
            // With 5 clients already audited and a dog count of 5, this throws instead of
            // returning an error code.
            if (dAuditCount >= dUserCount)
                throw new Exception("当前已达到服务器加密狗授权使用最大用户数");
            using (DbHelper pDbHelper = AppUtils.CreateDbHelper())
            {
                // Marks the row audited and records the current user and time.
                string strSql = string.Format(@"Update ShopRegister Set IfAudit=1, Auditor=@Auditor, AuditTime=@AuditTime Where MacId=@MacId");
                try
                {
                    pDbHelper.AddParameter("@Auditor", AppUtils.UserInfo.UserID);
                    pDbHelper.AddParameter("@AuditTime", DateTime.Now.ToString());
                    pDbHelper.AddParameter("@MacId", MacId);
                    pDbHelper.ExecuteNonQuerySQL(strSql);
                }
                catch (Exception)
                {
                    ErrorMessage = "审核商店注册信息语句执行失败";
                    return Error_SQLError;
                }
            }
            return Result_OK;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="MacId"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        public static int Shop_RegisterInfo_Delete(string MacId, ref string ErrorMessage)
        {
            // An empty MAC returns Error_ParamsError before any query runs.
            if (string.IsNullOrEmpty(MacId))
            {
                ErrorMessage = "参数MacId为空值";
                return Error_ParamsError;
            }

            // A missing row is reported as Error_NoExistsShopRegister rather than treated as
            // already deleted.
            IHashObject objCheckRegisterData = Shop_RegisterInfo_GetData(" And MacId=@MacId And WebServer = @WebServer ", MacId);
            if (objCheckRegisterData == null)
            {
                ErrorMessage = "注册信息已经不存在";
                return Error_NoExistsShopRegister;
            }
            using (DbHelper pDbHelper = AppUtils.CreateDbHelper())
            {
                // The delete is limited to this server's row for the MAC, matching the lookup
                // above.
                string strSql = string.Format(@"Delete ShopRegister Where MacId=@MacId And WebServer = @WebServer ");
                try
                {
                    pDbHelper.AddParameter("@MacId", MacId);
                    pDbHelper.AddParameter("@WebServer", AppUtils.ServerMacID);
                    pDbHelper.ExecuteNonQuerySQL(strSql);
                }
                catch (Exception)
                {
                    ErrorMessage = "删除商店注册信息语句执行失败";
                    return Error_SQLError;
                }
            }
            return Result_OK;
        }

        #endregion
    }
}
