/*
 * Proxy for the UFOReportDataService path that lists categories, looks up a report by name,
 * deletes reports and changes their sharing. Every call is callback-only: it passes onSuccess and
 * null to the inherited Invoke, and the result is typed per method.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.UFO.Proxy{

    public class UFOReportDataServiceProxy : Carpa.Net.PageServiceProxy
    {
        public UFOReportDataServiceProxy()
            : base("CarpaServer/CarpaServer.UFO.UFOReportDataService.ajax")
        {
        }
        /// <summary>
        /// Sends no arguments. The result is a non-generic IList whose items the callback must
        /// cast.
        /// </summary>
        public void GetReportCategoryDataSource(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList > onSuccess)
        {
            this.Invoke<System.Collections.IList >("GetReportCategoryDataSource",new Carpa.Collections.HashObject(), onSuccess, null);
        }

        public void GetReportID(string name, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject > onSuccess)
        {
            this.Invoke<Carpa.Collections.IHashObject>("GetReportID",new Carpa.Collections.HashObject(new string[]{"name"}, new object[]{name}), onSuccess, null);
        }

        public void DeleteReport(int id, Carpa.Net.WebServiceSucceedEventHandler<int > onSuccess)
        {
            this.Invoke<int>("DeleteReport",new Carpa.Collections.HashObject(new string[]{"id"}, new object[]{id}), onSuccess, null);
        }

        /// <summary>
        /// Both id and isShare are ints, and the server's bool outcome arrives through onSuccess.
        /// </summary>
        public void ShareReport(int id, int isShare, Carpa.Net.WebServiceSucceedEventHandler<bool > onSuccess)
        {
            this.Invoke<bool>("ShareReport",new Carpa.Collections.HashObject(new string[]{"id","isShare"}, new object[]{id,isShare}), onSuccess, null);
        }


    }}
