/*
 * Identity and organizational placement that every entity shares: the id, an active flag and the
 * parent and root units.
 */
namespace SOLRINEX.Framework.Protocol.Central.Interface.Messages.Entities
{
    public interface IEntityData
    {
        int Id { get; set; }
        bool IsActive { get; set; }
        int ParentOuId { get; set; }
        string ParentOuName { get; set; }
        int RootOuId { get; set; }
        string RootOuName { get; set; }
    }
}
