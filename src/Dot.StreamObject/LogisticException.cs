namespace Dot.StreamObject
{
    using System;

    /// <summary>
    /// A business rule broken on a field: Name (field), Logistic (message code), Refx (the value).
    /// </summary>
    public class LogisticException : Exception
    {
        private string _Name = "";
        private string _Logistic = "";
        private string _Refx = "";

        public LogisticException(string cName, string cLogistic, string cRefx)
            : base(cName + " " + cLogistic + " " + cRefx)
        {
            _Name = cName;
            _Logistic = cLogistic;
            _Refx = cRefx;
        }

        public String Name
        {
            get { return _Name; }
        }

        public String Logistic
        {
            get { return _Logistic; }
        }

        public String Refx
        {
            get { return _Refx; }
        }
    }
}
