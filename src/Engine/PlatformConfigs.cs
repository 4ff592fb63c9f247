/*
 * Settings records for outside services, which the host reads back by type through
 * PlatformConstants.GetConfig. Each constructor stores its arguments as given, with no checks.
 * FacebookGiftConfig and OOCv2Config have no constructor, so their lists stay null until the
 * caller fills them. ApplovinConfig carries no fields at all, so only its type can be looked up.
 */
using System.Collections.Generic;

namespace Engine
{
	public class FlurryConfig
	{
		public string ApiKey;
		public string SecondApiKey;

		public FlurryConfig (string apiKey, string secondApiKey)
		{
			ApiKey = apiKey;
			SecondApiKey = secondApiKey;
		}
	}

	public class AdjustConfig
	{
		public string AppToken;

		public AdjustConfig (string appToken)
		{
			AppToken = appToken;
		}
	}

	public class ChartboostConfig
	{
		public string AppId;
		public string AppSignature;

		public ChartboostConfig (string appId, string appSignature)
		{
			AppId = appId;
			AppSignature = appSignature;
		}
	}

	public class GooglePaymentConfig
	{
		public string LicenseKey;

		public GooglePaymentConfig (string licenseKey)
		{
			LicenseKey = licenseKey;
		}
	}

	public class RateAppConfig
	{
		public string Url;

		public RateAppConfig (string url)
		{
			Url = url;
		}
	}

	public class AdMobConfig
	{
		public string AdUnitId;

		public AdMobConfig (string adUnitId)
		{
			AdUnitId = adUnitId;
		}
	}

	public class ApplovinConfig
	{
	}

	public class AmplitudeConfig
	{
		public string ApiKey;
		public string SecretKey;

		public AmplitudeConfig (string apiKey, string secretKey)
		{
			ApiKey = apiKey;
			SecretKey = secretKey;
		}
	}

	public class ParseConfig
	{
		public string ApplicationId;
		public string DotNetKey;

		public ParseConfig (string applicationId, string dotNetKey)
		{
			ApplicationId = applicationId;
			DotNetKey = dotNetKey;
		}
	}

	public class BugsnagConfig
	{
		public string ApiKey;
		/// <summary>
		/// The lowest severity the notifier should report, as the Bugsnag.LogSeverity enum.
		/// </summary>
		public Bugsnag.LogSeverity NotifyLevel;

		public BugsnagConfig (string apiKey, Bugsnag.LogSeverity notifyLevel)
		{
			ApiKey = apiKey;
			NotifyLevel = notifyLevel;
		}
	}

	public class FacebookGiftConfig
	{
		/// <summary>
		/// The Open Graph gifts on offer, each with its object id, title, message and extra data
		/// string.
		/// </summary>
		public List <OpenGraphGift> Gifts;
	}

	public class OpenGraphGift
	{
		public string ObjectId;
		public string Title;
		public string Message;
		public string Data;
	}

	public class OOCv2Config
	{
		public List <PurchasePackage> OOCv2PurchasePackage;
	}
}
