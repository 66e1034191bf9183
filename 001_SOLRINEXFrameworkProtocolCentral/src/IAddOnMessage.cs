namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages
{
    /// <summary>
    /// <para>Description      : To identify messages associated with the add-ons</para>
    /// </summary>
    public interface IAddOnMessage
    {
        /// <summary>
        /// Gets/sets the id of the add-on
        /// </summary>
        int AddOn { get; set; }

        /// <summary>
        /// Gets/sets the owner unit (ou) id of the add-on
        /// </summary>
        int OU { get; set; }
    }
}
