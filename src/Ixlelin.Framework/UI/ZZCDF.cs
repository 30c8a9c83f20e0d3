/*
 * Each Process loads the custom field rows for UID_CODE, ordered by ORDINAL, and replaces the list
 * held before.
 */
namespace Ixlelin.Framework.UI
{
    using System.Collections.Generic;

    using Ixlelin.Framework.Business;

    /// <summary>
    /// The screen's custom fields (ZZCDF).
    /// </summary>
    public class ZZCDF : BLogic
    {
        /// <summary>
        /// The list stays empty until Process runs.
        /// </summary>
        private List<VContexts> _ZZCDFS = new List<VContexts>();

        public List<VContexts> ZZCDFS
        {
            get { return _ZZCDFS; }
        }

        public void Process()
        {
            _ZZCDFS = Rows("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }
}
