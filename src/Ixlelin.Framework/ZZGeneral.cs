namespace Ixlelin.Framework.Util
{
    using System;
    using System.Text;

    public static class ZZGeneral
    {
        public static string Base64Encoder(string cValue)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cValue));
        }
    }
}
