using System.Linq;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class QuickGameTests
{
	[Fact]
	public void OnePlayerGameRunsFromCategoriesToTheTopScoreName()
	{
		Game.Start();
		Game.Do("click MenuWindowManager ChangeMenu 2", "click CategorySelectorController TypeOfTest 1", "click MenuWindowManager ChangeMenu 12",
			"click CategorySelectorController CheckCategories", "click CategorySelectorController CheckDifficulty 4",
			"click soloPlayerInfiniteCanvas CheckIfNextQuestionAndContinue 9");
		Assert.True(Game.Screen("gameCanvas").activeSelf);
		Assert.Contains("questionText: ", Game.Show());
	}
}
