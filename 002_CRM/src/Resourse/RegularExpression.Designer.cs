namespace CRM.Resourse
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    public class RegularExpression
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal RegularExpression()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string DecimalExpression
        {
            get
            {
                return ResourceManager.GetString("DecimalExpression", resourceCulture);
            }
        }

        public static string EmailExpression
        {
            get
            {
                return ResourceManager.GetString("EmailExpression", resourceCulture);
            }
        }

        public static string MobilephoneExpression
        {
            get
            {
                return ResourceManager.GetString("MobilephoneExpression", resourceCulture);
            }
        }

        public static string MSN
        {
            get
            {
                return ResourceManager.GetString("MSN", resourceCulture);
            }
        }

        public static string NumExpression
        {
            get
            {
                return ResourceManager.GetString("NumExpression", resourceCulture);
            }
        }

        public static string PhoneExpression
        {
            get
            {
                return ResourceManager.GetString("PhoneExpression", resourceCulture);
            }
        }

        public static string PostCodeExpression
        {
            get
            {
                return ResourceManager.GetString("PostCodeExpression", resourceCulture);
            }
        }

        public static string QQ
        {
            get
            {
                return ResourceManager.GetString("QQ", resourceCulture);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("CRM.Resourse.RegularExpression", typeof(RegularExpression).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        public static string TimeExpression
        {
            get
            {
                return ResourceManager.GetString("TimeExpression", resourceCulture);
            }
        }

        public static string UrlExpression
        {
            get
            {
                return ResourceManager.GetString("UrlExpression", resourceCulture);
            }
        }
    }
}
