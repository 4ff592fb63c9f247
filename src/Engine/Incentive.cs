/*
 * Credit rewards: a retention reward also carries days away and a notification id, and each Init
 * fills the fields and returns the object for chaining.
 */
namespace Engine
{
	public class Incentive
	{
		public int Credits;
	}

	public class RetentionIncentive : Incentive
	{
		public int DaysAway;
		public int NotificationId;

		public RetentionIncentive Init (int daysAway, int credits, int notificationId)
		{
			DaysAway = daysAway;
			Credits = credits;
			NotificationId = notificationId;
			return this;
		}
	}

	public class NoonIncentive : Incentive
	{
		public NoonIncentive Init (int credits)
		{
			Credits = credits;
			return this;
		}
	}
}
