namespace Konektor.View
{
    /// <summary>
    /// The target of an import: ImportObsp writes into ObSp, ImportShop into the shop.
    /// </summary>
    public enum ImportType
    {
        ImportObsp,
        ImportShop
    }
}
