/*
 * Carries the LOGIN_ERP command's parameters. Json.NET deserializes them and the handler passes
 * them to ClientDAL.Login, which reads only Apptype, Erp_userid, Erp_user_password and Dbname. The
 * handler also echoes the raw parameters back as loginInfo.
 */
namespace IOTClient.Bean
{
    class LOGIN_PARAMS
    {
        private string corpid;

        public string Corpid
        {
            get { return corpid; }
            set { corpid = value; }
        }
        private string apptype;

        public string Apptype
        {
            get { return apptype; }
            set { apptype = value; }
        }
        private string dd_userid;

        public string Dd_userid
        {
            get { return dd_userid; }
            set { dd_userid = value; }
        }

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

        /// <summary>
        /// Dbname becomes the bracketed database name in Login's queries, with any ']' doubled
        /// first.
        /// </summary>
        private string dbname;

        public string Dbname
        {
            get { return dbname; }
            set { dbname = value; }
        }
        
        
    }
}
