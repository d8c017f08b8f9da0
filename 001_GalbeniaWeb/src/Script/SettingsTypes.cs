using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// Report defaults that the application fills in: Settings.ReportInit.
    /// </summary>
    public interface IReportInit
    {
        void SetReportParams(ReportParams reportParams);

        void AddMasterFields(IHashObject fields);
    }

    [Serializable]
    public class ReportParams
    {
        /// <summary>
        /// Print without the print dialog.
        /// </summary>
        public bool QuickPrint { get; set; }
    }

    /// <summary>
    /// Data that the client keeps between pages; sent again only when its version moves on
    /// (Settings.InvalidateClientCache).
    /// </summary>
    public interface IClientCacheProvider
    {
        object GetData();
    }

    public interface IClientSpeedLogger
    {
        void LogClientSpeed(HashObject data);
    }

    public interface IClientInfoLogger
    {
        void LogClientInfo(HashObject data);
    }

    /// <summary>
    /// Told when a DbHelper comes into use and when it is disposed, to watch for helpers that a
    /// thread keeps too long.
    /// </summary>
    public interface IDbHelperThreadUsageTracker
    {
        void BeginUsage(DbHelper dbHelper);

        void EndUsage(DbHelper dbHelper);
    }

    /// <summary>
    /// The appSettings of Web.config, typed. A missing or unreadable value gives the default.
    /// </summary>
    public static class AppSettings
    {
        public static string GetString(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Int32.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public static bool GetBool(string key)
        {
            bool value;
            return Boolean.TryParse(GetString(key), out value) && value;
        }
    }
}
