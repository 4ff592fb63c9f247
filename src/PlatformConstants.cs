/*
 * Static settings for the build: incentive schedules, store products, a timed sale, and
 * configuration objects for external services. C# runs the field initializers in text order and
 * then the static constructor, which builds the PlatformConfigs list. GetConfig<T> finds one of
 * those objects by its exact runtime type. The text order matters: APP_PREFIX must come before the
 * packages that use it, and the sale packages before Sales and OOCv2Packages, or they would read
 * null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Engine;
using System;


public class PlatformConstants
{
	/// <summary>
	/// Replaced by the static constructor, so it is never empty when GetConfig runs.
	/// </summary>
	private static List<object> PlatformConfigs = new List<object> ();
	public static IPersistence [] Persistence = {new LocalFilePersistence ()};
    /// <summary>
    /// Five retention incentives, each built with three numbers passed to Init.
    /// </summary>
    public static List <Incentive> RetentionIncentives = new List <Incentive> { new RetentionIncentive ().Init (
				1, 625000, 11000), new RetentionIncentive ().Init (
				2, 625000, 12000), new RetentionIncentive ().Init (
				3, 625000, 13000), new RetentionIncentive ().Init (
				5, 625000, 14000), new RetentionIncentive ().Init (
				7, 625000, 15000) };
    public static Incentive AfterNoonIncentive = new NoonIncentive().Init(250000);

	public static string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
	public static string FACEBOOK_STAGING_APP_ID = "YOUR_FACEBOOK_STAGING_APP_ID";
	public static string FACEBOOK_LIKE_URL = string.Empty;
    public static string APP_PREFIX = "st";

    public static string LINK_SCHEME = "supertiger";
    public static string GAME_VERSION = "1.2.0";
	/// <summary>
	/// Copies the value once at initialization; assigning GAME_VERSION later does not change it.
	/// </summary>
	public static string STATS_GAME_VERSION = GAME_VERSION;
	public static string APP_TYPE = "slots";
	public static string REMOTE_BASE = "https://assets.casino-games.example/slots";
	/// <summary>
	/// Built once from REMOTE_BASE; changing REMOTE_BASE later does not update it.
	/// </summary>
	public static string REMOTE_GAME_BASE = REMOTE_BASE + "/SuperTiger";
	public static string SUPPORT_EMAIL = "support@casino-games.example";
	public static string SUPPORT_FAQ = "https://help.casino-games.example/hc/en-us";
	public static string HIGHEST_WIN_LEADERBOARD_NAME = "STHighestWinLeaderboard";

    // Declare some constants for our package IAP
    public static PurchaseManager PurchaseManager = new PurchaseManager (new List<PurchasePackage>
	                                                                     {
        new LegacyPurchasePackage(APP_PREFIX + "_credits_200000000_9999", 100000000, 200000000, 100, 9999),
        new LegacyPurchasePackage(APP_PREFIX + "_credits_62500000_4999", 35725000, 62500000, 75, 4999, 1),
        new LegacyPurchasePackage(APP_PREFIX + "_credits_22500000_1999", 15000000, 22500000, 50, 1999, 2),
        new LegacyPurchasePackage(APP_PREFIX + "_credits_7500000_999", 5750000, 7500000, 30, 999, 3),
        new LegacyPurchasePackage(APP_PREFIX + "_credits_3250000_499", 2700000, 3250000, 20, 499, 4),
        new LegacyPurchasePackage(APP_PREFIX + "_credits_1000000_199", 900000, 1000000, 10, 199, 5)
			                                                                     });


	/// <summary>
	/// Ids are built from APP_PREFIX, here "st_credits_22500000_1199_sale40off"; if this field came
	/// before APP_PREFIX, the null prefix would give "_credits_...".
	/// </summary>
	private static SalePackage saleForty1199 = new SalePackage (APP_PREFIX + "_credits_22500000_1199_sale40off", 
	                                                            22500000, 1199, 1999);

	private static SalePackage saleForty1999 = new SalePackage (APP_PREFIX + "_credits_50000000_1999_sale40off", 
	                                                            50000000, 1999, 3499);
	private static SalePackage saleForty2999 = new SalePackage (APP_PREFIX + "_credits_62500000_2999_sale40off", 
	                                                            62500000, 2999, 4999);

	private static SalePackage saleForty9999 = new SalePackage (APP_PREFIX + "_credits_350000000_9999_sale40off", 
	                                                            350000000, 9999, 16999);

	/// <summary>
	/// A single sale with two package lists of three each; the same SalePackage instances appear in
	/// both lists, and its TimeSpans are 1 hour and 48 hours.
	/// </summary>
	public static List <Sale> Sales = new List <Sale> {
		new Sale ("Sale40Off2", "Sale40Off2", 0.4f, 3,
		          new TimeSpan (1, 0, 0), new TimeSpan (48, 0, 0),
		          new List<List<SalePackage>> {
			          new List<SalePackage> {saleForty1199, saleForty2999, 
				          saleForty9999},
			          new List<SalePackage> {saleForty1199, saleForty1999, 
				          saleForty9999}
		          })};

	/// <summary>
	/// Mixes two legacy packages with sale packages; the static constructor passes this list to
	/// OOCv2Config.
	/// </summary>
	public static List<PurchasePackage> OOCv2Packages = new List<PurchasePackage> {
		new LegacyPurchasePackage (APP_PREFIX + "_credits_7500000_999", 5750000, 7500000, 30, 999, 3),
		new LegacyPurchasePackage (APP_PREFIX + "_credits_3250000_499", 2700000, 3250000, 20, 499, 4),
		saleForty1199,
		saleForty1199
	};

    public static double StartingCredits = 1000000.0;

	/// <summary>
	/// Runs after every field initializer, so OOCv2Packages is already filled when it is used
	/// below.
	/// </summary>
	static PlatformConstants ()
	{
		PlatformConfigs = new List<object> {
			new FlurryConfig ("YOUR_FLURRY_API_KEY",
			                  "YOUR_FLURRY_SECOND_API_KEY"),
			new AdjustConfig ("YOUR_ADJUST_APP_TOKEN"),
			new ChartboostConfig ("YOUR_CHARTBOOST_APP_ID",
			                      "YOUR_CHARTBOOST_APP_SIGNATURE"),
			new GooglePaymentConfig ("YOUR_GOOGLE_PLAY_LICENSE_KEY"),
			new RateAppConfig("market://details?id=com.example.SuperTiger"),
			new AdMobConfig("YOUR_ADMOB_AD_UNIT_ID"),
			new ApplovinConfig()
		};
		
		PlatformConfigs.Add (new AmplitudeConfig ("YOUR_AMPLITUDE_API_KEY",
		                                         "YOUR_AMPLITUDE_SECRET_KEY"));
		PlatformConfigs.Add (new ParseConfig ("YOUR_PARSE_APPLICATION_ID",
		                                      "YOUR_PARSE_DOTNET_KEY"));
		PlatformConfigs.Add (new BugsnagConfig ("YOUR_BUGSNAG_API_KEY",
		                                       Bugsnag.LogSeverity.Error)); 
		// One gift whose Data is a JSON string marking it as a credits gift.
		PlatformConfigs.Add(new FacebookGiftConfig
		                    {
			Gifts = new List <OpenGraphGift>
			                    { new OpenGraphGift
				                    {
					ObjectId = string.Empty,
					Title = "Send Credits to your friends",
					Message = "Gift free credits to your friends",
					Data = "{\"type\":\"credits\"}"
				                    }
			}
		                    }); 
        PlatformConfigs.Add(new OOCv2Config
		                    {
			OOCv2PurchasePackage = OOCv2Packages
		                    });
	}

	/// <summary>
	/// Matches the exact runtime type, so a subclass of ConfigType is not found; the first match
	/// wins, and null comes back when nothing matches.
	/// </summary>
	public static ConfigType GetConfig <ConfigType> ()
		where ConfigType : class
	{
		if (PlatformConfigs == null) {
			return null;
		}
		Type configType = typeof(ConfigType);
		return PlatformConfigs.FirstOrDefault (config => config.GetType () == configType) as ConfigType;
	}
	
	/// <summary>
	/// Projects each package's Id into an array, in the order PurchaseManager.Packages returns
	/// them.
	/// </summary>
	public static string [] GetPackageNames()
	{
		return PurchaseManager.Packages.Select (p => p.Id).ToArray ();
	}
}
