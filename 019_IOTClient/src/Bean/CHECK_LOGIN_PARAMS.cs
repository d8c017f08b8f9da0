/*
 * Holds the credentials carried by the CHECK_LOGIN command. Json.NET fills it from the request's
 * parameters object, and ClientDAL.Check_Login checks it against the ERP database named in
 * Erp_dbname.
 */
namespace IOTClient.Bean
{
    class CHECK_LOGIN_PARAMS
    {
        private string erp_userid;

        public string Erp_userid
        {
            get { return erp_userid; }
            set { erp_userid = value; }
        }

        private string erp_user_password;

        public string Erp_user_password
        {
            get { return erp_user_password; }
            set { erp_user_password = value; }
        }

        private string erp_dbname;

        public string Erp_dbname
        {
            get { return erp_dbname; }
            set { erp_dbname = value; }
        }

        /// <summary>
        /// Check_Login only runs a query when this is "FX" or "HH". Any other value, including
        /// null, makes it return false.
        /// </summary>
        private string apptype;

        public string Apptype
        {
            get { return apptype; }
            set { apptype = value; }
        }

        private string corp_guid;

        public string Corp_guid
        {
            get { return corp_guid; }
            set { corp_guid = value; }
        }
    }
}
