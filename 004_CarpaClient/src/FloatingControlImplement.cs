/*
 * Places bill-state stamp images on a form as FloatingImgControl controls, one control per screen
 * position. Each static method owns one position from CreateImagePath: it builds a control name
 * from the prefix plus x and y, removes any control with that name through ClearPopup, and, only
 * if the state fits that position, creates an instance and calls Initialize. Initialize builds the
 * state-to-image map, creates the control from the form and gives it the URL, position and name,
 * so later calls find and replace the same control by that name. Instances carry the form, an
 * optional bill UI and the state to show.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Controls;
using Galbenia.Common;

namespace CarpaClient
{
    /// <summary>
    /// Each instance creates one stamp; the static helpers make a short-lived instance per call and
    /// keep no reference to it.
    /// </summary>
    public class FloatingControlImplement
    {
        /// <summary>
        /// Every stamp name starts with this prefix followed by its x and y, e.g. "FloatControl" +
        /// 270 + 5 gives "FloatControl2705".
        /// </summary>
        private static string _prefix = "FloatControl";
        private GoodsBillUI _pack;
        private Galbenia.Windows.Controls.Form _form;
        private FloatingImgControl imgFloating;

        /// <summary>
        /// State-to-image-URL map, built only by CreateImageList, so it is null until Initialize
        /// runs.
        /// </summary>
        private Dictionary<BillState, string> Imglist;

        /// <summary>
        /// Chooses the image in GetImageUrl; set before calling Initialize.
        /// </summary>
        public BillState CurrBillState { get; set; }

        /// <summary>
        /// 引用单据的模块名称
        /// </summary>
        public string ReferenceName { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        public FloatingControlImplement()
        { }

        /// <summary>
        /// 提供给单据UI窗体的构造函数，为了获取相关引用
        /// </summary>
        /// <param name="pack">UI界面</param>
        public FloatingControlImplement(GoodsBillUI pack)
        {
            //将窗体传给浮动容器
            this._pack = pack;
            // The form is taken from the bill UI, so pack must not be null.
            this._form = _pack.Form;
        }

        /// <summary>
        /// 提供给单据UI窗体的构造函数，为了获取相关引用
        /// </summary>
        /// <param name="pack">UI界面</param>
        /// <param name="state">状态 | Packvch.SaveItem.Data</param>
        public FloatingControlImplement(GoodsBillUI pack, BillState state)
        {
            //将窗体传给浮动容器
            this._pack = pack;
            // Same as the single-argument bill UI constructor, with the state preset so Initialize
            // can run directly.
            this._form = _pack.Form;
            this.CurrBillState = state;
        }

        /// <summary>
        /// 提供给单据UI窗体的构造函数，为了获取相关引用
        /// </summary>
        /// <param name="form">主窗体</param>
        public FloatingControlImplement(Form form)
        {
            //将窗体传给浮动容器
            this._form = form;
        }

        /// <summary>
        /// 提供给单据UI窗体的构造函数，为了获取相关引用
        /// </summary>
        /// <param name="form">主窗体</param>
        /// <param name="state">状态 | Packvch.SaveItem.Data</param>
        public FloatingControlImplement(Form form, BillState state)
        {
            //将窗体传给浮动容器
            this._form = form;
            // The state is preset here, so only the control name and position are still needed for
            // Initialize.
            this.CurrBillState = state;
        }

        /// <summary>
        /// 创建FloatingImgControl容器类
        /// </summary>
        public FloatingImgControl Initialize(string controlName, int x, int y)
        {
            // Must run before GetImageUrl, which reads the map built here.
            CreateImageList();
            // The control comes from the form's CreateControl; its Name, set below, is what
            // ClearPopup later searches for.
            imgFloating = _form.CreateControl<FloatingImgControl>();
            imgFloating.ImgUrl = GetImageUrl();
            imgFloating.FloatPointX = x;
            imgFloating.FloatPointY = y;
            imgFloating.Name = controlName;
            /*因为单据界面是来自服务器的，所以需要此设置*/
            imgFloating.UrlIsFromService = true;
            // ReferenceName is copied only when set, so an unset value leaves the control's own
            // default in place.
            if (ReferenceName != null)
                imgFloating.ReferenceName = ReferenceName;
            return imgFloating;
        }

        /// <summary>
        /// Returns the stamp URL for CurrBillState. A state with no entry in the list, such as
        /// SateNull (no state), yields null, because TryGetValue overwrites the out value with the default.
        /// </summary>
        public string GetImageUrl()
        {
            string reval = "";
            Imglist.TryGetValue(CurrBillState, out reval);
            return reval;
        }

        /// <summary>
        /// 创建单据状态的图片集合
        /// </summary>
        private void CreateImageList()
        {
            // Rebuilt on each call, so calling Add again cannot hit a duplicate key. SateNull has
            // no entry.
            Imglist = new Dictionary<BillState, string>();
            Imglist.Add(BillState.PassVch, BrowserUtils.GetResourceUrl("images/A8/passvch.png"));
            Imglist.Add(BillState.Auditing, BrowserUtils.GetResourceUrl("images/A8/auditbill.png"));
            Imglist.Add(BillState.RedBill, BrowserUtils.GetResourceUrl("images/A8/redbill.png"));
            Imglist.Add(BillState.OrderDone, BrowserUtils.GetResourceUrl("images/A8/orderDone.png"));
            Imglist.Add(BillState.OrderEnd, BrowserUtils.GetResourceUrl("images/A8/orderEnd.png"));
            Imglist.Add(BillState.OrderBuildSale, BrowserUtils.GetResourceUrl("images/A8/OrderBuildSale.png"));
            Imglist.Add(BillState.OrderUsing, BrowserUtils.GetResourceUrl("images/A8/OrderUsing.png"));
            Imglist.Add(BillState.IncludeFile, BrowserUtils.GetResourceUrl("images/QP3s/includefile.png"));
            Imglist.Add(BillState.InText, BrowserUtils.GetResourceUrl("images/QP3s/inText.png"));
            Imglist.Add(BillState.StopBuy, BrowserUtils.GetResourceUrl("images/QP3s/stopbuy.png"));
            Imglist.Add(BillState.PtypeStop, BrowserUtils.GetResourceUrl("images/QP3s/ptypestop.png"));
            Imglist.Add(BillState.CompleteTotal, BrowserUtils.GetResourceUrl("images/public/completetotal.png"));
            Imglist.Add(BillState.Solved, BrowserUtils.GetResourceUrl("images/public/solved.png"));

            // Paths are resolved through BrowserUtils.GetResourceUrl, so the image files are
            // located relative to the resource root.
            Imglist.Add(BillState.Tally, BrowserUtils.GetResourceUrl("images/AC/tally.png"));//理货离岗中止
            Imglist.Add(BillState.ReCheck, BrowserUtils.GetResourceUrl("images/AC/recheck.png"));//复查有差异
            Imglist.Add(BillState.FConfirm, BrowserUtils.GetResourceUrl("images/public/recognisedin.png"));
            Imglist.Add(BillState.Invaild, BrowserUtils.GetResourceUrl("images/A8/Invaild.png"));
            Imglist.Add(BillState.Accept, BrowserUtils.GetResourceUrl("images/A8/accept.png"));
            Imglist.Add(BillState.Reject, BrowserUtils.GetResourceUrl("images/A8/reject.png"));
            Imglist.Add(BillState.Refrence, BrowserUtils.GetResourceUrl("images/A8/refrence.png"));
        }


        /// <summary>
        /// 创建图片路径及显示位置（Dictionary<Url,Point>(string,int[])）
        /// </summary>
        /// <returns>返回Dictionary<Url,Point></returns>
        public static Dictionary<string, int[]> CreateImagePath()
        {
            // Maps a position key to {x, y}. Keys name positions, not BillState values; "all" is
            // the general position used by CreatePopup. A new dictionary is returned on each call,
            // so callers cannot alter shared data.
            Dictionary<string, int[]> reval = new Dictionary<string, int[]>();

            reval.Add("all", new int[] { 270, 5 });
            reval.Add("includefile", new int[] { 420, 5 });  //未读文件
            reval.Add("stopbuy", new int[] { 580, 5 });      //停泊令
            reval.Add("ptypestop", new int[] { 490, 5 });
            // y may be negative; the control name then keeps the minus sign, e.g.
            // "FloatControl600-5".
            reval.Add("CompleteTotal", new int[] { 600, -5 });//子单完成后显示父单
            reval.Add("Solved", new int[] { 370, 5 });
            // ReCheck and Invaild share {373, 5}, so both keys produce the same control name
            // "FloatControl3735".
            reval.Add("ReCheck", new int[] { 373, 5 });//安检·复查内容
            reval.Add("Invaild", new int[] { 373, 5 });// 合同失效
            reval.Add("Tally", new int[] { 474, 5 });//理货离岗中止
            //复核状态显示图片位置
            reval.Add("FConfirm", new int[] { 200, -5 });//复核状态 
            return reval;
        }



        /// <summary>
        /// 创建浮动信息图示容器
        /// 如果不同则删除旧对象重新添加
        /// </summary>
        /// <param name="form"></param>
        public static void CreatePopup(Form form, BillState state)
        {
            // Position {270, 5} from "all" gives the name "FloatControl2705".
            int[] path;
            Dictionary<string, int[]> Imglist = CreateImagePath();
            Imglist.TryGetValue("all", out path);
            string name = _prefix + path[0].ToString() + path[1].ToString();
            // The old stamp is always removed first, so a changed state replaces it and SateNull
            // simply clears it.
            ClearPopup(form, name);
            // This general slot shows any state except SateNull (no state). The specialised methods below each
            // show only their own state.
            if (state == BillState.SateNull)
                return;
            // A fresh instance built from the form alone carries no bill UI; only the form and
            // state are needed to place the stamp.
            FloatingControlImplement popupManager = new FloatingControlImplement(form);
            popupManager.CurrBillState = state;
            popupManager.Initialize(name, path[0], path[1]);
        }
        /// <summary>
        /// Same logic as the form-based CreatePopup but at the FConfirm position {200, -5}: any
        /// state except SateNull is shown there, under the name "FloatControl200-5".
        /// </summary>
        public static void CreateFConfirmPopup(Form form, BillState state)
        {
            int[] path;
            Dictionary<string, int[]> Imglist = CreateImagePath();
            Imglist.TryGetValue("FConfirm", out path);
            string name = _prefix + path[0].ToString() + path[1].ToString();

            ClearPopup(form, name);
            if (state == BillState.SateNull)
                return;

            FloatingControlImplement popupManager = new FloatingControlImplement(form);
            popupManager.CurrBillState = state;
            popupManager.Initialize(name, path[0], path[1]);
        }
        /// <summary>
        /// 创建浮动信息图示容器
        /// 如果不同则删除旧对象重新添加
        /// </summary>
        /// <param name="form"></param>
        public static void CreatePopup(GoodsBillUI pack, BillState state)
        {
            // Uses the bill UI's form, so this places the stamp at the same "all" position as the
            // form overload.
            CreatePopup(pack.Form, state);
        }

        /// <summary>
        /// 创建浮动信息图示容器【未读文件】
        /// 如果不同则删除旧对象重新添加
        /// </summary>
        /// <param name="form"></param>
        public static void CreatePopupIncludeFile(Form form, BillState state)
        {
            // Position {420, 5} gives the name "FloatControl4205"; any earlier stamp there is
            // removed before the state is checked.
            int[] path;
            Dictionary<string, int[]> Imglist = CreateImagePath();
            Imglist.TryGetValue("includefile", out path);
            string name = _prefix + path[0].ToString() + path[1].ToString();
            ClearPopup(form, name);
            // Only IncludeFile shows a stamp here. Any other state just clears this slot.
            if (state != BillState.IncludeFile)  //未读文件
                return;
            FloatingControlImplement popupManager = new FloatingControlImplement(form);
            popupManager.CurrBillState = state;
            popupManager.Initialize(name, path[0], path[1]);
        }

        /// <summary>
        /// 创建浮动信息图示容器【子单全部完成】
        /// 如果不同则删除旧对象重新添加
        /// </summary>
        /// <param name="form"></param>
        public static void CreatePopupCompleteTotal(Form form, BillState state)
        {
            // Looks up the default position {600, -5} and passes it to the overload that takes
            // coordinates.
            int[] path;
            Dictionary<string, int[]> Imglist = CreateImagePath();
            Imglist.TryGetValue("CompleteTotal", out path);
            CreatePopupCompleteTotal(form, state, path[0], path[1]);
        }

        /// <summary>
        /// Builds the name from the given x and y, so a stamp placed here at other coordinates is
        /// not removed by ClearCompleteTotalPopup.
        /// </summary>
        public static void CreatePopupCompleteTotal(Form form, BillState state, int x, int y)
        {
            int[] path;
            Dictionary<string, int[]> Imglist = CreateImagePath();
            Imglist.TryGetValue("CompleteTotal", out path);
            // Concatenating int values gives the same text as the ToString calls used in the other
            // methods, e.g. 600 and -5 give "FloatControl600-5".
            string name = _prefix + x + y;
            ClearPopup(form, name);
            // Only CompleteTotal, shown on the parent bill once its sub-bills are complete, keeps a
            // stamp here.
            if (state != BillState.CompleteTotal)  //子单完成后父单
                return;
            FloatingControlImplement popupManager = new FloatingControlImplement(form);
            popupManager.CurrBillState = state;
            popupManager.Initialize(name, x, y);
        }

        /// <summary>
        ///  清除浮动信息图示容器【子单全部完成】
        /// </summary>
        public static void ClearCompleteTotalPopup(Galbenia.Windows.Controls.Form from)
        {
            int[] path;
            Dictionary<string, int[]> Imglist = CreateImagePath();
            Imglist.TryGetValue("CompleteTotal", out path);
            // Clears only the stamp at the default position {600, -5}.
            ClearPopup(from, _prefix + path[0] + path[1]);
        }

        /// <summary>
        /// 创建浮动信息图示容器【停泊令】
        /// 如果不同则删除旧对象重新添加
        /// </summary>
        /// <param name="form"></param>
        public static void CreatePopupStopBuy(Form form, BillState state)
        {
            // Position {580, 5} gives the name "FloatControl5805".
            int[] path;
            Dictionary<string, int[]> Imglist = CreateImagePath();
            Imglist.TryGetValue("stopbuy", out path);
            string name = _prefix + path[0].ToString() + path[1].ToString();
            ClearPopup(form, name);
            // Only StopBuy keeps a stamp here; any other state leaves the position empty.
            if (state != BillState.StopBuy) //停泊令
                return;
            FloatingControlImplement popupManager = new FloatingControlImplement(form);
            popupManager.CurrBillState = state;
            popupManager.Initialize(name, path[0], path[1]);
        }

        /// <summary>
        /// 创建浮动信息图示容器【船舶种类中断】
        /// 如果不同则删除旧对象重新添加
        /// </summary>
        /// <param name="form"></param>
        public static void CreatePopupPtypeStop(Form form, BillState state)
        {
            // Position {490, 5} gives the name "FloatControl4905".
            int[] path;
            Dictionary<string, int[]> Imglist = CreateImagePath();
            Imglist.TryGetValue("ptypestop", out path);
            string name = _prefix + path[0].ToString() + path[1].ToString();
            ClearPopup(form, name);
            // Any state other than PtypeStop leaves this slot empty.
            if (state != BillState.PtypeStop) //船舶种类中断
                return;
            FloatingControlImplement popupManager = new FloatingControlImplement(form);
            popupManager.CurrBillState = state;
            popupManager.Initialize(name, path[0], path[1]);
        }

        /// <summary>
        /// 创建浮动信息图示容器【已解决】
        /// 如果不同则删除旧对象重新添加
        /// </summary>
        /// <param name="form"></param>
        public static void CreatePopupSolved(Form form, BillState state)
        {
            // Position {370, 5} gives the name "FloatControl3705".
            int[] path;
            Dictionary<string, int[]> Imglist = CreateImagePath();
            Imglist.TryGetValue("Solved", out path);
            string name = _prefix + path[0].ToString() + path[1].ToString();
            ClearPopup(form, name);
            // Only Solved shows here; any other state just clears this position.
            if (state != BillState.Solved)
                return;
            FloatingControlImplement popupManager = new FloatingControlImplement(form);
            popupManager.CurrBillState = state;
            popupManager.Initialize(name, path[0], path[1]);
        }

        /// <summary>
        /// 清除所有FloatingControl悬浮容器
        /// </summary>
        /// <param name="_form"></param>
        public static void ClearAllPopup(Form _form)
        {
            // Covers every position key, including "all" and FConfirm; because ReCheck and Invaild
            // share a name, that control is cleared on the first pass and the second pass finds
            // nothing to remove.
            Dictionary<string, int[]> Imglist = CreateImagePath();
            foreach (KeyValuePair<string, int[]> kvp in Imglist)
            {
                ClearPopup(_form, _prefix + kvp.Value[0] + kvp.Value[1]);
            }
        }

        /// <summary>
        ///  清除浮动信息图示容器【未读文件】
        /// </summary>
        public static void ClearInCludeFilePopup(Galbenia.Windows.Controls.Form from)
        {
            // Position {420, 5} gives "FloatControl4205", the same name CreatePopupIncludeFile
            // uses.
            int[] path;
            Dictionary<string, int[]> Imglist = CreateImagePath();
            Imglist.TryGetValue("includefile", out path);
            ClearPopup(from, _prefix + path[0] + path[1]);
        }

        /// <summary>
        /// 创建浮动信息图示容器【复查有差异】
        /// </summary>
        /// <param name="form"></param>
        public static void CreatePopupVoucherReCheck(Form form, BillState state)
        {
            // The ReCheck position {373, 5} gives "FloatControl3735", which is also the name for
            // the Invaild entry.
            int[] path;
            Dictionary<string, int[]> Imglist = CreateImagePath();
            Imglist.TryGetValue("ReCheck", out path);
            string name = _prefix + path[0].ToString() + path[1].ToString();
            ClearPopup(form, name);
            // Only ReCheck shows here; other states leave this shared position empty.
            if (state != BillState.ReCheck)
                return;
            FloatingControlImplement popupManager = new FloatingControlImplement(form);
            popupManager.CurrBillState = state;
            popupManager.Initialize(name, path[0], path[1]);
        }

        /// <summary>
        /// 创建浮动信息图示容器【理货离岗中止】
        /// </summary>
        /// <param name="form"></param>
        public static void CreatePopupVoucherTally(Form form, BillState state)
        {
            int[] path;
            Dictionary<string, int[]> Imglist = CreateImagePath();
            // Position {474, 5} gives the name "FloatControl4745".
            Imglist.TryGetValue("Tally", out path);
            string name = _prefix + path[0].ToString() + path[1].ToString();
            ClearPopup(form, name);
            // Only Tally keeps a stamp here; other states clear it.
            if (state != BillState.Tally) //理货离岗中止
                return;
            FloatingControlImplement popupManager = new FloatingControlImplement(form);
            popupManager.CurrBillState = state;
            popupManager.Initialize(name, path[0], path[1]);
        }

        /// <summary>
        /// 清楚指定的FloatingControl悬浮容器
        /// </summary>
        /// <param name="from"></param>
        /// <param name="objName">要清除的名字</param>
        public static void ClearPopup(Form from, string objName)
        {
            // Removes the control only when one with that name exists, so clearing an empty
            // position does nothing.
            if (from.FindControl<FloatingImgControl>(objName) != null)
                from.RemoveControl(from.FindControl<FloatingImgControl>(objName));
        }

    }
}
