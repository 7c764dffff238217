/*
 * What a presenter reads from a sync tab, plus its log.
 */
namespace Konektor.View
{
    public interface IExporter
    {
        ShopType ShopType { get; }
        OperationType OperationType { get; }
        void Log(string message);
    }
}
