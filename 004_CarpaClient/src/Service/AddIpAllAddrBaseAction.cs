/*
 * Validates and saves a batch of IP address ranges entered in a grid for the etypeid page
 * parameter. Each row pairs an address in ipaddr with an upper bound for its last part in ipmax.
 * Rows are checked one by one, and problems are reported through UIUtils.CheckError with the
 * 1-based row number. After the loop the whole list goes to the service's Save, whose callback
 * shows a success message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
    public class AddIpAllAddrBaseAction : PageAction<AddIpAllAddrBaseForm, CarpaServer.Service.Proxy.AddIpAllAddrBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void save(object sender, System.EventArgs e)
        {
            //获取并处理数据
            if (Form.grid.RowCount == 0)//为空，不处理
            {
                return;
            }
            else
            {
                char[] charSplit = { '.' };
                System.Collections.IList data = Form.grid.SaveData();
                //判断数据的合法性，为空返回没有记录;第一个数字不能为0;二个不为空第三个必须为空;第一个数字不能为0;范围生成
                for (int i = 0; i < data.Count; i++)
                {
                    Carpa.Collections.IHashObject entity = data[i] as Carpa.Collections.IHashObject;
                    // Null cells are written back as empty strings, so the list later passed to
                    // Save carries "" rather than null for these two fields.
                    entity["ipmax"] = entity["ipmax"] == null ? "" : entity["ipmax"];
                    entity["ipaddr"] = entity["ipaddr"] == null ? "" : entity["ipaddr"];
                    string begin = entity["ipmax"].ToString();
                    string IpAddr=entity["ipaddr"].ToString();
                    // Only rows with both fields filled are checked in detail; both empty is
                    // accepted as a blank row, and exactly one empty is reported as incomplete.
                    if (begin != "" && IpAddr != "") //两个不为空
                    {
                        string[] IpEnd = IpAddr.Split(charSplit);
                        if (IpEnd.Length != 4)
                        {
                            UIUtils.CheckError(true, "第" + (i +1) + "条记录的IP地址格式不正确！");
                        }
                        string one = IpEnd[0];
                        string two = IpEnd[1];
                        string three = IpEnd[2];
                        string four=IpEnd[3];
                        if (!AppUtils.IsNumber(one) || !AppUtils.IsNumber(two) || !AppUtils.IsNumber(three) || !AppUtils.IsNumber(four) || !AppUtils.IsNumber(begin))
                        {
                            UIUtils.CheckError(true, "IP地址必为数字 \n 第" + (i + 1) + "条记录的IP地址格式不正确！");
                        }
                        // TryParse leaves 0 when parsing fails, so these values are meaningful
                        // only once the digit check above has passed.
                        int oneInt;
                        int.TryParse(one, out oneInt);
                        int twoInt;
                        int.TryParse(two, out twoInt);
                        int threeInt;
                        int.TryParse(three, out threeInt);
                        int fourInt;
                        int.TryParse(four, out fourInt);
                        int beginInt;
                        int.TryParse(begin, out beginInt);
                        if (fourInt > beginInt)
                        {
                            UIUtils.CheckError(true, "第" + (i + 1) + "条记录的IP地址范围不正确！");
                        }
                        // Every part and the bound must be at most 255.
                        if (oneInt > 255 || twoInt > 255 || threeInt > 255 || fourInt > 255 || beginInt > 255)
                        {
                            UIUtils.CheckError(true, "第" + (i + 1) + "条记录的IP地址范围不正确！");
                        }
                        if (oneInt == 0)
                        {
                            UIUtils.CheckError(true, "IP地址第一位不能为0 \n第" + (i + 1) + "条记录的IP地址格式不正确！");
                        }
                    }
                    else if (begin == "" && IpAddr == "")   //两个都为空不处理
                    { }
                    else   //两个有一个为空
                    {
                        UIUtils.CheckError(true, "第" + (i + 1) + "条记录的IP地址范围没有设置完整！");
                    }

                }

                // Save receives every row, blank ones included, plus the etypeid parameter; the
                // success message is shown only from the completion callback.
                Service.Save(data, PageParams.GetValue<string>("etypeid"),
                             () =>
                             {
                                 new ShowAlertMessage(0,"0","批量IP地址设置成功").doShowMessageDelegateOkCancel(0,Form,true,false);
                             }
                    );
            }
        }

        public AddIpAllAddrBaseAction(AddIpAllAddrBaseForm form)
            : base(form)
        {
        }

        public AddIpAllAddrBaseAction()
        {
        }

        protected override AddIpAllAddrBaseForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AddIpAllAddrBaseForm>("Service/AddIpAllAddrBase.gaml");
        }
    }
}
