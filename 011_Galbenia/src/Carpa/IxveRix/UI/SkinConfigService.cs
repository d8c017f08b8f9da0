/*
 * Stores and reads skin configurations for the page. SaveSkin writes the posted hash under the key
 * "Skin" in a JSON file store named "SkinConfig". All reads go through GetAllSkin, which takes the
 * hash held by the client cache provider registered as "__SkinConfig". GetAllSkinName and
 * GetCurrentSkin walk that hash, where each entry is itself a hash carrying a "skinName" value.
 */
using System.Web;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;

namespace Carpa.IxveRix.UI
{
    public class SkinConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 保存皮肤配置
        /// </summary>
        [WebMethod]
        public void SaveSkin(IHashObject data)
        {
            UIConfigJsonFileStore store = new UIConfigJsonFileStore("SkinConfig");
            store.SaveData("Skin", data);
        }

        /// <summary>
        /// 获取所有皮肤
        /// </summary>
        [WebMethod]
        public IHashObject GetAllSkinName()
        {
            IHashObject allSkins = GetAllSkin();
            IHashObject skinName = new HashObject();
            // When the provider holds no data, callers get an empty hash here, while
            // GetCurrentSkin returns null in the same case.
            if (allSkins == null)
            {
                return skinName;
            }
            foreach (string key in allSkins.Keys)
            {
                // The result maps each entry's key to that entry's "skinName" value, and each
                // entry must be a HashObject for the cast to succeed.
                skinName.Add(key, ((HashObject)allSkins[key])["skinName"]);
            }
            return skinName;
        }

        /// <summary>
        /// 获取当前皮肤配置
        /// </summary>
        [WebMethod]
        public IHashObject GetCurrentSkin(string skinFlag)
        {
            IHashObject allSkins = GetAllSkin();
            IHashObject skinConfig = null;
            if (allSkins == null)
            {
                return skinConfig;
            }
            foreach (string key in allSkins.Keys)
            {
                // The first entry whose "skinName" equals skinFlag wins. If nothing matches, the
                // result stays null.
                if (skinFlag == ((HashObject)allSkins[key])["skinName"].ToString())
                {
                    skinConfig = (HashObject)allSkins[key];
                    break;
                }
            }
            return skinConfig;
        }

        /// <summary>
        /// 获取所有皮肤配置
        /// </summary>
        [WebMethod]
        public IHashObject GetAllSkin()
        {
            // The provider's data is cast straight to IHashObject, so it must be stored in that
            // shape.
            IClientCacheProvider store = Settings.ClientCacheProviders["__SkinConfig"];
            return (IHashObject)store.GetData();
        }
    }
}
