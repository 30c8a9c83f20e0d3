/*
 * LoadCaption reads every ZZCAPTION row once into one table keyed UID_CODE$LABEL_ID. Caption then
 * looks up the screen's own entry first, then the general one.
 */
namespace Ixlelin.Framework.UI
{
    using System.Data;

    using Dot.StreamObject;

    /// <summary>
    /// Captions and message texts (ZZCAPTION): the screen's own, else the general one (UID_CODE ''),
    /// else the label itself.
    /// </summary>
    public class ZZCaptions
    {
        private string _DbName = "";
        private VContexts _Captions = new VContexts();

        public string DbName { get { return _DbName; } set { _DbName = value; } }

        public void LoadCaption()
        {
            foreach (DataRow objRow in new StreamContext(_DbName).Query("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION").Rows)
            {
                _Captions[objRow[0] + "$" + objRow[1]] = objRow[2].ToString();
            }
        }

        public string Caption(string cUID_CODE, string cLABEL_ID)
        {
            // For example, ("ORD", "btn_SAVE") tries "ORD$btn_SAVE", then "$btn_SAVE", and
            // otherwise returns "btn_SAVE". Keys match in any case.
            string cCaption = _Captions[cUID_CODE + "$" + cLABEL_ID];
            if (cCaption == "")
            {
                cCaption = _Captions["$" + cLABEL_ID];
            }
            return cCaption != "" ? cCaption : cLABEL_ID;
        }
    }
}
