/*
 * Tests of the rewards: watching a video for a random reward, spending cogs on extra wildcards,
 * and bringing saved extra wildcards into a one-player game. Each test saves the reward settings
 * listed in pools and writes them back in finally with Restore, as the changes outlast the test.
 * UnityEngine.Random.InitState fixes the roll, so each seed always gives the same reward.
 */
using System.Linq;
using Xunit;

[Collection("Game")]
public class RewardsTests
{
	/// <summary>
	/// The order is fixed: the index of each value in a saved or gained array is the index of its
	/// name here.
	/// </summary>
	static readonly string[] pools = { "cog", "extraQ", "extraW1", "extraW2", "extraW3", "extraW4", "showExtraW" };

	static int Setting(string name)
	{
		return int.Parse(Configuracion.getConfig(name));
	}

	/// <summary>
	/// saved has to follow the order of pools.
	/// </summary>
	static void Restore(string[] saved)
	{
		for (int i = 0; i < pools.Length; i++)
			Configuracion.changeConfig(pools[i], saved[i]);
	}

	[Fact]
	public void AVideoGivesACogAndCogsBuyAnExtraWildcard()
	{
		Game.Start();
		string[] saved = pools.Select(Configuracion.getConfig).ToArray();
		try {
			Configuracion.changeConfig("cog", "4");
			FreeRewards rewards = Game.Get<FreeRewards>();
			AdColony.VideosSkipped = true;
			Game.Do("click MenuWindowManager ChangeMenu 16", "click FreeRewards WatchVideo");
			AdColony.VideosSkipped = false;
			Assert.False(rewards.rewardFrame.activeSelf); // a skipped video gives nothing
			Assert.Equal(4, Setting("cog"));

			UnityEngine.Random.InitState(0); // rolls 0.73: one cog
			Game.Do("click FreeRewards WatchVideo");
			Assert.True(rewards.rewardFrame.activeSelf);
			Assert.Equal("1 " + LanguageManager.getString("Text_Cognitios"), rewards.text_Reward.text);
			Assert.Equal(5, Setting("cog"));

			int wildcards = Setting("extraW3");
			// Buying wildcard 3 costs the 4 cogs it takes to go from 5 to 1, and afterwards only
			// B1 stays enabled.
			Game.Do("click ExtraWildcardManagement LoadBuyingPanel", "click ExtraWildcardManagement BuyWildcard 3");
			ExtraWildcardManagement shop = Game.Get<ExtraWildcardManagement>();
			Assert.Equal(1, Setting("cog"));
			Assert.Equal(wildcards + 1, Setting("extraW3"));
			Assert.Equal("1", shop.text_AvaliableCog.text);
			Assert.True(shop.B1.interactable);
			Assert.False(shop.B2.interactable || shop.B3.interactable || shop.B4.interactable);
		} finally {
			AdColony.VideosSkipped = false;
			Restore(saved);
		}
	}

	// Seeds 0-16 roll every band: cogs 1, 2 and 5, each wildcard, and new questions below and at the cap.
	[Fact]
	public void EachRollStoresTheRewardItShows()
	{
		Game.Start();
		string[] saved = pools.Select(Configuracion.getConfig).ToArray();
		FreeRewards rewards = Game.Get<FreeRewards>();
		try {
			// Even seeds start extraQ at the cap of 100 and odd seeds at 99, so a new-question
			// roll adds 1 only on odd seeds.
			Configuracion.changeConfig("extraQTotal", "100");
			for (int seed = 0; seed <= 16; seed++) {
				Configuracion.changeConfig("extraQ", seed % 2 == 0 ? "100" : "99");
				int[] before = pools.Select(Setting).ToArray();
				UnityEngine.Random.InitState(seed);
				Game.Do("click FreeRewards WatchVideo");
				int[] gained = pools.Select((name, i) => Setting(name) - before[i]).ToArray();

				string shown = rewards.text_Reward.text;
				int[] expected = new int[pools.Length];
				// The reward is decoded from the shown text: the new-question text expects seed %
				// 2 on extraQ, "N cogs" expects N on cog, and a wildcard name w expects 1 at index
				// 1 + w; Single throws if the text names none.
				if (shown == LanguageManager.getString("Text_NewQ"))
					expected[1] = seed % 2;
				else if (shown.EndsWith(" " + LanguageManager.getString("Text_Cognitios")))
					expected[0] = int.Parse(shown.Split(' ')[0]);
				else
					expected[1 + Enumerable.Range(1, 4).Single(w => shown == LanguageManager.getString("Text_NewW") + " " + LanguageManager.getString("Text_WildcardName" + w))] = 1;
				Assert.Equal(expected, gained);
			}
		} finally {
			Restore(saved);
		}
	}

	[Fact]
	public void SavedExtraWildcardsJoinTheFirstQuestionOfAOnePlayerGame()
	{
		Game.Start();
		string[] saved = pools.Select(Configuracion.getConfig).ToArray();
		try {
			Configuracion.changeConfig("showExtraW", "6");
			Configuracion.changeConfig("extraW2", "2");
			Game.Do(Printed.QuickGame);
			Assert.True(Game.Screen("soloPlayerInfiniteCanvas").GetComponent<ResumeShowManager>().bonusWildcardsCanvas.activeSelf);

			string add = "click ExtraWildcardManagement AddMoreWildcardToAvaliable 2";
			Game.Do(add, add, add);
			// The third add is refused; the first question then shows 3 of wildcard 2, and the
			// saved pool drops to 0.
			Assert.Equal("3 / 3", Game.Get<ExtraWildcardManagement>().text_W2.text); // no more than the pool holds
			Game.Do("click ExtraWildcardManagement ContinueButton", "click bonusWildcardsCanvas SetActive false",
				"click soloPlayerInfiniteCanvas CheckIfNextQuestionAndContinue 9");
			Assert.Equal("3", Game.Get<ShowQuestionManager>().text_wildcard2Amount.text);
			Assert.Equal(0, Setting("extraW2"));
		} finally {
			Restore(saved);
		}
	}
}
