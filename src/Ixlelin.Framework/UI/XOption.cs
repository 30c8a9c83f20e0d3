namespace Ixlelin.Framework.UI
{
    using Ixlelin.Framework.Business;

    /// <summary>
    /// The screen's options: the screen and transaction they are read for.
    /// </summary>
    public class XOption : BLogic
    {
    }
}
