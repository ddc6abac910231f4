/*
 * Holds one purchase-order row; property names match the JSON keys the controller's serializer
 * binds by name.
 */
using System.Web;

namespace GridJsonBinding.Models {
    public class POHeader {
        public string POEstDeliveryDate { get; set; }
        public int PONumber { get; set; }
        public string POStatus { get; set; }
        public string SupplierId { get; set; }
        public double POValue { get; set; }
    }
}
