/*
 * Carries one screen event as a plain holder: settable text codes and row count, and a data
 * collection filled in place.
 */
namespace Ixlelin.Framework
{
    using System;

    /// <summary>
    /// One event of a screen: its codes, how many rows it asks for and its data.
    /// </summary>
    public class XEventArgs
    {
        /// <summary>
        /// Text fields start as "", so reading one before it is set gives "", not null.
        /// </summary>
        private string _UDEF_CODE = "";
        private string _Events = "";
        private string _STATUS_CODE = "";
        private string _Sender = "";
        private int _Top = 1;
        private VContexts _Data = new VContexts();

        public String UDEF_CODE
        {
            get { return _UDEF_CODE; }
            set { _UDEF_CODE = value; }
        }

        public String Events
        {
            get { return _Events; }
            set { _Events = value; }
        }

        public String STATUS_CODE
        {
            get { return _STATUS_CODE; }
            set { _STATUS_CODE = value; }
        }

        public String Sender
        {
            get { return _Sender; }
            set { _Sender = value; }
        }

        public int Top
        {
            get { return _Top; }
            set { _Top = value; }
        }

        /// <summary>
        /// No setter: the VContexts made with the event is the only one it holds, so callers add to
        /// it instead of replacing it.
        /// </summary>
        public VContexts Data
        {
            get { return _Data; }
        }
    }
}
