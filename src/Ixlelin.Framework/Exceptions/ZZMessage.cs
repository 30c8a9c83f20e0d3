namespace Ixlelin.Framework.Exceptions
{
    using Dot.StreamObject;
    using Ixlelin.Framework.UI;

    /// <summary>
    /// A LogisticException in words: the message (msg_Logistic), the field (lbl_Name) and the value.
    /// </summary>
    public static class ZZMessage
    {
        public static string Text(LogisticException objException, ZZCaptions objCaptions, string cUID_CODE)
        {
            string cText = objCaptions.Caption(cUID_CODE, "msg_" + objException.Logistic) + ": " + objCaptions.Caption(cUID_CODE, "lbl_" + objException.Name);
            if (objException.Refx != "" && objException.Refx != objException.Logistic)
            {
                cText += " (" + objException.Refx + ")";
            }
            return cText;
        }
    }
}
