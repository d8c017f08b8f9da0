/*
 * Stores expected values (DogNo, CustomName, IsTrialInstall, Guid) on an assembly or class and
 * checks caller-supplied values against them. The four-argument Validate walks the TypeList array
 * and returns false at the first failing check. The three-argument Validate tests only the single
 * Type value. Each constructor sets the field that one overload reads: the ValidateType
 * constructor sets Type, and the array constructor sets TypeList.
 */
namespace CommonAttribute
{
    using System;

    /// <summary>
    /// AllowMultiple is false, so an assembly or class holds at most one; Inherited is false, so
    /// subclasses do not see it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class ValidateAttribute : Attribute
    {
        private string dogNo;
        private string customName;
        private bool isTrialInstall;
        private ValidateType validateType;
        private ValidateType[] obvalidateType;
        private string responseGuid;

        public ValidateAttribute()
        {
        }

        /// <summary>
        /// Pairs with the three-argument Validate, which reads only Type.
        /// </summary>
        public ValidateAttribute(ValidateType type)
        {
            this.Type = type;
        }

        /// <summary>
        /// Pairs with the four-argument Validate, which walks TypeList in array order.
        /// </summary>
        public ValidateAttribute(ValidateType[] typelist)
        {
            this.TypeList = typelist;
        }

        public string DogNo
        {
            get
            {
                return this.dogNo;
            }
            set
            {
                this.dogNo = value;
            }
        }

        public string CustomName
        {
            get
            {
                return this.customName;
            }
            set
            {
                this.customName = value;
            }
        }

        public bool IsTrialInstall
        {
            get
            {
                return this.isTrialInstall;
            }
            set
            {
                this.isTrialInstall = value;
            }
        }

        public ValidateType Type
        {
            get
            {
                return this.validateType;
            }
            set
            {
                this.validateType = value;
            }
        }

        public ValidateType[] TypeList
        {
            get
            {
                return this.obvalidateType;
            }
            set
            {
                this.obvalidateType = value;
            }
        }

        public string Guid
        {
            get
            {
                return this.responseGuid;
            }
            set
            {
                this.responseGuid = value;
            }
        }

        /// <summary>
        /// Runs the checks in TypeList order and stops with a message at the first failure. A type
        /// with no matching case passes, and duplicate entries repeat the same check.
        /// </summary>
        public bool Validate(string dognum, string customername, bool isTrial, out string errmsg)
        {
            errmsg = string.Empty;
            foreach (ValidateType type in this.TypeList)
            {
                switch (type)
                {
                    case ValidateType.DogNo:
                        // Passes if isTrial is true, or if dognum is non-empty and occurs as a
                        // substring of DogNo; e.g. DogNo "1001,1002" accepts "1002".
                        if ((string.IsNullOrEmpty(dognum) || !this.DogNo.Contains(dognum)) && !isTrial)
                        {
                            errmsg = "加密狗号错误";
                            return false;
                        }
                        break;

                    case ValidateType.CustomName:
                        if (this.CustomName != customername)
                        {
                            errmsg = "客户名称错误";
                            return false;
                        }
                        break;

                    case ValidateType.IsTrialInstall:
                        // Fails only for a trial install when IsTrialInstall is false; non-trial
                        // installs always pass this check.
                        if (!this.IsTrialInstall && isTrial)
                        {
                            errmsg = "试用版用户不能安装";
                            return false;
                        }
                        break;

                    case ValidateType.Service:
                        if (this.Guid != "")
                        {
                            errmsg = "在线验证客户端错误";
                            return false;
                        }
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Unlike the four-argument overload, this one compares DogNo by exact equality, gives no
        /// trial exemption, and does no IsTrialInstall check.
        /// </summary>
        public bool Validate(string dognum, string customername, out string errmsg)
        {
            errmsg = string.Empty;
            switch (this.Type)
            {
                case ValidateType.DogNo:
                    if (this.DogNo != dognum)
                    {
                        errmsg = "加密狗号错误";
                    }
                    break;

                case ValidateType.CustomName:
                    if (this.CustomName != customername)
                    {
                        errmsg = "客户名称错误";
                    }
                    break;

                case ValidateType.Service:
                    if (this.Guid != "")
                    {
                        errmsg = "在线验证客户端错误";
                    }
                    break;
            }
            // Each case only sets errmsg without returning, so success is judged by whether errmsg
            // is still empty.
            return string.IsNullOrEmpty(errmsg);
        }
    }
}
