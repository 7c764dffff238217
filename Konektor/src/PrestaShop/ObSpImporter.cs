/*
 * Maps a web API customer and its address onto a local Customer record, stores it through the
 * ObspProvider passed to the constructor, and returns what the provider gives back.
 */
using Konektor.ObSp.DatabaseProvider;
namespace Konektor.PrestaShop
{
    public class ObspImporter
    {
        private ObspProvider _obspProvider;

        public ObspImporter(ObspProvider obspProvider)
        {
            _obspProvider = obspProvider;

        }

        public Customer AddCustomer(WebAPI.Customer value)
        {
            string name = value.Address.Company;

            // With no company set, both ShortName and CompanyName become first and last name
            // joined by a space, e.g. "A" and "B" give "A B".
            if (string.IsNullOrEmpty(name))
            {
                name = string.Format("{0} {1}", value.Firstname, value.Lastname);
            }

            var o = new Customer
            {
                Firstname = value.Firstname,
                LastName = value.Lastname,
                Email = value.Email,
                Street = value.Address.Address1 + " " + value.Address.Address2,
                City = value.Address.City,
                Country = "",
                TaxId = value.Address.VatNumber,
                ZipCode = value.Address.Postcode,
                ShortName = name,
                CompanyName = name
            };

            // A null phone falls back to the mobile number, and this also overwrites Phone on the
            // caller's address object.
            if (value.Address.Phone == null)
            {
                value.Address.Phone = value.Address.PhoneMobile;
            }

            o.PhoneNumber = value.Address.Phone;

             // Returns the object the provider hands back, not the one built above.
             o = _obspProvider.AddCustomer(o);

             return o;
        }

    }

}
