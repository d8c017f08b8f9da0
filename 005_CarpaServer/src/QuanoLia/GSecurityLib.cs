/*
 * Routes licensing and security calls to native modules, choosing the 64-bit or 32-bit build of
 * each module by the current process's pointer size. Two private classes declare the same P/Invoke
 * entry points, one bound to the x86 DLLs and one to the x64 DLLs. Each public wrapper tests
 * Is64BitOS on every call and forwards to the matching declaration, and most turn a nonzero native
 * result into true. InvokeSecOp marshals two structures through unmanaged memory and copies them
 * back after the call. GetCertInfo chains these steps: it logs in with a fixed product series and
 * password, then runs SecOp code 15 to fill a CertInfo.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;

using IHardwareObj = System.Object;

namespace QuanoLia
{
    /// <summary>
    /// Has no fields; every member shown is static, and each call decides the platform afresh.
    /// </summary>
    public class GSecurityLib
    {
        /// <summary>
        /// True when IntPtr is 8 bytes, which describes the running process rather than the
        /// machine: a 32-bit process on 64-bit Windows gets false and so uses the x86 modules.
        /// </summary>
        public static bool Is64BitOS()
        {
            if(IntPtr.Size == 8) return true;
            else return false;
        }
        
        /// <summary>
        /// Declarations bound to the x86 DLLs. A DllImport module is loaded on the first call to
        /// one of its entry points, so a process only loads the set its bitness selects.
        /// </summary>
        private class X86Service
        {
            /// <summary>
            /// CModuleName serves the Security-prefixed calls plus CreateAction, ReadTableValue,
            /// SecOp and Logout; DogRWModuleName serves the rest. Neither has a path, so both are
            /// found through the normal DLL search order.
            /// </summary>
            const string CModuleName = "gsecurityx86.dll";
            const string DogRWModuleName = "dogrwx86.dll";
            
            /// <summary>
            /// The pointer and length go straight to the native ReadBuffer; nothing on the managed
            /// side checks that buffer spans length bytes.
            /// </summary>
            [DllImport(CModuleName, EntryPoint = "ReadBuffer", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            internal
            static extern unsafe int SecurityReadBuffer(void* buffer, int length);


            [DllImport(CModuleName, EntryPoint = "WriteBuffer", SetLastError = true, CharSet = CharSet.Ansi

                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            internal
            static extern unsafe int SecurityWriteBuffer(void* buffer, int length);
            
            /// <summary>
            /// The native CreateAction returns an HRESULT and hands back a COM interface through
            /// the out parameter, which the marshaller wraps as a managed object.
            /// </summary>
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            [DllImport(CModuleName, EntryPoint = "CreateAction", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            internal
            static extern int CreateActionX86([MarshalAs(UnmanagedType.Interface)]out object action, int version);

            
            
            [DllImport(CModuleName, EntryPoint = "ReadTableValue", SetLastError = true, CharSet = CharSet.Ansi

                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            public static extern int ReadTableValue(int i);
            
            
            
            /// <summary>
            /// Check and SuperCheck take no arguments; the wrappers treat any nonzero return as
            /// passing.
            /// </summary>
            [DllImport(CModuleName, EntryPoint = "Check", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            internal
            static extern int SecurityCheck();


            [DllImport(CModuleName, EntryPoint = "SuperCheck", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            internal
            static extern int SecuritySuperCheck();
            
            
            /// <summary>
            /// ProductInfo goes by reference, so fields the native Login changes reach the caller.
            /// The password is marshalled as ANSI, and ThrowOnUnmappableChar makes a character
            /// outside the ANSI code page throw instead of becoming a question mark.
            /// </summary>
            [DllImport(CModuleName, EntryPoint = "Login", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            internal
            static extern int SecurityLogin(ref QuanoLia.ProductInfo product, string password);
            
            
            /// <summary>
            /// Takes an operation code, two raw pointers and a handle; InvokeSecOp builds those
            /// pointers from managed structures.
            /// </summary>
            [DllImport(CModuleName, EntryPoint = "SecOp", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            internal
            static extern int SecOp(int code, IntPtr p1, IntPtr p2, int handle);
            
            
            [DllImport(CModuleName, EntryPoint = "Logout", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            public static extern void Logout();
            
            
            
            /// <summary>
            /// Only a pointer and a length cross the boundary, so any result reaches the caller
            /// through that same buffer or the returned int.
            /// </summary>
            [DllImport(CModuleName, EntryPoint = "Encrypt", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            internal
            static extern unsafe int SecurityEncrypt(void* buffer, int length);


            [DllImport(CModuleName, EntryPoint = "Decrypt", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            internal
            static extern unsafe int SecurityDecrypt(void* buffer, int length);

            
            /// <summary>
            /// This entry point lives in the gsecurity module and takes one string; the public
            /// CheckUPdateValid wrappers call the DogRW module's entry points instead.
            /// </summary>
            [DllImport(CModuleName, EntryPoint = "CheckUPdateValid", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
Justification = "we consider this method to be safe dll call, thus be ignored")]
            internal
            static extern int SecurityCheckUPdateValid(string buffer);
            
            /// <summary>
            /// Returns a pointer to an ANSI string held by the native side; GetLastCheckError
            /// copies it into a managed string and leaves that memory alone.
            /// </summary>
            [DllImport(CModuleName, EntryPoint = "GetLastCheckError", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            internal
            static extern IntPtr SecurityGetLastCheckError();

            
            [DllImport(CModuleName, EntryPoint = "IsLastCheckError", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            internal
            static extern int SecurityIsLastCheckError();
            
            
              
            /// <summary>
            /// A StringBuilder is marshalled as a writable ANSI buffer sized by its capacity, so
            /// len must not exceed that capacity.
            /// </summary>
            [DllImport(DogRWModuleName, EntryPoint = "GetDogError", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            public static
            extern void GetDogError(StringBuilder s, int len);
            
            /// <summary>
            /// Region goes in as an ANSI string, and the result comes back in Output under the same
            /// capacity rule as GetDogError.
            /// </summary>
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            [DllImport(DogRWModuleName, EntryPoint = "GetRegionAndCode", SetLastError = true, CharSet = CharSet.Ansi
                , ThrowOnUnmappableChar = true)]
            public static extern void GetRegionAndCode(String Region, int Code, StringBuilder Output);

            /// <summary>
            /// day is passed by reference so the native side can write a number of days back to the
            /// caller.
            /// </summary>
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            [DllImport(DogRWModuleName, EntryPoint = "CheckUPdateValid2", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            internal
            static extern int CheckUPdateValid2(int handle, string version, ref int day);
            /// <summary>
            ///     检查地区限制, Force为强制升级天数(-1表示不需要强制升级,0表示立即强制升级)
            /// </summary>
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            [DllImport(DogRWModuleName, EntryPoint = "CheckUPdateValid", SetLastError = true, CharSet = CharSet.Ansi
                , ThrowOnUnmappableChar = true)]
            public static extern int CheckUPdateValid([MarshalAs(UnmanagedType.LPStr)] string version, ref int Force);
            
            
            /// <summary>
            /// [In] limits marshalling to the inbound direction, so changes made natively are not
            /// copied back into data.
            /// </summary>
            [DllImport(DogRWModuleName, EntryPoint = "WriteRegisterData2", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            public static extern int WriteRegisterData2([In]RegisterData data );
            
            
            /// <summary>
            /// [In,Out] ref marshals data both ways, so fields filled by the native read reach the
            /// caller; the public wrapper always passes 1 for writeFirstUseDate.
            /// </summary>
            [DllImport(DogRWModuleName, EntryPoint = "ReadRegisterData2", SetLastError = true, CharSet = CharSet.Ansi
                       , ThrowOnUnmappableChar = true)]
            [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                             Justification = "we consider this method to be safe dll call, thus be ignored")]
            public static extern int ReadRegisterData2( [In,Out]ref RegisterData data
                , int writeFirstUseDate);
        } //end of X86Service
        
        /// <summary>
        /// Mirror of X86Service bound to the x64 DLLs. Every wrapper calls the same member on both
        /// classes, so a signature change here must be made there too.
        /// </summary>
        private class X64Service
        {
            const string CModuleName = "gsecurityx64.dll";
            const string DogRWModuleName = "dogrwx64.dll";
            
                //x64
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                [DllImport(CModuleName, EntryPoint = "ReadBuffer", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                internal
                static extern unsafe int SecurityReadBuffer(void* buffer, int length);


                [DllImport(CModuleName, EntryPoint = "WriteBuffer", SetLastError = true, CharSet = CharSet.Ansi

                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                internal
                static extern unsafe int SecurityWriteBuffer(void* buffer, int length);
                
                /// <summary>
                /// The native entry point is the same CreateAction; only the managed name differs
                /// from the x86 one, so CreateAction calls each class by its own name.
                /// </summary>
                [DllImport(CModuleName, EntryPoint = "CreateAction", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                internal
                static extern int CreateActionX64([MarshalAs(UnmanagedType.Interface)]out object action, int version);
                
                
                [DllImport(CModuleName, EntryPoint = "ReadTableValue", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                public static extern int ReadTableValue(int i);
                
                [DllImport(CModuleName, EntryPoint = "Check", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                internal
                static extern int SecurityCheck();


                [DllImport(CModuleName, EntryPoint = "SuperCheck", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                internal
                static extern int SecuritySuperCheck();
                
                
                [DllImport(CModuleName, EntryPoint = "Login", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                internal
                static extern int SecurityLogin(ref QuanoLia.ProductInfo product, string password);
                
                
                
                [DllImport(CModuleName, EntryPoint = "SecOp", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                internal
                static extern int SecOp(int code, IntPtr p1, IntPtr p2, int handle);

                
                [DllImport(CModuleName, EntryPoint = "Logout", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                public static extern void Logout();
                
                
                
                [DllImport(CModuleName, EntryPoint = "Encrypt", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                internal
                static extern unsafe int SecurityEncrypt(void* buffer, int length);


                [DllImport(CModuleName, EntryPoint = "Decrypt", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                internal
                static extern unsafe int SecurityDecrypt(void* buffer, int length);

                [DllImport(CModuleName, EntryPoint = "CheckUPdateValid", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                Justification = "we consider this method to be safe dll call, thus be ignored")]
                internal
                static extern int SecurityCheckUPdateValid(string buffer);
                
                [DllImport(CModuleName, EntryPoint = "GetLastCheckError", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                internal
                static extern IntPtr SecurityGetLastCheckError();
            
                
                [DllImport(CModuleName, EntryPoint = "IsLastCheckError", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                internal
                static extern int SecurityIsLastCheckError();



                [DllImport(DogRWModuleName, EntryPoint = "GetDogError", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                public static
                extern void GetDogError(StringBuilder s, int len);
                
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                [DllImport(DogRWModuleName, EntryPoint = "GetRegionAndCode", SetLastError = true, CharSet = CharSet.Ansi
                    , ThrowOnUnmappableChar = true)]
                public static extern void GetRegionAndCode(String Region, int Code, StringBuilder Output);

                /// <summary>
                ///     检查地区限制, Force为强制升级天数(-1表示不需要强制升级,0表示立即强制升级)
                /// </summary>
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                [DllImport(DogRWModuleName, EntryPoint = "CheckUPdateValid", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                
                public static extern int CheckUPdateValid([MarshalAs(UnmanagedType.LPStr)]
                                                          string version, ref int Force);
                                
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                [DllImport(DogRWModuleName, EntryPoint = "CheckUPdateValid2", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                internal
                static extern int CheckUPdateValid2(int handle, string version, ref int day);
            
                [DllImport(DogRWModuleName, EntryPoint = "WriteRegisterData2", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                public static extern int WriteRegisterData2([In]RegisterData data );
            
            
                [DllImport(DogRWModuleName, EntryPoint = "ReadRegisterData2", SetLastError = true, CharSet = CharSet.Ansi
                           , ThrowOnUnmappableChar = true)]
                [SuppressMessage("Microsoft.Interoperability", "CA1401:PInvokesShouldNotBeVisible",
                                 Justification = "we consider this method to be safe dll call, thus be ignored")]
                public static extern int ReadRegisterData2( [In,Out]ref RegisterData data
                    , int writeFirstUseDate);
        } //end of X64Service
        
        
        /// <summary>
        /// True when the native ReadBuffer returns nonzero; buffer and length pass through
        /// unchecked.
        /// </summary>
        public static unsafe bool ReadBuffer(void* buffer, int length)
        {
            return (Is64BitOS())
                ? (0 != X64Service.SecurityReadBuffer(buffer, length))
                    :(0 != X86Service.SecurityReadBuffer(buffer, length))
                ;
        }

        /// <summary>
        /// Same routing and nonzero-to-true rule as ReadBuffer, through WriteBuffer.
        /// </summary>
        public static unsafe bool WriteBuffer(void* buffer, int length)
        {
            return (Is64BitOS())
                ? (0 != X64Service.SecurityWriteBuffer(buffer, length))
                    :(0 != X86Service.SecurityWriteBuffer(buffer, length))
                ;
        }

        /// <summary>
        /// On either path product is passed by reference, so fields set by the native Login show up
        /// in the caller's variable.
        /// </summary>
        public static bool Login(ref ProductInfo product, string password)
        {
            return (Is64BitOS())
                ? (0 != X64Service.SecurityLogin(ref product, password))
                    :(0 != X86Service.SecurityLogin(ref product, password))
                ;
        }

        public static bool Check()
        {
            return (Is64BitOS())
                ? (0 != X64Service.SecurityCheck())
                    :(0 != X86Service.SecurityCheck())
                ;
        }

        /// <summary>
        /// Same nonzero-to-true rule as Check, through the SuperCheck entry point.
        /// </summary>
        public static bool SuperCheck()
        {
            return (Is64BitOS())
                ? (0 != X64Service.SecuritySuperCheck())
                    :(0 != X86Service.SecuritySuperCheck())
                ;
        }

        /// <summary>
        /// buffer arrives as a raw pointer, so the memory must stay fixed for the call, either by a
        /// fixed block or by unmanaged allocation.
        /// </summary>
        public static unsafe bool Encrypt(void* buffer, int length)
        {
            return (Is64BitOS())
                ? (0 != X64Service.SecurityEncrypt(buffer, length))
                    :(0 != X86Service.SecurityEncrypt(buffer, length))
                ;
        }

        /// <summary>
        /// Same contract as Encrypt, through the Decrypt entry point.
        /// </summary>
        public static unsafe bool Decrypt(void* buffer, int length)
        {
            return (Is64BitOS())
                ? (0 != X64Service.SecurityDecrypt(buffer, length))
                    :(0 != X86Service.SecurityDecrypt(buffer, length))
                ;
        }
        
        /// <summary>
        /// Asks the native CreateAction for an object of the given version and returns it as
        /// IAction. A failure HRESULT throws through ThrowExceptionForHR. A successful call whose
        /// object does not implement IAction yields null because of the as cast.
        /// </summary>
        public static IAction CreateAction(int version)
        {
            IAction action = null;
            
            // IHardwareObj is an alias of System.Object, so obj holds whatever the marshaller
            // produced for the interface.
            IHardwareObj obj;
            
            if(Is64BitOS())
            {
                Marshal.ThrowExceptionForHR(X64Service.CreateActionX64(out obj, version));
            }
            else
            {
                Marshal.ThrowExceptionForHR(X86Service.CreateActionX86(out obj, version));
            }
            


            action = obj as IAction;

            return action;
        }

        /// <summary>
        /// Although it shares a name with the other overload, this one calls the DogRW module's
        /// CheckUPdateValid2 with the handle. It returns the native int unchanged and updates day
        /// in place.
        /// </summary>
        public static int CheckUPdateValid(int handle, string version, ref int day)
        {
            return (Is64BitOS())
                ? X64Service.CheckUPdateValid2(handle, version, ref day)
                    :X86Service.CheckUPdateValid2(handle, version, ref day);
        }

        /// <summary>
        /// Marshal.PtrToStringAnsi returns null for a zero pointer, so this method can return null.
        /// </summary>
        public static string GetLastCheckError()
        {
            IntPtr ptr = (Is64BitOS())
                ? X64Service.SecurityGetLastCheckError()
                    :X86Service.SecurityGetLastCheckError()
                ;
            string s = Marshal.PtrToStringAnsi(ptr);

            return s;
        }

        /// <summary>
        /// Same nonzero-to-true rule, through IsLastCheckError.
        /// </summary>
        public static bool IsLastCheckError()
        {
            return (Is64BitOS())
                ? (0 != X64Service.SecurityIsLastCheckError())
                    :(0 != X86Service.SecurityIsLastCheckError())
                ;
        }
        
        /// <summary>
        /// Always passes 1 as writeFirstUseDate; data is filled in place and the native int is
        /// returned as is.
        /// </summary>
        public static int ReadRegisterData2(ref RegisterData data)
        {
            return (Is64BitOS())
                ? X64Service.ReadRegisterData2(ref data, 1)
                    : X86Service.ReadRegisterData2(ref data, 1);
        }
        
        /// <summary>
        /// Forwards to DogRW's CheckUPdateValid; days is passed by reference and comes back as that
        /// function's Force output.
        /// </summary>
        public static int CheckUPdateValid(string version, ref int days)
        {
            return (Is64BitOS())
                ? X64Service.CheckUPdateValid(version, ref days)
                    :X86Service.CheckUPdateValid(version, ref days
                        );
        }
        
        /// <summary>
        /// Copies p1 and p2 into two unmanaged blocks sized by Marshal.SizeOf and runs SecOp on
        /// those pointers. It then reads both blocks back into p1 and p2 even when SecOp returns
        /// nonzero, and frees both blocks in finally. Each type argument needs a marshalable
        /// layout, or Marshal.SizeOf throws. For example, GetCertInfo passes a CertInfo and an
        /// ErrorInfo, and after the call both hold what the native code wrote.
        /// </summary>
        public static int InvokeSecOp<T1, T2>(int opCode, ref T1 p1, ref T2 p2, int handle)
        {
            int sz1 = Marshal.SizeOf(p1);
            IntPtr ptr1 = Marshal.AllocHGlobal(sz1);
            // fDeleteOld is false because the block comes fresh from AllocHGlobal and holds no
            // earlier structure to release.
            Marshal.StructureToPtr(p1, ptr1, false);

            int sz2 = Marshal.SizeOf(p2);
            IntPtr ptr2 = Marshal.AllocHGlobal(sz2);
            Marshal.StructureToPtr(p2, ptr2, false);

            try
            {
                int ret = (Is64BitOS())
                    ? X64Service.SecOp(opCode, ptr1, ptr2, handle)
                        :X86Service.SecOp(opCode, ptr1, ptr2, handle);

                // The read-back gives ref its effect: without it the native writes would stay in
                // unmanaged memory and be lost at FreeHGlobal.
                p1 = (T1) Marshal.PtrToStructure(ptr1, typeof (T1));
                p2 = (T2) Marshal.PtrToStructure(ptr2, typeof (T2));

                return ret;
            }
            finally
            {
                // Runs whether SecOp returns or throws; by then the read-back values are managed
                // copies.
                Marshal.FreeHGlobal(ptr1);
                Marshal.FreeHGlobal(ptr2);
            }
        }

        /// <summary>
        /// Returns a filled CertInfo only when Login succeeds, SecOp returns 0 and the ErrorInfo it
        /// filled reports ErrorCode 0; any other outcome gives null.
        /// </summary>
        public static CertInfo? GetCertInfo(int handle)
        {
            ProductInfo product = new ProductInfo
                                      {
                                        ProductSeries = "511"
                                      };

            // Login runs first here; SecOp is called with the handle only after it succeeds.
            bool success = Login(ref product, "<product-login-password>");

            if(!success)return null;

            CertInfo certInfo = new CertInfo();
            ErrorInfo err = new ErrorInfo();

            // certInfo starts as a default structure, and InvokeSecOp's read-back overwrites both
            // arguments.
            int ret = InvokeSecOp(15, ref certInfo, ref err, handle);

            // A zero return alone is not enough; the error code carried back in err must also be
            // zero.
            if(ret != 0 || err.ErrorCode != 0)
            {
                return null;
            }

            return certInfo;
        }
    }
}
