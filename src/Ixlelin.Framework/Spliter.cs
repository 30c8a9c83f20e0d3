/*
 * Parses a string of name=value pairs into a lookup by name. Separator, Separatorb and
 * DecodeBase64 have to be set before Split runs, because Split reads them as it goes; until Split
 * is called no value is stored. Split decodes each part when asked and stores the text after the
 * first Separatorb under the text before it.
 */
namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// Reads "name=value" pairs joined by Separator, each Base64 encoded where DecodeBase64 is set.
    /// </summary>
    public class Spliter
    {
        private string _Text = "";
        private char _Separator = '|';
        private char _Separatorb = '=';
        private bool _DecodeBase64 = false;
        private VContexts _Values = new VContexts();

        public Spliter(string cText)
        {
            // A null text is read as empty, so Split then finds no pairs.
            _Text = cText ?? "";
        }

        public char Separator
        {
            get { return _Separator; }
            set { _Separator = value; }
        }

        public char Separatorb
        {
            get { return _Separatorb; }
            set { _Separatorb = value; }
        }

        public bool DecodeBase64
        {
            get { return _DecodeBase64; }
            set { _DecodeBase64 = value; }
        }

        public string this[string cName]
        {
            get { return _Values[cName]; }
        }

        public void Split()
        {
            foreach (string cPart in _Text.Split(_Separator))
            {
                // Empty parts, such as the one after a trailing Separator, are not passed to the
                // decoder.
                string cPair = _DecodeBase64 && cPart != "" ? ZZGeneral.Base64Decoder(cPart) : cPart;
                int nAt = cPair.IndexOf(_Separatorb);
                // A part with no Separatorb, or one that starts with it, is dropped; "a=b=c" gives
                // name "a" with value "b=c".
                if (nAt > 0)
                {
                    _Values[cPair.Substring(0, nAt)] = cPair.Substring(nAt + 1);
                }
            }
        }
    }
}
