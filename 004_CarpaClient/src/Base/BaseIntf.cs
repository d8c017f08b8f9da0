/*
 * Declares two service contracts whose methods return nothing and hand their results to a
 * WebServiceSucceedEventHandler callback instead. Both declare getAtypesLimits with the same
 * signature, so one class implementing both can satisfy both with a single public method.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Net;
using System.Windows.Browser;
using Carpa.Collections;


namespace CarpaClient.Base
{
    public interface BaseIntf
    {
        void BaseDelete(IHashObject obj, String pagerId, WebServiceSucceedEventHandler<Boolean> onSuccess);

        /// <summary>
        /// showStopped is the one extra argument that sets BaseStop apart from BaseStart and
        /// BaseDelete.
        /// </summary>
        void BaseStop(IHashObject obj, String pagerId, Boolean showStopped, WebServiceSucceedEventHandler<Boolean> onSuccess);

        void BaseStart(IHashObject obj, String pagerId, WebServiceSucceedEventHandler<Boolean> onSuccess);

        void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result);
    }

    public interface BaseLayerIntf
    {
        void GetPath(String typeid, WebServiceSucceedEventHandler<String> onSuccess);
        void CheckView(string parid, WebServiceSucceedEventHandler<IHashObject> result);
        void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result);
    }
}
