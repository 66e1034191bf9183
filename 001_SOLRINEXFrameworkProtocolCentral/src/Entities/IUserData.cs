/*
 * User entity with custom XML serialization. It holds identifiers, owning-unit details, name and
 * contact fields and a Role.
 */
using SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities.Enums;
using System.Xml.Serialization;

namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    public interface IUserData : IEntityData, IXmlSerializable
    {
        string IntegrationId { get; set; }
        string PersonalId { get; set; }
        /// <summary>
        /// Owning-unit fields for the user, kept apart from the inherited parent and root unit
        /// fields.
        /// </summary>
        int OuId { get; set; }
        string OuName { get; set; }
        bool OuIsActive { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string UserName { get; set; }
        string Email { get; set; }
        string CellPhone { get; set; }
        Role Role { get; set; }
    }

    /// <summary>
    /// Holds one settable user payload. The update wrapper adds OldData to carry the state before
    /// the change.
    /// </summary>
    public interface IUserDataWrapper
    {
        IUserData Data { get; set; }
    }

    public interface IUserUpdateDataWrapper : IUserDataWrapper
    {
        IUserData OldData { get; set; }        
    }
}
