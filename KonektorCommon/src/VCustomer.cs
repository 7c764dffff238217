namespace Konektor.Common
{
    /// <summary>
    /// A customer as the providers exchange it between ObSp and the shops.
    /// </summary>
    public class VCustomer
    {
        public int Id { get; set; }
        public string Guid { get; set; }
        public string Firstname { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string CompanyName { get; set; }
        public string TaxId { get; set; }
        public string PhoneNumber { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string Street { get; set; }
        public string HouseNumber { get; set; }
    }
}
