namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A Service Broker conversation priority.
    /// </summary>
    public class BrokerPriority : BaseDbObject
    {
        public string LocalService { get; set; }
        public string RemoteService { get; set; }
        public string Contract { get; set; }
    }
}
