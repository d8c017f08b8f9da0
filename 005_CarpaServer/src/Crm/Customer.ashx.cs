/*
 * Prepares a customer form and saves it. Initialize accepts type "1" for a new customer or "2" to
 * edit the one named by id, and throws for anything else. Add and Modify are web methods that hand
 * posted data to CustomerManagementHelper inside their own DbHelper scope. For editing, the loaded
 * row is reshaped for display before it goes into the context.
 */
using System;
using System.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Crm
{
    [NeedLogin]
    public class CustomerService : PageService
    {
        #region 重载

        public override void Initialize()
        {
            base.Initialize();

            //参数类型
            var type = base.PageParams["type"].ToString();
            base.Context["type"] = type;
            base.Context["today"] = DateTime.Now.ToShortDateString();
            switch (type)
	        {
                case "1":

                    // A new customer has no data source or contact ids, and the current user is
                    // shown as creator.
                    base.Context["dataSource"] = null;

                    base.Context["id"] = string.Empty;
                    base.Context["contactID1"] = string.Empty;
                    base.Context["contactID2"] = string.Empty;
                    base.Context["creator"] = UserInfo.UserName;
                    break;

                case "2":
                    //修改此客户
                    var customerID = Convert.ToInt32(base.PageParams["id"]);
                    base.Context["id"] = customerID;
                    IHashObject customerRow;
                    using (DbHelper helper = AppUtils.CreateDbHelper())
                    {
                        CustomerManagementHelper customerHelper = new CustomerManagementHelper(helper);
                        customerRow = customerHelper.GetCustomer(customerID);
                        if (customerRow == null)
                            throw new Exception("当前数据不存在!");
                        // Postcode, tax number and bank account are trimmed so the form gets
                        // values without surrounding spaces.
                        customerRow["postcode"] = customerRow["postcode"].ToString().Trim();
                        customerRow["taxnumber"] = customerRow["taxnumber"].ToString().Trim();
                        customerRow["bankandacount"] = customerRow["bankandacount"].ToString().Trim();
                    }
                    if (customerRow == null)
                        throw new Exception("查找的客户不存在！");
                    customerRow["postcode"] = customerRow["postcode"].ToString().Trim();
                    // The bool linksex fields become display text: true gives "女" and false gives
                    // "男".
                    customerRow["linksex1"] =(bool) customerRow["linksex1"] ? "女" : "男";
                    customerRow["linksex2"] = (bool)customerRow["linksex2"] ? "女" : "男";
                    base.Context["creator"] = customerRow["createorname"].ToString();
                    // A contact slot with no linkman id is reset to "男" with an empty birthday,
                    // overriding the value converted above.
                    if (customerRow["linkmanid1"].ToString() == string.Empty)
                    {
                        customerRow["linksex1"] = "男";
                        customerRow["linkbirthday1"] = string.Empty;
                    }
                    if (customerRow["linkmanid2"].ToString() == string.Empty)
                    {
                        customerRow["linksex2"] = "男";
                        customerRow["linkbirthday2"] = string.Empty;
                    }
                    base.Context["dataSource"] = customerRow;
                    base.Context["contactID1"] = customerRow["linkmanid1"];
                    base.Context["contactID2"] = customerRow["linkmanid2"];
                    break;
		        default:
                    // Any type other than "1" or "2", including an empty one, stops the page with
                    // an error.
                    throw new Exception("未指明操作类型");
            }
           
        }
        #endregion

        #region 方法

        [WebMethod]
        public DateTime Add(HashObject data)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {

                CustomerManagementHelper customerHelper = new CustomerManagementHelper(helper);
                customerHelper.AddCustomer(data);
                // Returns the server time after the insert, not a value read from the database.
                return DateTime.Now;
            }
        }

        [WebMethod]
        public int Modify(HashObject data)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                CustomerManagementHelper customerHelper = new CustomerManagementHelper(helper);
                // Passes ModifyCustomer's int result straight to the caller.
                return customerHelper.ModifyCustomer(data);
            }
        }
        #endregion
    }

}
