namespace SOLRINEX.Framework.Protocol.App.Interface.Messages.Unit.Activity
{
    /// <summary>
    /// Kind of user who asked for an activity change.
    /// </summary>
    public enum UserType
    {
        None,
        Internal,
        External
    }
}
