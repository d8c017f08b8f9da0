/*
 * Fetches registration info from the server and caches the customer name and the dog number in
 * static fields. Either getter calls the service when its own field is null or empty and fills
 * both fields, so the other getter can reuse them afterwards.
 */
using Carpa.Collections;
using CarpaServer.Plug.Proxy;

namespace CarpaClient.Plug
{
    /// <summary>
    /// 验证框架的帮助类
    /// </summary>
    public class ValidateHelper
    {
        private static string _dognumber;
        private static string _customername;

        /// <summary>
        /// 获取客户单位
        /// </summary>
        /// <returns></returns>
        public static string GetCustomername()
        {
            // An empty value from the server leaves the field empty, so the service is called
            // again on the next request.
            if (string.IsNullOrEmpty(_customername))
            {
                ValidateHelperServiceProxy helper = new ValidateHelperServiceProxy();
                IHashObject register = helper.GetRegisterInfo();
                _dognumber = register.GetValue<string>("strDogID");
                _customername = register.GetValue<string>("strRegClientName");
            }
            return _customername;
        }

        /// <summary>
        /// 获取序列号
        /// </summary>
        /// <returns></returns>
        public static string GetDogNumber()
        {
            if (string.IsNullOrEmpty(_dognumber))
            {
                ValidateHelperServiceProxy helper = new ValidateHelperServiceProxy();
                IHashObject register = helper.GetRegisterInfo();
                _dognumber = register.GetValue<string>("strDogID");
                _customername = register.GetValue<string>("strRegClientName");
            }
            return _dognumber;
        }
    }
}
