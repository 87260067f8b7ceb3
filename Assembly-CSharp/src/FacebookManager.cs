using UnityEngine;

public class FacebookManager : MonoBehaviour
{
	/// <summary>
	/// The game never logs in to Facebook, so there is no Facebook name: the player is shown as
	/// disconnected, the same text GooglePlayManager.getPlayerData gives when signed out.
	/// </summary>
	public string GetFacebookPlayerName()
	{
		return LanguageManager.getString("Text_Disconnected");
	}
}
