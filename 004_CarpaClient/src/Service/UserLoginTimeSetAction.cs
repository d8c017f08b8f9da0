/*
 * Validates and saves a user's allowed login window, made of a daily start and end time plus an
 * optional date range. save reads the form data, reports each rule break through
 * UIUtils.CheckError, and then passes the data to the service, showing a success message in the
 * save callback. isValidTime checks the HH:MM shape and range, and startEnd compares two times
 * that have already passed that check.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Service;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    public class UserLoginTimeSetAction : PageAction<UserLoginTimeSetForm, UserLoginTimeSetServiceProxy>
    {
        public UserLoginTimeSetAction(UserLoginTimeSetForm form)
            : base(form)
        {
        }

        public UserLoginTimeSetAction()
        {
        }

        protected override UserLoginTimeSetForm CreateForm()
        {
            return GamlReader.LoadForm<UserLoginTimeSetForm>("Service/UserLoginTimeSet.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void save(object sener, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            string sTime = data["starttime"].ToString();
            string eTime = data["endtime"].ToString();
            if (sTime == "" && eTime != "") //如果起始日期为空，终止日期不为空
            {
                UIUtils.CheckError(true, "起始时间不能为空！");
            }
            else if (sTime != "" && eTime == "") //如果起始日期不为空，终止日期为空
            {
                UIUtils.CheckError(true, "终止时间不能为空！");
            }
            // Both times present is the only path that checks format and order; any other mix,
            // including both blank, reaches the else branch and reports that the time is empty.
            if (sTime != "" && eTime != "") //都不为空的情况
            {
                if (!isValidTime(sTime))
                {
                    this.Form.startTime.Focus();
                    UIUtils.CheckError(true, "起始时间格式有误！请输入标准的24小时制时间！");
                }
                if (!isValidTime(eTime))
                {
                    this.Form.endTime.Focus();
                    UIUtils.CheckError(true, "终止时间格式有误！请输入标准的24小时制时间！");
                }
                // startEnd reads fixed character positions, so it depends on both strings having
                // the two-digit HH:MM shape that isValidTime enforces.
                if (!startEnd(sTime, eTime))
                {
                    UIUtils.CheckError(true, "起始时间必须小于终止时间！");
                }
            }
           
            else
            {
                UIUtils.CheckError(true, "时间不能为空！");
            }
            // The date range is optional: both null skips every date check, and equal dates pass
            // because only a start strictly later than the end is reported.
            if (data["startdate"] != null && data["enddate"] != null)//都不为空时
            {
                DateTime sTicks = Convert.ToDateTime(data["startdate"]);
                DateTime eTicks = Convert.ToDateTime(data["enddate"]);

                if (sTicks.Ticks > eTicks.Ticks)//如果起始日期大于终止日期的情况
                {
                    UIUtils.CheckError(true, "起始时间必须小于终止时间！");
                }

            }
            else if (data["startdate"] == null && data["enddate"] != null)//如果起始日期为空，终止日期不为空
            {
                UIUtils.CheckError(true, "起始时间不能为空！");
            }
            else if (data["startdate"] != null && data["enddate"] == null)//如果起始日期不为空，终止日期为空
            {
                UIUtils.CheckError(true, "终止时间不能为空！");
            }
        
            
            Service.Save(data, () =>
                 {
                    
                     new ShowAlertMessage(0, "0", "保存成功").doShowMessageDelegateOkCancel(0,Form,true,false);
                 }
                   );

        }

        /// <summary>
        /// Returns true only when time1 is strictly earlier than time2, comparing hours first and
        /// then minutes: "09:15" against "09:40" gives true, while equal times give false.
        /// </summary>
        private bool startEnd(string time1, string time2)
        {
            time1 = time1.Trim();
            time2 = time2.Trim();
            // Characters 0-1 are the hour and 3-4 the minute, skipping the colon at index 2.
            string t1 = time1.Substring(0, 2);
            string t2 = time1.Substring(3, 2);
            string t3 = time2.Substring(0, 2); ;
            string t4 = time2.Substring(3, 2);  

            int hour1=int.Parse(t1);
            int minute1= int.Parse(t2);
            int hour2=int.Parse(t3);
            int minute2 = int.Parse(t4);
           
            
            if (hour1 < hour2)
            {
                return true;
            }
            else if (hour1 == hour2 && minute1 < minute2)
            {
                return true;
            }
            return false;
        
        }

        private bool isValidTime(string time)
        {
            string hour = "";
            string minute = "";
            int index = 0;
            time = time.Trim();
            // Anything longer than HH:MM is rejected up front.
            if (time.Length > 5)
            {
                return false;
            }
            else
            {
                if (time.IndexOf(":") > 0)
                {
                    index = time.IndexOf(":");
                    hour = time.Substring(0, index);  //从0开始，截取index位，获得 小时 的值
                }
                else if (AppUtils.IsNumber(time)) 
                {
                    // Without a colon the whole string becomes the hour and index stays 0, so
                    // "0830" yields hour "0830" and minute "830" and then fails the length test
                    // below.
                    hour = time; 
                }
                else
                {
                    return false;
                }
             
                minute = time.Substring(index + 1, time.Length - (index + 1)); //获取分钟数 字符串长度为(:分钟的位数)总长度减去(:)的位数，即从index后截取到time的总长度。由于index是从0开始第一个字符的index值就为0，0是一个数，所以index的值需要加1。


                if (hour.Length != 2 || minute.Length != 2 || !AppUtils.IsNumber(hour) || !AppUtils.IsNumber(minute))
                {
                    return false;
                }
                else
                {
                    int h = int.Parse(hour);
                    int m = int.Parse(minute);

                    // Hour 24 is accepted only as "24:00"; "24:01" and any minute above 59 are
                    // rejected.
                    if ((h < 0 || h > 24) || (m < 0 || m > 59))
                    {
                        return false;
                    }
                    else if (h == 24 && m > 0)
                    {
                        return false;
                    }
                }

                return true;
            }
        }
    }
}
