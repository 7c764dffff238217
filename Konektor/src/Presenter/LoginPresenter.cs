/*
 * Drives the login view. On init it copies the saved connection settings from VConfig into the
 * view. Later it tests the connection to the source system and to the shop type chosen in the
 * view. A shop connection is written back to the config only after the provider's connect call
 * returns.
 */
using Konektor.Config;
using Konektor.Config.Model;
using Konektor.Model;
using Konektor.Presenter.Interface;
using Konektor.View;
using System.Threading.Tasks;

namespace Konektor.Presenter
{
    public class LoginPresenter : IPresenter
    {
        private readonly IObspProvider _obspProvider;
        private readonly IWooProvider _wooProvider;
        private readonly IPrestaProvider _prestaProvider;
        private readonly ILogin _login;
        private readonly VConfig _config;

        public LoginPresenter(IObspProvider obspProvider, IWooProvider wooProvider, IPrestaProvider prestaProvider, ILogin login)
        {
            _obspProvider = obspProvider;
            _wooProvider = wooProvider;
            _prestaProvider = prestaProvider;

            _login = login;
            // Settings read in OnInit and saved in TryConnectShopAsync go through this one VConfig
            // instance.
            _config = new VConfig();
        }

        public void OnInit()
        {
            _login.ObSpConnection = _config.ObSpConnection;
            _login.WooConnection = _config.WooConnection;
            _login.PrestaConnection = _config.PrestaConnection;
        }

        public Task OnInitAsync()
        {
            // Nothing here needs async setup, so this returns a task that is already complete.
            return Task.CompletedTask;
        }

        public void TryConnectObsp(ObSpConnection connection)
        {
            // Init must come before TryConnect so the provider holds the connection details. This
            // connection is not saved to the config here.
            _obspProvider.Init(connection);
            _obspProvider.TryConnect();
        }
            
        public async Task TryConnectShopAsync(Connection connection)
        {
            // The shop type comes from the view, not from the connection argument. Any type other
            // than these two does nothing.
            var type = _login.ShopType;
            switch (type)
            {
                case ShopType.PrestaShop:
                    {
                        var presta = PrestaConnection.Create(connection);
                        _prestaProvider.Init(presta);
                        _prestaProvider.TryConnect();
                        _config.PrestaConnection = presta;
                        break;
                    }
                case ShopType.WooCommerce:
                    {
                        var woo = WooConnection.Create(connection);
                        _wooProvider.Init(woo);
                        await _wooProvider.TryConnectAsync();
                        _config.WooConnection = woo;
                        break;
                    }
            }
        }
    }
}
