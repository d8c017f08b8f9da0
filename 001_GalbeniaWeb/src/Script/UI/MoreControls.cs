using System;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.SessionState;

namespace Galbenia.Web.Script.UI
{
    /// <summary>
    /// A text box for the code shown in the picture beside it (Galbenia.Web.UI.VerificationCode, at
    /// _Sys/UI/VerificationCode.gspx, draws the picture and keeps the code in the session).
    /// </summary>
    public class VerificationCode : TextEdit
    {
        private const string SessionKeyPrefix = "__VerificationCode_";

        protected override string GetScriptTypeName() { return "VerificationCode"; }

        internal static string GetVerificationCodeSessionKey(string id)
        {
            return SessionKeyPrefix + id;
        }

        internal static void SetLastValue(HttpSessionState session, string id, string value)
        {
            session[GetVerificationCodeSessionKey(id)] = value;
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            base.EndRender(writer);
            writer.WriteInlineImage(PageTag.SysUIRootPath + "VerificationCode.gspx?id=" + HttpUtility.UrlEncode(ClientID));
        }
    }

    /// <summary>
    /// A Flash movie (object element) with its flash variables.
    /// </summary>
    internal sealed class Flash
    {
        private readonly string width, height, movie, flashVars;

        internal Flash(string width, string height, string movie, string flashVars)
        {
            this.width = width;
            this.height = height;
            this.movie = movie;
            this.flashVars = flashVars;
        }

        internal bool WriteCodeBase { get; set; }

        internal string ID { get; set; }

        internal void Render(HtmlTextWriter writer)
        {
            writer.WriteBeginObject();
            writer.WriteIdAttribute(ID);
            writer.WriteAttribute("classid", "clsid:d27cdb6e-ae6d-11cf-96b8-444553540000");
            if (WriteCodeBase)
            {
                writer.WriteAttribute("codebase", "http://fpdownload.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=8,0,0,0");
            }
            writer.WriteWidthAttribute(width);
            writer.WriteHeightAttribute(height);
            foreach (string[] param in new[] { new[] { "movie", movie }, new[] { "flashvars", flashVars }, new[] { "wmode", "transparent" } })
            {
                writer.WriteBeginInlineTag("param");
                writer.WriteNameAttribute(param[0]);
                writer.WriteValueAttribute(param[1]);
                writer.WriteEndInlineTag();
            }
            writer.WriteEndTag();
        }
    }

    /// <summary>
    /// A skin: the assembly whose resources hold it, and its folder there.
    /// </summary>
    public sealed class SkinInfo
    {
        private readonly Assembly assembly;
        private readonly string skinPath;

        public SkinInfo(Assembly assembly, string skinPath)
        {
            this.assembly = assembly;
            this.skinPath = skinPath.EndsWith("/") ? skinPath : skinPath + "/";
        }

        public Assembly Assembly { get { return assembly; } }

        public string SkinPath { get { return skinPath; } }
    }

    /// <summary>
    /// The skins that assemblies register by name; a page whose skin is not registered uses the
    /// framework's own skin folder.
    /// </summary>
    public static class ThemeManager
    {
        private static readonly Hashtable skins = Hashtable.Synchronized(new Hashtable(StringComparer.OrdinalIgnoreCase));

        public static void RegisterSkin(string name, Assembly assembly, string skinPath)
        {
            if (String.IsNullOrEmpty(name)) throw new ArgumentNullException("name");
            skins[name] = new SkinInfo(assembly, skinPath);
        }

        public static bool TryGetSkin(string name, out SkinInfo skin)
        {
            skin = String.IsNullOrEmpty(name) ? null : skins[name] as SkinInfo;
            return skin != null;
        }
    }

    /// <summary>
    /// The QQ status and chat link of a user.
    /// </summary>
    internal sealed class EmbeddedQQ : IEmbeddedIM
    {
        private readonly IMStatusTag tag;

        internal EmbeddedQQ(IMStatusTag tag)
        {
            this.tag = tag;
        }

        public string IMName { get { return "QQ"; } }

        /// <summary>
        /// With no tag (a column's template), "{0}" stands where the account goes.
        /// </summary>
        public string GeneratorEmbeddedHtml()
        {
            string account = tag != null ? HttpUtility.UrlEncode(tag.QQ) : "{0}";
            return "<a target=\"_blank\" href=\"tencent://message/?uin=" + account + "\" class=\"IMQQ\" title=\"QQ " + account + "\"></a>";
        }
    }

    /// <summary>
    /// The AliWangWang status and chat link of a user.
    /// </summary>
    internal sealed class EmbeddedAliIM : IEmbeddedIM
    {
        private readonly IMStatusTag tag;

        internal EmbeddedAliIM(IMStatusTag tag)
        {
            this.tag = tag;
        }

        public string IMName { get { return "AliIM"; } }

        public string GeneratorEmbeddedHtml()
        {
            string account = tag != null ? HttpUtility.UrlEncode(tag.AliIM) : "{0}";
            return "<a target=\"_blank\" href=\"aliim:sendmsg?touid=" + account + "\" class=\"IMAliIM\" title=\"" + account + "\"></a>";
        }
    }
}
