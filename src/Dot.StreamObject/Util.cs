/*
 * Emptiness tests: a string counts as empty when null or only whitespace, a decimal when it is
 * zero.
 */
namespace Dot.StreamObject
{
    public static class Util
    {
        public static bool IsNullOrEmpty(string cValue)
        {
            return cValue == null || cValue.Trim() == "";
        }

        public static bool IsNullOrEmpty(decimal nValue)
        {
            return nValue == 0;
        }
    }
}
