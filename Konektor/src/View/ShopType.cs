/*
 * Shop kind chosen at login; the tests pick PrestaShop at combo index 0 and WooCommerce at 1.
 */
namespace Konektor.View
{
    public enum ShopType
    {
        None,
        PrestaShop,
        WooCommerce
    }
}
