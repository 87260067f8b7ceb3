/*
 * Checks the banner and the ad screen by driving the game with Game.Do and Printed.By, then
 * reading what was printed, the ad screen and the saved lastPersonalAdvice setting. Tests in the
 * Game collection run one at a time on the same game, so each test that changes
 * AdColony.VideosAvailable or that setting puts it back in finally.
 */
using Xunit;

[Collection("Game")]
public class AdsTests
{
	[Fact]
	public void EachGameRequestsABannerThatItsResumeScreenShows()
	{
		Game.Start();
		Game.Do(Printed.QuickGame);
		string printed = Printed.By(Printed.QuickGame); // the second game: the banner view already exists
		Assert.Contains("Banner ad loaded", printed);
		// The banner has to be loaded before it is placed at the bottom of the screen.
		Assert.True(printed.IndexOf("Banner ad loaded") < printed.IndexOf("Banner shown at Bottom"));
	}

	[Fact]
	public void WithoutVideosTheInHouseAdsShowInTurnOnTheAdScreen()
	{
		Game.Start();
		string last = Configuracion.getConfig("lastPersonalAdvice");
		AdColony.VideosAvailable = false;
		try {
			Configuracion.changeConfig("lastPersonalAdvice", "1");
			PersonalADCanvasManager ads = Game.Get<PersonalADCanvasManager>();
			// Starting from 1, each click without a video moves on to the next in-house ad and
			// wraps round: 1 gives 2, then 2 gives 0.
			foreach (int shown in new[] { 2, 0 }) {
				Assert.DoesNotContain("AdColony video shown", Printed.By("click PersistentInfo PlayAVideo zone"));
				Assert.True(Game.Screen("personalADCanvas").activeSelf && ads.personalADImage.gameObject.activeInHierarchy);
				Assert.Same(ads.personalADs[shown], ads.personalADImage.sprite);
				Assert.Equal(shown.ToString(), Configuracion.getConfig("lastPersonalAdvice"));
			}
		} finally {
			AdColony.VideosAvailable = true;
			Configuracion.changeConfig("lastPersonalAdvice", last);
		}
	}

	[Fact]
	public void AnAvailableVideoIsShownThenAnInHouseAdTakesItsTurn()
	{
		Game.Start();
		string last = Configuracion.getConfig("lastPersonalAdvice");
		try {
			Configuracion.changeConfig("lastPersonalAdvice", "0");
			// A video takes this turn and leaves the counter at 0; the next click shows an
			// in-house ad and moves the counter to 1.
			Assert.Contains("AdColony video shown", Printed.By("click PersistentInfo PlayAVideo zone"));
			Assert.False(Game.Screen("personalADCanvas").activeSelf);
			Assert.Equal("0", Configuracion.getConfig("lastPersonalAdvice"));

			Assert.DoesNotContain("AdColony video shown", Printed.By("click PersistentInfo PlayAVideo zone"));
			Assert.True(Game.Screen("personalADCanvas").activeSelf);
			Assert.Equal("1", Configuracion.getConfig("lastPersonalAdvice"));
		} finally {
			Configuracion.changeConfig("lastPersonalAdvice", last);
		}
	}
}
