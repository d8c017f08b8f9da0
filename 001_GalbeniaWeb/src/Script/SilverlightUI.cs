/*
 * Tracks which Silverlight .xap package a session was given and its version, so later requests can
 * tell when the file on disk has changed. AddVersionTag derives a tag from the file's last write
 * time, saves the file and tag in session, and appends the tag to the URL as ?v=.
 * CheckXapHasNewVersion recomputes the tag for the saved file and compares it with the stored one.
 * A separate helper reads back a verification code kept in session.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Galbenia.Web.Common;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 显示和 Silverlight 相关的一些工具方法
    /// </summary>
    public static class SilverlightUI
    {
        private const string XapKey = "__Xap";
        private const string XapVersionKey = "__XapVersion";

        /// <summary>
        /// 获得上一次用于用于验证码的校验值
        /// </summary>
        public static string GetLastVerificationCode(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException("id");
            }
            HttpContext context = HttpContext.Current;
            if (context == null || context.Request == null)
            {
                throw new ArgumentException("HttpContext.Current");
            }
            string key = UI.VerificationCode.GetVerificationCodeSessionKey(id);
            // Returns null when no code has been stored for this id in the session.
            return (string)context.Session[key];
        }

        internal static string AddVersionTag(string xap, HttpSessionState session)
        {
            // When xap is empty or the file does not exist, the URL comes back unchanged and the
            // session is left untouched.
            int? versionTag = GetVersionTag(xap);
            if (!versionTag.HasValue)
            {
                return xap;
            }
            SaveXapVersion(session, xap, versionTag.Value);
            return string.Format("{0}?v={1}", xap, versionTag);
        }

        private static int? GetVersionTag(string xap)
        {
            if (string.IsNullOrEmpty(xap))
                return null;
            // xap is resolved relative to the application base directory, with forward slashes
            // turned into backslashes.
            string fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, xap.Replace('/', '\\'));
            if (!File.Exists(fullPath))
                return null;
            DateTime lastmod = File.GetLastWriteTime(fullPath);
            // Sub-second precision is dropped, so the tag depends only on the time to the whole
            // second.
            DateTime d = new DateTime(lastmod.Year, lastmod.Month, lastmod.Day, lastmod.Hour, lastmod.Minute, lastmod.Second);
            return InternalUtils.GetVersionTag(d);
        }

        private static void SaveXapVersion(HttpSessionState session, string xap, int versionTag)
        {
            if (session == null)
                return;
            session[XapKey] = xap;
            session[XapVersionKey] = versionTag;
        }

        /// <summary>
        /// 检测 xap 是否有更新（比当前 session 保存的版本号要新），仅在当前线程的 session 中检测
        /// </summary>
        public static bool CheckXapHasNewVersion()
        {
            HttpContext context = HttpContext.Current;
            if (context == null || context.Session == null)
            {
                return false;
            }
            HttpSessionState session = context.Session;
            object oXapFile = session[XapKey];
            object oVersionTag = session[XapVersionKey];
            if (oXapFile == null || oVersionTag == null)
            {
                return false;
            }
            int? cur = GetVersionTag(oXapFile as string);
            if (!cur.HasValue)
            {
                return false;
            }
            // Any difference counts as a new version, including a file with an older timestamp.
            return cur.Value != Convert.ToInt32(oVersionTag);
        }
    }
}
