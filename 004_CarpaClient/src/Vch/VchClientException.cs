/*
 * Defines an exception that carries the hash object describing an error, uses its message entry as
 * the exception message and exposes the whole object through Result. CreateError builds such an
 * object on the client with type "number" and the given message, so errors raised on the client
 * also carry a Result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Controls;
using CarpaServer.vch.Proxy;
using AppUtils = CarpaClient.AppUtils;
using CarpaClient;

namespace CarpaClient.vch {
    /// <summary>
    /// vch客户端专用异常类型
    /// </summary>
    public class VchClientException : Exception {
        /// <summary>
        /// Set only by the constructors; Result has no setter.
        /// </summary>
        private IHashObject result;

        /// <summary>
        /// 服务器返回的异常原始值
        /// </summary>
        public IHashObject Result {
            get {
                return result;
            }
        }

        /// <summary>
        /// 用服务器返回的异常原始值来初始化
        /// </summary>
        /// <param name="result">服务器返回的异常原始值</param>
        public VchClientException(IHashObject result) : base((string)result["message"]) {
            // The base message comes from result["message"] through a string cast, which fails for
            // a non-string value.
            this.result = result;
        }

        /// <summary>
        /// 用服务器返回的异常原始值来初始化
        /// </summary>
        /// <param name="result">服务器返回的异常原始值</param>
        /// <param name="innerException">内部异常</param>
        public VchClientException(IHashObject result, Exception innerException) : base((string)result["message"], innerException) {
            this.result = result;
        }

        /// <summary>
        /// 创建一个vch客户端异常
        /// </summary>
        /// <param name="message">描述信息</param>
        /// <param name="innerException">内部异常</param>
        /// <returns>vch客户端异常</returns>
        public static VchClientException CreateError(string message,Exception innerException) {
            // The object gets only type and message entries; innerException is passed through
            // unchanged.
            IHashObject result = new HashObject();
            result["type"] = "number";
            result["message"] = message;
            return new VchClientException(result, innerException);
        }
    }
}
