/*
 * Proxy for the UFOTempleManagerService path that handles template categories and templates:
 * listing, export, existence checks, deletion, sharing and copying. Each method is callback-only
 * and packs its arguments into a HashObject, with key literals and values written in matching
 * order. It then passes that object, the method name literal, onSuccess and null to the inherited
 * Invoke. The class keeps no fields, so any order between calls, such as checking IsExsite before
 * DeleteTemple, is left to the caller.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.UFO.Proxy{

    public class UFOTempleManagerServiceProxy : Carpa.Net.PageServiceProxy
    {
        public UFOTempleManagerServiceProxy()
            : base("CarpaServer/CarpaServer.UFO.UFOTempleManagerService.ajax")
        {
        }
        /// <summary>
        /// Same method name literal and shape as the call in UFOReportDataServiceProxy, but it goes
        /// to this proxy's own ajax path.
        /// </summary>
        public void GetReportCategoryDataSource(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList > onSuccess)
        {
            this.Invoke<System.Collections.IList >("GetReportCategoryDataSource",new Carpa.Collections.HashObject(), onSuccess, null);
        }

        public void DoExport(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject > onSuccess)
        {
            this.Invoke<Carpa.Collections.IHashObject>("DoExport",new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
        }

        public void IsExsite(int id, Carpa.Net.WebServiceSucceedEventHandler<bool > onSuccess)
        {
            this.Invoke<bool>("IsExsite",new Carpa.Collections.HashObject(new string[]{"id"}, new object[]{id}), onSuccess, null);
        }

        public void DeleteCategory(string typeid, Carpa.Net.WebServiceSucceedEventHandler<string > onSuccess)
        {
            this.Invoke<string>("DeleteCategory",new Carpa.Collections.HashObject(new string[]{"typeid"}, new object[]{typeid}), onSuccess, null);
        }

        /// <summary>
        /// Sends the int id together with the template name and category id as strings. Their keys
        /// keep the spellings templename and categorid.
        /// </summary>
        public void DeleteTemple(int id, string templename, string categorid, Carpa.Net.WebServiceSucceedEventHandler<bool > onSuccess)
        {
            this.Invoke<bool>("DeleteTemple",new Carpa.Collections.HashObject(new string[]{"id","templename","categorid"}, new object[]{id,templename,categorid}), onSuccess, null);
        }

        /// <summary>
        /// The whole par object is sent under the key "par", and an IHashObject comes back through
        /// onSuccess.
        /// </summary>
        public void doUpdate_ShareOrNot_Templet(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject > onSuccess)
        {
            this.Invoke<Carpa.Collections.IHashObject>("doUpdate_ShareOrNot_Templet",new Carpa.Collections.HashObject(new string[]{"par"}, new object[]{par}), onSuccess, null);
        }

        /// <summary>
        /// Here isShare is an int alongside the category id string, and the outcome is a bool.
        /// </summary>
        public void ShareTemple(int id, string templecategoryid, int isShare, Carpa.Net.WebServiceSucceedEventHandler<bool > onSuccess)
        {
            this.Invoke<bool>("ShareTemple",new Carpa.Collections.HashObject(new string[]{"id","templecategoryid","isShare"}, new object[]{id,templecategoryid,isShare}), onSuccess, null);
        }

        /// <summary>
        /// The four keys are paired by order with id, templeName, templecategoryid and classid, so
        /// reordering one array without the other would send mismatched values.
        /// </summary>
        public void CopyTemple(int id, string templeName, string templecategoryid, int classid, Carpa.Net.WebServiceSucceedEventHandler<bool > onSuccess)
        {
            this.Invoke<bool>("CopyTemple",new Carpa.Collections.HashObject(new string[]{"id","templeName","templecategoryid","classid"}, new object[]{id,templeName,templecategoryid,classid}), onSuccess, null);
        }


    }}
