namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A Service Broker service.
    /// </summary>
    public class Service : BaseDbObject
    {
        public string ServiceQueue { get; set; }
    }
}
