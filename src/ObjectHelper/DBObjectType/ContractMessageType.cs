namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A message type of a contract, and which side may send it.
    /// </summary>
    public class ContractMessageType
    {
        public string Name { get; set; }
        public bool IsSentByInitiator { get; set; }
        public bool IsSentByTarget { get; set; }
    }
}
