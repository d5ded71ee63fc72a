namespace Newtonsoft.Json
{
    /// <summary>
    /// Specifies how required properties are enforced during serialization and deserialization.
    /// </summary>
    public enum Required
    {
        /// <summary>
        /// Processing is Default.
        /// </summary> 
        Default = 0,
        /// <summary>
        /// Processing is AllowNull.
        /// </summary>    
        AllowNull = 1,
        /// <summary>
        /// Processing is Always.
        /// </summary>   
        Always = 2
    }
}
