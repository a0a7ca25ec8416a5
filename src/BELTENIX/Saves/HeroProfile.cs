/*
 * Saved hero state: item inventory and statistic counts, kept per save profile.
 */
using System;
using BELTENIX.Items;

namespace BELTENIX.Saves
{
[Serializable]
public class HeroProfile
{
	public Inventory Inventory = new Inventory();
	public StatisticTable Statistics = new StatisticTable();
}
}
