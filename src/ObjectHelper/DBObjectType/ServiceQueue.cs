/*
 * Holds a Service Broker queue's owner, reader limit, activation procedure and enabled flags, each
 * printed as one property row on its page.
 */
namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A Service Broker queue.
    /// </summary>
    public class ServiceQueue : BaseDbObject
    {
        public string Principal { get; set; }
        public int MaxReaders { get; set; }
        public string ActivationProcedure { get; set; }
        public bool IsActivationEnabled { get; set; }
        public bool IsReceiveEnabled { get; set; }
        public bool IsRetentionEnabled { get; set; }
    }
}
