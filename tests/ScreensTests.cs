/*
 * Drives the game through text commands and checks which canvases are active and what their
 * components show. "click Type Method arg" presses a button handler, "set Type.field value" moves
 * a control, and "wait n" lets n seconds of game time pass. Each test restarts the game first, so
 * screen state does not carry over between tests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("Game")]
public class ScreensTests
{
	[Fact]
	public void InfoTextFollowsTheScreenItIsOpenedFromAndBackButtonsReturn()
	{
		Game.Start();
		InfoWindowManager info = Game.Get<InfoWindowManager>();
		// The info screen is opened from screen 1, and its text depends on the screen it was
		// opened from.
		Game.Do("click MenuWindowManager ChangeMenu 1", "click MenuWindowManager ChangeMenu 7");
		Assert.Equal(LanguageManager.getString("Text_Info_MainMenu"), info.infoText.text);
		Assert.True(info.moreButton.activeSelf);
		// The extra text replaces the first text and hides the button, so it can only be shown
		// once.
		Game.Do("click InfoWindowManager MoreText");
		Assert.Equal(LanguageManager.getString("Text_Info_Appreciation"), info.infoText.text);
		Assert.False(info.moreButton.activeSelf);
		Game.Do("click MenuWindowManager ReturnToLastMenu");
		Assert.True(Game.Screen("initCanvas").activeSelf);
		Assert.False(Game.Screen("infoCanvas").activeSelf);

		// Opened from screen 2, the info screen shows a different text and no "more" button.
		Game.Do("click MenuWindowManager ChangeMenu 2", "click MenuWindowManager ChangeMenu 7");
		Assert.Equal(LanguageManager.getString("Text_Info_GameSelection"), info.infoText.text);
		Assert.False(info.moreButton.activeSelf);

		// ReturnToPreviousMenu steps back along a chain of screens. From screen 12, one step
		// reaches numberOfPlayersCanvas and the next step below reaches initCanvas.
		Game.Do("click MenuWindowManager ReturnToLastMenu", "click MenuWindowManager ChangeMenu 12", "click MenuWindowManager ReturnToPreviousMenu");
		Assert.True(Game.Screen("numberOfPlayersCanvas").activeSelf);
		Assert.False(Game.Screen("categorySelectionCanvas").activeSelf);
		Game.Do("click MenuWindowManager ReturnToPreviousMenu");
		Assert.True(Game.Screen("initCanvas").activeSelf);
		Assert.False(Game.Screen("numberOfPlayersCanvas").activeSelf);
	}

	[Fact]
	public void OptionsPanelTogglesAndASliderLabelFollowsItsSlider()
	{
		Game.Start();
		GameObject options = Game.Get<OptionsPanelController>().op;
		// ChangeState flips the panel each time it is clicked, so two clicks bring it back to
		// hidden.
		Game.Do("click OptionsPanelController ChangeState");
		Assert.True(options.activeSelf);
		Game.Do("click OptionsPanelController ChangeState");
		Assert.False(options.activeSelf);

		Game.Do("click MenuWindowManager ChangeMenu 11", "set CustomGameCreationController.slider_numberOfQuestions 12");
		// The label is found as the SliderShower on the questionsSlider child. First throws if
		// that child is missing.
		SliderShower shower = Game.Screen("customGameCanvas").children.First(c => c.name == "questionsSlider").GetComponent<SliderShower>();
		Assert.Equal("12", shower.textToShowSlider.text);
	}

	[Fact]
	public void LoadingCaptionAndSmallMessageShowThenHideOverTime()
	{
		Game.Start();
		LoadingCanvasController loading = Game.Get<LoadingCanvasController>();
		// The caption has gained "..." after 2 seconds and the end call, and the canvas is hidden
		// about a second after that end call.
		Game.Do("click MenuWindowManager LoadingCanvasStart 1");
		Assert.True(Game.Screen("loadingCanvas").activeSelf);
		Assert.Equal(LanguageManager.getString("Text_loading"), loading.loadingText.text);
		Game.Do("wait 2", "click MenuWindowManager LoadingCanvasEnd");
		Assert.Equal(LanguageManager.getString("Text_loading") + "...", loading.loadingText.text);
		Game.Do("wait 1.1");
		Assert.False(Game.Screen("loadingCanvas").activeSelf);

		SmallMessageManager message = Game.Get<SmallMessageManager>();
		// Message 2 is the saving-success text. At 2 seconds it is still shown but already fading,
		// and by 3 seconds it is hidden.
		Game.Do("click MenuWindowManager ShowSmallMessage 2");
		Assert.True(Game.Screen("smallMessageCanvas").activeSelf);
		Assert.Equal(LanguageManager.getString("Text_savingSuccess"), message.smallText.text);
		Game.Do("wait 2");
		Assert.True(Game.Screen("smallMessageCanvas").activeSelf);
		Assert.True(message.smallText.color.a < 1);
		Game.Do("wait 1");
		Assert.False(Game.Screen("smallMessageCanvas").activeSelf);
	}

	[Fact]
	public void BackgroundCyclesThroughItsSpritesOverTime()
	{
		Game.Start();
		Game.Do("click MenuWindowManager ChangeMenu 1");
		Image background = Game.Get<BackgroundManager>().backGround1;
		HashSet<string> seen = new HashSet<string>();
		// Nine one-second samples must between them reach each of the five sprites and no other.
		// The set drops repeats, and sorting makes the check independent of order.
		for (int second = 0; second < 9; second++) {
			Game.Do("wait 1");
			seen.Add(background.sprite.name);
		}
		Assert.Equal(new[] { "Background/B_0", "Background/B_1", "Background/B_2", "Background/B_3", "Background/B_4" }, seen.OrderBy(s => s));
	}
}
