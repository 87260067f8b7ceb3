// Stand-in for the Google Play services Java bindings: types that the vendored fragments under
// src/Com name and nothing calls. They only have to exist.
namespace Com.Google.Android.Gms.Common.Api
{
	public class Status
	{
	}

	public class PendingResult<R>
	{
	}

	public class GoogleApiClient
	{
	}
}

namespace Com.Google.Android.Gms.Games.Stats
{
	public class Stats_LoadPlayerStatsResultObject
	{
	}

	public class PlayerStats
	{
	}
}
