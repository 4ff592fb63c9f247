// Stand-in for the Bugsnag Unity notifier's LogSeverity: not Bugsnag; only the member that PlatformConstants names.
namespace Bugsnag
{
	public enum LogSeverity
	{
		Error
	}
}
