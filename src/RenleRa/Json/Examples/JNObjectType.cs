/*
 * An enum with one member, BaseClass, in the RenleRa.Json.Examples namespace.
 */
namespace RenleRa.Json.Examples
{
    public enum JNObjectType
    {
        BaseClass
    }
}
