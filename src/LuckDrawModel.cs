/*
 * Holds one lucky-draw entry: it parses the prize string into an item id and a count, and keeps a
 * default prize description that can be replaced for a while and later restored.
 */
using System;

public class LuckDrawModel
{
	public int getPrizeItemId()
	{
		return this.prizeItemId;
	}

	public int getPrizeItemCount()
	{
		return this.prizeItemCount;
	}

	public int Id
	{
		get
		{
			return this.id;
		}
		set
		{
			this.id = value;
		}
	}

	public int Count
	{
		get
		{
			return this.count;
		}
		set
		{
			this.count = value;
		}
	}

	public string getName()
	{
		return this.name;
	}

	public void setName(string name)
	{
		this.name = name;
	}

	public LuckDrawEnum getPriceType()
	{
		return this.priceType;
	}

	public void setPriceType(LuckDrawEnum priceType)
	{
		this.priceType = priceType;
	}

	public string getPrize()
	{
		return this.prize;
	}

	/// <summary>
	/// Stores the raw string first, then takes field 0 as the item id and field 1 as the count, so
	/// "5,200" gives id 5 and count 200. Extra fields are ignored; with fewer than two fields,
	/// array[1] throws.
	/// </summary>
	public void setPrize(string prize)
	{
		this.prize = prize;
		string[] array = prize.Split(new char[]
		{
			','
		});
		this.prizeItemId = int.Parse(array[0]);
		this.prizeItemCount = int.Parse(array[1]);
	}

	public int getWeight()
	{
		return this.weight;
	}

	public void setWeight(int weight)
	{
		this.weight = weight;
	}

	public string getPrizeUseDesc()
	{
		return this.prizeUseDesc;
	}

	/// <summary>
	/// Sets both the shown text and the default that ResetPrizeUseDesc restores, whereas
	/// setLuckDrawResetPrize changes only the shown text.
	/// </summary>
	public void setPrizeUseDesc(string prizeUseDesc)
	{
		this.prizeUseDesc = prizeUseDesc;
		this.moRenPrizeDesc = prizeUseDesc;
	}

	public void setLuckDrawResetPrize(string prizeUseDesc)
	{
		this.prizeUseDesc = prizeUseDesc;
	}

	public void ResetPrizeUseDesc()
	{
		this.prizeUseDesc = this.moRenPrizeDesc;
	}

	private int id;

	private string name;

	private LuckDrawEnum priceType;

	private string prize;

	private int weight;

	private int count;

	private string prizeUseDesc;

	private int prizeItemId;

	private int prizeItemCount;

	private string moRenPrizeDesc;
}
