/*
 * Proxy for turning POS receipts into sales bills. Three check methods take a POS receipt id, and
 * one conversion method takes a bill collection. Each method exists twice: one form passes the
 * typed result to a callback, and the other returns it from Invoke. Both forms of a method build
 * the same method name, key and value, so any rename must be made in both. The checks report bool
 * or int results, and the conversion returns an IHashObject.
 */
namespace CarpaServer.QP.Pose.Proxy
{
    public class PoseBalanceToBillServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PoseBalanceToBillServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PoseBalanceToBillService.ajax") {}

        /// <summary>
        /// 检查是否有错误的基础资料
        /// </summary>
        /// <param name="posvchid">POS小票ID</param>
        public void CheckBaseInfoIsWrong(string posvchid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The receipt id is sent as a string under the key posvchid, and the bool answer goes
            // to the callback.
            var m = "CheckBaseInfoIsWrong";
            var p = new string[] { "posvchid" };
            var v = new object[] { posvchid };

            Invoke<bool>(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }

        /// <summary>
        /// 检查是否有错误的基础资料
        /// </summary>
        /// <param name="posvchid">POS小票ID</param>
        public bool CheckBaseInfoIsWrong(string posvchid)
        {
            // Returning form of the same check; the bool comes straight from Invoke<bool>.
            var m = "CheckBaseInfoIsWrong";
            var p = new string[] { "posvchid" };
            var v = new object[] { posvchid };

            return Invoke<bool>(m, new Carpa.Collections.HashObject(p, v));
        }

        /// <summary>
        /// 检查VIP信息是否正确，不正确则返回True
        /// </summary>
        public void CheckVipIsWrong(string posvchid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This uses the same key posvchid as the base info check, so one receipt id serves all
            // three checks in this class.
            var m = "CheckVipIsWrong";
            var p = new string[] { "posvchid" };
            var v = new object[] { posvchid };

            Invoke<bool>(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }

        /// <summary>
        /// 检查VIP信息是否正确，不正确则返回True
        /// </summary>
        public bool CheckVipIsWrong(string posvchid)
        {
            // Returns the bool from Invoke<bool> directly instead of using a callback.
            var m = "CheckVipIsWrong";
            var p = new string[] { "posvchid" };
            var v = new object[] { posvchid };

            return Invoke<bool>(m, new Carpa.Collections.HashObject(p, v));
        }

        /// <summary>
        /// 检查购买日期是否已超过会员卡有效期（仅VIP类型的卡），返回超过的天数
        /// </summary>
        /// <param name="posvchid">POS小票ID</param>
        public void CheckPassDate(string posvchid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The result is declared as int, so the callback receives a whole number rather than a
            // bool like the other two checks.
            var m = "CheckPassDate";
            var p = new string[] { "posvchid" };
            var v = new object[] { posvchid };

            Invoke<int>(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }

        /// <summary>
        /// 检查购买日期是否已超过会员卡有效期（仅VIP类型的卡），返回超过的天数
        /// </summary>
        /// <param name="posvchid">POS小票ID</param>
        public int CheckPassDate(string posvchid)
        {
            // Returning form of CheckPassDate, giving the same int as the callback form.
            var m = "CheckPassDate";
            var p = new string[] { "posvchid" };
            var v = new object[] { posvchid };

            return Invoke<int>(m, new Carpa.Collections.HashObject(p, v));
        }

        /// <summary>
        /// 返回一个销售单并为单据赋值
        /// </summary>
        /// <param name="bill">源单据</param>
        public void ReturnPosToSaleBill(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // The source bill goes as one value under the key bill, and an IHashObject comes back.
            var m = "ReturnPosToSaleBill";
            var p = new string[] { "bill" };
            var v = new object[] { bill };

            Invoke<Carpa.Collections.IHashObject>(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }

        /// <summary>
        /// 返回一个销售单并为单据赋值
        /// </summary>
        /// <param name="bill">源单据</param>
        public Carpa.Collections.IHashObject ReturnPosToSaleBill(Carpa.Collections.IHashObject bill)
        {
            // Returning form; the IHashObject from Invoke is handed straight back to the caller.
            var m = "ReturnPosToSaleBill";
            var p = new string[] { "bill" };
            var v = new object[] { bill };

            return Invoke<Carpa.Collections.IHashObject>(m, new Carpa.Collections.HashObject(p, v));
        }
    }
}
