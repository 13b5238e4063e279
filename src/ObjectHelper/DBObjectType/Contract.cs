/*
 * Holds a Service Broker contract's owner and its message types, each with the sides allowed to
 * send it.
 */
using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A Service Broker contract.
    /// </summary>
    public class Contract : BaseDbObject
    {
        public string PrincipalName { get; set; }
        public List<ContractMessageType> MessageTypes { get; set; } = new List<ContractMessageType>();
    }
}
