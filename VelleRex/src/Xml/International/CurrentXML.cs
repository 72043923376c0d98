namespace VelleRex.Xml.International
{
    /// <summary>
    /// Points to the latest protocol version
    /// </summary>
    public class CurrentXML
    {
        /// <summary>
        /// Change this when a newer VersionType becomes current.
        /// </summary>
        public static VersionType SchemaVersion
        {
            get { return VersionType.Item080; }
        }
    }
}
