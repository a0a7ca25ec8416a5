using System;
using System.Collections.Generic;

namespace BELTENIX.Saves
{
/// <summary>
/// A count per Statistic; Values is indexed by the enum value.
/// </summary>
[Serializable]
public class StatisticTable
{
	public List<int> Values = new List<int>();

	public int this[Statistic statistic]
	{
		get { return (int)statistic < Values.Count ? Values[(int)statistic] : 0; }
		set
		{
			while (Values.Count <= (int)statistic)
			{
				Values.Add(0);
			}
			Values[(int)statistic] = value;
		}
	}
}
}
