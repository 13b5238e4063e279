namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A Service Broker message type.
    /// </summary>
    public class MessageType : BaseDbObject
    {
        public string Validation { get; set; }
        public string XmlSchemaCollection { get; set; }
    }
}
