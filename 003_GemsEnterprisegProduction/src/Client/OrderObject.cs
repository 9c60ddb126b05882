/*
 * Order record extending EnterpriseObject with an order number, a job ID and three integer counts,
 * Quantity, Scrap and Dunnage, each starting at zero.
 */
using Gems.Client;

namespace Gems.Enterprise.gProduction.Client
{
    public class OrderObject : EnterpriseObject
    {
        public OrderObject()
        {
        }

        public int Quantity { get; set; }

        public int Scrap { get; set; }

        public int Dunnage { get; set; }

        public string OrderNumber { get; set; }

        public string JobID { get; set; }
    }
}
