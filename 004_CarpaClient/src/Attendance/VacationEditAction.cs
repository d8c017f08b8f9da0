/*
 * Saves a vacation entry, either a new one or a modification when otype is m, after checking the
 * time range and expanding it into a list of days.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Attendance.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.Attendance
{  
    public class VacationEditAction : PageAction<VacationEditForm, VacationEditServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            UIUtils.CheckError(DateTime.Compare(data.GetValue<DateTime>("starttime"), data.GetValue<DateTime>("endtime")) > 0, "开始时间大于结束时间，不能保存！");
            data["otype"] = PageParams["otype"];
            // A modification keeps the id from PageParams, while a new entry is sent with id 0.
            data["id"] = PageParams["otype"].ToString() == "m" ? PageParams["id"] : "0";
            
            string datestring = "";
            DateTime startday = Convert.ToDateTime(data["starttime"]);
            // Each day from start to end is added with a leading semicolon, so three days give
            // three entries such as ;d1;d2;d3. The time of day counts: a start at 09:00 and an end
            // at 08:00 the next day yield only the start day.
            while (startday <= Convert.ToDateTime(data["endtime"]))
            {
                datestring += ";" + startday.ToShortDateString();
                startday = startday.AddDays(1);
            }
            data["datestring"] = datestring;
            this.Service.SaveData(data, () =>
            {
                // After saving, a modification is reported through doMessageBoxDelegateClose with
                // the form, while a new entry shows a message and then refreshes the form.
                if (PageParams["otype"].ToString() == "m")
                    new MessageBoxDelegate().doMessageBoxDelegateClose("修改成功！", Form);
                else
                    Galbenia.Windows.Common.MessageBox.Show("保存成功！", () =>
                    {
                        this.Form.Refresh();
                    });
            });
        }

        public VacationEditAction(VacationEditForm form) : base(form) { }

        public VacationEditAction()
        { }

        protected override VacationEditForm CreateForm()
        {
            VacationEditForm form = GamlReader.LoadForm<VacationEditForm>("Attendance/VacationEdit.gaml");
            return form;
        }
     }
}
