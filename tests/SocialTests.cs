/*
 * Checks the social buttons, which print an OpenURL line with their page, and the two icons that
 * take turns being shown. Printed runs commands with the console redirected and returns whatever
 * they wrote.
 */
using System;
using System.IO;
using Xunit;

[Collection("Game")]
public class SocialTests
{
	[Fact]
	public void SocialButtonsOpenTheirPages()
	{
		Game.Start();
		Assert.Contains("[OpenURL] https://www.facebook.com/", Printed.By("click SocialNetworksManager GoToFacebookWeb"));
		Assert.Contains("[OpenURL] https://twitter.com/", Printed.By("click SocialNetworksManager GoToTwitterWeb"));
	}

	[Fact]
	public void TheTwoIconsTakeTurnsEveryFiveSeconds()
	{
		Game.Start();
		SocialNetworksManager social = Game.Get<SocialNetworksManager>();
		// Exactly one of the two icons is active at the start.
		bool facebook = social.FB_button.activeSelf;
		Assert.NotEqual(facebook, social.Twitter_button.activeSelf);
		for (int turn = 1; turn <= 2; turn++) {
			Game.Do("wait 5");
			// After odd turns the Facebook icon has flipped from its starting state, and after
			// even turns it is back.
			Assert.Equal(facebook == (turn % 2 == 0), social.FB_button.activeSelf);
			Assert.Equal(facebook != (turn % 2 == 0), social.Twitter_button.activeSelf);
		}
	}
}

// What the player's commands print (Debug.Log and Application.OpenURL write to the console), and
// the clicks that start a 1-player quick game.
static class Printed
{
	/// <summary>
	/// These clicks, in order, reach a 1-player quick game, and the last one picks difficulty 4.
	/// </summary>
	public static readonly string[] QuickGame = { "click MenuWindowManager ChangeMenu 2", "click CategorySelectorController TypeOfTest 1",
		"click MenuWindowManager ChangeMenu 12", "click CategorySelectorController CheckCategories", "click CategorySelectorController CheckDifficulty 4" };

	/// <summary>
	/// Swaps the console for a StringWriter while the commands run. The finally block puts the old
	/// writer back even if a command throws, and the text captured so far is returned.
	/// </summary>
	public static string By(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			Game.Do(commands);
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}
}
