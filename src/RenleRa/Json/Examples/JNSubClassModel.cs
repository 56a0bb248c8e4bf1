/*
 * Extends the sample model with one more string property for serialization.
 */
namespace RenleRa.Json.Examples
{
    public class JNSubClassModel : JNSimpleObjectModel
    {
        public string SubClassStringValue {get;set;}
    }
}
