/*
 * The record kind of a sync tab; the main window holds one tab for each, in this order.
 */
namespace Konektor.View
{
    public enum OperationType
    {
        Customer,
        Product,
        Order
    }
}
