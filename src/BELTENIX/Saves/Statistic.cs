/*
 * Tracked statistics; each value indexes StatisticTable.Values, so reordering shifts saved counts.
 */
namespace BELTENIX.Saves
{
public enum Statistic
{
	AdViewCount
}
}
