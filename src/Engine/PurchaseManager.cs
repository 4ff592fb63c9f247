/*
 * Describes credit packages and timed sales. PurchaseManager only holds the list it is handed.
 * Both package kinds add credit and price fields to the Id they share. A Sale groups sets of sale
 * packages with a discount, a minimum level, a duration and a cooldown. Prices are whole cents, so
 * 9999 is 99.99.
 */
using System;
using System.Collections.Generic;

namespace Engine
{
	public class PurchaseManager
	{
		public List <PurchasePackage> Packages;

		public PurchaseManager (List <PurchasePackage> packages)
		{
			Packages = packages;
		}
	}

	public class PurchasePackage
	{
		public string Id;
	}

	public class LegacyPurchasePackage : PurchasePackage
	{
		public int BaseCredits;
		public int Credits;
		public int PercentMore;
		public int PriceCents;
		public int Order;

		/// <summary>
		/// order defaults to 0 when the caller leaves it out.
		/// </summary>
		public LegacyPurchasePackage (string id, int baseCredits, int credits, int percentMore, int priceCents, int order = 0)
		{
			Id = id;
			BaseCredits = baseCredits;
			Credits = credits;
			PercentMore = percentMore;
			PriceCents = priceCents;
			Order = order;
		}
	}

	public class SalePackage : PurchasePackage
	{
		public int Credits;
		public int PriceCents;
		public int OriginalPriceCents;

		public SalePackage (string id, int credits, int priceCents, int originalPriceCents)
		{
			Id = id;
			Credits = credits;
			PriceCents = priceCents;
			OriginalPriceCents = originalPriceCents;
		}
	}

	public class Sale
	{
		public string Id;
		public string Name;
		public float Discount;
		public int MinLevel;
		public TimeSpan Duration;
		public TimeSpan Cooldown;
		/// <summary>
		/// A list of package sets, each of them itself a list of sale packages.
		/// </summary>
		public List <List <SalePackage>> PackageSets;

		public Sale (string id, string name, float discount, int minLevel, TimeSpan duration, TimeSpan cooldown,
			List <List <SalePackage>> packageSets)
		{
			Id = id;
			Name = name;
			Discount = discount;
			MinLevel = minLevel;
			Duration = duration;
			Cooldown = cooldown;
			PackageSets = packageSets;
		}
	}
}
