/*
 * Holds the player-facing text for notifications and dialogs as static fields. Each incentive kind
 * has a title, a subtitle and a combined TitleAndSub version. Strings containing {0} are format
 * templates for one argument: string.Format(RetentionIncentiveTitle, 11000) gives "You won 11000
 * FREE bonus credits!". The fields are static but not readonly, so any code can replace a text at
 * runtime.
 */
using UnityEngine;

public class GameStrings
{
	public static string DailyBonusIncentiveTitle = "Your coin bonus is ready to collect!";
	public static string DailyBonusIncentiveSubtitle = "Wanna be rich? Get your free coins now!";
	public static string DailyBonusIncentiveTitleAndSub = "Your money is ready to collect! Play now! Get your free coins now!";

	public static string RetentionIncentiveTitle = "You won {0} FREE bonus credits!";
	public static string RetentionIncentiveSubtitle = "Enter Super Tiger Casino and win!";
	public static string RetentionIncentiveTitleAndSub = "You won {0} FREE bonus credits! Enter Super Tiger Casino and win!";

	public static string NoonIncentiveTitle = "Play at Tiger King Casino!";
	public static string NoonIncentiveSubtitle = "We just found extra cash for you! Here's 250,000 free credits!";
	public static string NoonIncentiveTitleAndSub = "Enter Super Tiger Casino! Here's 250,000 free credits!";

	public static string SaleIncentiveTitle = "A sale just started!";
	public static string SaleIncentiveSubtitle = "Play now for great deals on credits!";
	public static string SaleIncentiveTitleAndSub = "A sale just started! Play now for great deals on credits!";

	public static string RateAppDialogText = "Having fun playing our slots? Take a second and rate this app!";
	public static string RateAppFeedbackText = "If you have any suggestions or trouble with the game, please contact us!";
	public static string RateAppRequestText1 = "Give our app the love it deserves! Rate this app 5 stars!";
	public static string RateAppRequestText2 = "5 Star reviews help us keep free updates coming.";

	/// <summary>
	/// Takes the required credit amount as its one argument.
	/// </summary>
	public static string HighRollerRequirementText = "You require at least {0} credits to enter the Trials of Zeus.";
}
