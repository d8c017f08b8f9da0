/*
 * Prepares a contact form and saves it. Initialize decides from type whether an existing contact
 * is shown. Add and Edit are web methods that each open their own DbHelper and pass the posted
 * data to ContactManagementHelper.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Crm
{
    [NeedLogin]
    public class ContactService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["isView"] = false;
            var type = base.PageParams["type"].ToString();
            // Types "1" and "2" load the contact named by id; any other type starts a blank
            // contact. The id must parse as an int or int.Parse throws.
            if (type == "2" || type == "1")
            {
                //联系人id
                int id = int.Parse(base.PageParams["id"].ToString());
                using (DbHelper helper = AppUtils.CreateDbHelper())
                {
                    //根据联系人ID查找此联系人
                    ContactManagementHelper contactHelper = new ContactManagementHelper(helper);
                    IHashObject contact = contactHelper.GetContact(id);
                    if (contact == null)
                        throw new Exception("当前数据不存在！");
                    // The stored linksex is a bool and becomes 1 for true and 0 for false, so the
                    // form sees numbers in both branches.
                    if ((bool)contact["linksex"])
                    {
                        contact["linksex"] = 1;
                    }
                    else
                    {
                        contact["linksex"] = 0;
                    }
                    base.Context["contactInfo"] = contact;
                    base.Context["creatorName"] = contact["createorname"];
                    base.Context["creatorTime"] = Convert.ToDateTime(contact["createdate"]).ToShortDateString();
                } 
            }
            else
            {
                // A new contact defaults linksex to 0 and credits the current user with today's
                // date. The date is in long format instead of the short format used for stored
                // contacts.
                IHashObject contact = new HashObject();
                contact["linksex"] = 0;
                base.Context["creatorName"] = UserInfo.UserName;
                base.Context["creatorTime"] = DateTime.Now.ToLongDateString();
                base.Context["contactInfo"] = contact;
            }
            base.Context["type"] = base.PageParams["type"];
            base.Initialize();
        }

        [WebMethod]
        public void Add(HashObject data)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                ContactManagementHelper contactHelper = new ContactManagementHelper(helper);
                contactHelper.Add(data);
            }
        }

        [WebMethod]
        public void Edit(HashObject data)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                ContactManagementHelper contactHelper = new ContactManagementHelper(helper);
                contactHelper.Edit(data);
            }
        }
    }
}
