namespace Dot.StreamObject
{
    using System;

    /// <summary>
    /// Trace to the host's error log: errors always, debug lines while IXLELIN_DEBUG_LOG is on.
    /// </summary>
    public static class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string cFile_Name, string cMessage)
        {
            if (IXLELIN_DEBUG_LOG)
            {
                Console.Error.WriteLine(DateTime.Now.ToString("s") + " DEBUG " + cFile_Name + " " + cMessage);
            }
        }

        public static void Error(string cFile_Name, object objError)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("s") + " ERROR " + cFile_Name + " " + objError);
        }
    }
}
