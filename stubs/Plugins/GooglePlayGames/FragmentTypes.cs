// Stand-in for the Google Play Games plug-in: types that the vendored fragments under
// src/GooglePlayGames name and nothing calls. They only have to exist.
namespace GooglePlayGames
{
	public interface TokenClient
	{
	}

	public class PlayGamesLocalUser
	{
		public class PlayerStats
		{
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes
	{
	}
}

namespace GooglePlayGames.BasicApi.Events
{
	public enum ResponseStatus
	{
	}

	public interface IEvent
	{
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration
	{
	}

	public class PlayGamesNativeFactory
	{
	}
}
