/*
 * Customer sync page. Both migrations first download ObSp customers, PrestaShop customers and
 * PrestaShop addresses into the fields. Toward ObSp, it passes these lists to
 * CompareCustomerToObsp. Toward PrestaShop, it walks the ObSp customers in parallel and creates a
 * PrestaShop customer for each named one that has no counterpart there.
 */
using Konektor.ObSp.DatabaseProvider;
using Konektor.WebAPI;
using System.Collections.Generic;
using System.Threading.Tasks;


namespace Konektor.PrestaShop
{
  public class Kontrahenci : BasePage
  {
    /// <summary>
    /// Each run overwrites these fields, so they hold the lists from the latest download.
    /// </summary>
    private List<Konektor.WebAPI.Customer> _customerPrestaShop;
    private List<Address> _addressPrestaShop;
    private List<Konektor.ObSp.DatabaseProvider.Customer> _customerObsp;

    public Kontrahenci()
    {
    }

    protected override void MigrateToObsp()
    {
      this._customerObsp = DownloadCustomersObsp();
      this._customerPrestaShop = DownloadCustomersPrestaShop();
      this._addressPrestaShop = DownloadAddressPrestaShop();
      this.UI.lb_log.AddItemUI("Rozpoczęto proces znajdowania nowych kontrahentów");
      this.CompareCustomerToObsp(ref this._customerObsp, this._customerPrestaShop, this._addressPrestaShop);
    }

    protected override void MigrateToPrestashop()
    {
      this._customerObsp = DownloadCustomersObsp();
      this._customerPrestaShop = DownloadCustomersPrestaShop();
      this._addressPrestaShop = DownloadAddressPrestaShop();
      this.UI.lb_log.AddItemUI("Rozpoczęto proces znajdowania nowych kontrahentów");
      // Customers lacking a first or last name are skipped. With an email, a match on email alone
      // decides whether the customer exists. Without an email, a case-insensitive match on both
      // first and last name decides instead.
      Parallel.ForEach(this._customerObsp, customer =>
      {
        if (!string.IsNullOrEmpty(customer.Firstname) && !string.IsNullOrEmpty(customer.LastName))
        {
          bool addCustomer = false;
          if (!string.IsNullOrEmpty(customer.Email))
          {
            // Emails are compared ignoring case, as in the other direction.
            if (!this._customerPrestaShop.Exists(p => p.Email.ToUpper() == customer.Email.ToUpper()))
            {
              addCustomer = true;
            }
          }
          else if (!this._customerPrestaShop.Exists(p => p.Firstname.ToUpper() == customer.Firstname.ToUpper() && p.Lastname.ToUpper() == customer.LastName.ToUpper()))
          {
            addCustomer = true;
          }
          if (addCustomer)
          {
            // A failing AddCustomer is logged with its message, and the loop continues with the
            // other customers.
            try
            {
              _rest.AddCustomer(
                customer.Firstname,
                customer.LastName,
                customer.Email,
                customer.Street,
                customer.HouseNumber,
                customer.City,
                customer.PhoneNumber,
                customer.ZipCode);

              this.UI.lb_log.AddItemUI(string.Format("Dodano nowego kontrahenta [{0} {1}]", customer.Firstname, customer.LastName));
            }
            catch (System.Exception ex)
            {
              this.UI.lb_log.AddItemUI(string.Format("Wystąpił wyjątek [{0}]", ex.Message));
            }
          }
        }
      });
    }
  }
}
