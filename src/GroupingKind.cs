/// <summary>
/// Which repository query fills a <see cref="ValidatedList"/>: entries alone, or each entry with the
/// name of its product group or of the shops that sell its product.
/// </summary>
public enum GroupingKind
{
    NoGrouping,
    GroupedByProductGroup,
    GroupedByShop
}
