namespace Ixlelin.Framework.Util
{
    using System;
    using System.Configuration;
    using System.Text;
    using System.Web;

    public static class ZZGeneral
    {
        public static string Base64Encoder(string cValue)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cValue));
        }

        public static string Base64Decoder(string cValue)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(cValue));
        }

        /// <summary>
        /// The database the site works on: appSettings' DbName, the name of a connection string.
        /// </summary>
        public static string DbName()
        {
            return ConfigurationManager.AppSettings["DbName"] ?? "";
        }

        /// <summary>
        /// A field posted to, or in the address of, the current request; "" when absent.
        /// </summary>
        public static string XRequest(string cName)
        {
            return HttpContext.Current == null ? "" : HttpContext.Current.Request[cName] ?? "";
        }
    }
}
