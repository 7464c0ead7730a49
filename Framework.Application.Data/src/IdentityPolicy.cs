namespace Framework.Application.Data
{
    /// <summary>
    /// Specifies how the identity columns of an entity should be handled.
    /// </summary>
    public enum IdentityPolicy
    {
        /// <summary>
        /// Lets the System or a init-action choose, e.g. identity columns of an entity.
        /// </summary>
        OnOrOff = 0,
        /// <summary>
        /// Always use identity columns of an entity.
        /// </summary>
        AlwaysOn = 1,
        /// <summary>
        /// Never use identity columns of an entity.
        /// </summary>
        AlwaysOff = 2
    }
}
