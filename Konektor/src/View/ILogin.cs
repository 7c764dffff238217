/*
 * The login screen's saved connections for the database and both shops, and the chosen shop kind.
 */
using Konektor.Config.Model;

namespace Konektor.View
{
    public interface ILogin
    {
        ObSpConnection ObSpConnection { get; set; }
        PrestaConnection PrestaConnection { get; set; }
        WooConnection WooConnection { get; set; }
        ShopType ShopType { get; }
    }
}
