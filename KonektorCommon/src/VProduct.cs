namespace Konektor.Common
{
    /// <summary>
    /// A product, or an order line when Quantity and Price hold what was ordered.
    /// </summary>
    public class VProduct
    {
        public int Id { get; set; }
        public string Guid { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public int UnitId { get; set; }
        public double Tax { get; set; }
        public int TaxId { get; set; }
        public decimal Price { get; set; }
        public decimal Quantity { get; set; }
        public double State { get; set; }
    }
}
