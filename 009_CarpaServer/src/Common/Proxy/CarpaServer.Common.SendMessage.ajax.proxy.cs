/*
 * Proxy for the SendMessage ajax path. It derives from WebServiceProxy, not PageServiceProxy. Each
 * call names a remote method by string and packs its arguments into a HashObject keyed by
 * parameter name, while AccVerify and AQAccFeeInfo send an empty HashObject. AccVerify,
 * AQAccFeeInfo and AQSendMulti each have a callback form and a form that returns the result
 * directly. AQAccVerify, singleSend and AQCustomSend exist only with a callback.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    public class SendMessageProxy : WebServiceProxy
    {
        public SendMessageProxy()
            : base("CarpaServer/CarpaServer.Common.SendMessage.ajax")
        {
        }
        public void AccVerify(
            WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            // There are no arguments, but an empty HashObject is still passed, so the request
            // carries no named parameters.
            Invoke(
                "AccVerify",
                new HashObject(),
                onSuccess,
                null);
        }
        public Boolean AccVerify()
        {
            return Invoke<Boolean>(
                "AccVerify",
                new HashObject());
        }
        /// <summary>
        /// Account and Password go to the server as String values under keys that keep their
        /// capitalised spelling, and these keys must match the server's parameter names exactly.
        /// </summary>
        public void AQAccVerify(
            String Account,
            String Password,
            WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            Invoke(
                "AQAccVerify",
                new HashObject(
                    new String[] { "Account", "Password" },
                    new Object[] { Account, Password }),
                onSuccess,
                null);
        }
        public void AQAccFeeInfo(
            WebServiceSucceedEventHandler<Int32> onSuccess)
        {
            Invoke(
                "AQAccFeeInfo",
                new HashObject(),
                onSuccess,
                null);
        }
        /// <summary>
        /// Direct form of the fee query; the Int32 from Invoke&lt;Int32&gt; is returned to the
        /// caller as is.
        /// </summary>
        public Int32 AQAccFeeInfo()
        {
            return Invoke<Int32>(
                "AQAccFeeInfo",
                new HashObject());
        }
        /// <summary>
        /// The string "singleSend" keeps the lower-case spelling of the method name. Its reply is a
        /// String, whereas AQCustomSend and AQSendMulti reply with a Boolean.
        /// </summary>
        public void singleSend(
            String RecvNos,
            String Content,
            WebServiceSucceedEventHandler<String> onSuccess)
        {
            Invoke(
                "singleSend",
                new HashObject(
                    new String[] { "RecvNos", "Content" },
                    new Object[] { RecvNos, Content }),
                onSuccess,
                null);
        }
        public void AQCustomSend(
            String RecvNos,
            String Content,
            String Content1,
            String Content2,
            WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            Invoke(
                "AQCustomSend",
                new HashObject(
                    new String[] { "RecvNos", "Content", "Content1", "Content2" },
                    new Object[] { RecvNos, Content, Content1, Content2 }),
                onSuccess,
                null);
        }
        /// <summary>
        /// AQSendMulti sends the same four fields as AQCustomSend plus Comment. The direct-return
        /// overload below builds an identical HashObject, so a key added to one overload must be
        /// added to the other.
        /// </summary>
        public void AQSendMulti(
            String RecvNos,
            String Content,
            String Content1,
            String Content2,
            String Comment,
            WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
            Invoke(
                "AQSendMulti",
                new HashObject(
                    new String[] { "RecvNos", "Content", "Content1", "Content2", "Comment" },
                    new Object[] { RecvNos, Content, Content1, Content2, Comment }),
                onSuccess,
                null);
        }
        public Boolean AQSendMulti(
            String RecvNos,
            String Content,
            String Content1,
            String Content2,
            String Comment)
        {
            return Invoke<Boolean>(
                "AQSendMulti",
                new HashObject(
                    new String[] { "RecvNos", "Content", "Content1", "Content2", "Comment" },
                    new Object[] { RecvNos, Content, Content1, Content2, Comment }));
        }
    }
}
