/*
 * Build first creates the manager object and the screens with the components their scripts need,
 * then adds a few fixed children and the translated labels. It then runs Wire over every public
 * field of every component, repeating until a pass creates nothing new, and finally sets by hand
 * the fields that the wiring would fill wrongly. Wire fills only fields that are null or empty
 * arrays. It takes the value from sharedFields, makes a child object named after the field, reuses
 * an existing component, or makes placeholder sprites and clips. Start must come after Build, and
 * Commands uses IsFrame and finds its targets among the objects made here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds the game's one scene in code, as Unity would load it: "_Manager" with the managers that
/// stay active, one object per screen of MenuWindowManager, and every public field that the scripts
/// read wired by reflection to an object named after the field.
/// </summary>
public static class GameScene
{
	// The screens, in MenuWindowManager's field order, with the components that their ChangeMenu case asks for.
	static readonly Dictionary<string, Type[]> screens = new Dictionary<string, Type[]> {
		["errorCanvas"] = Type.EmptyTypes,
		["initCanvas"] = Type.EmptyTypes,
		["numberOfPlayersCanvas"] = Type.EmptyTypes,
		["resumeCanvas"] = new[] { typeof(ResumeShowManager) },
		["retreatCanvas"] = Type.EmptyTypes,
		["soloPlayerInfiniteCanvas"] = new[] { typeof(ResumeShowManager) },
		["languageCanvas"] = Type.EmptyTypes,
		["infoCanvas"] = new[] { typeof(InfoWindowManager) },
		["localAchievementsCanvas"] = new[] { typeof(BestScoresManager) },
		["gameCanvas"] = new[] { typeof(ShowQuestionManager), typeof(BigImageQuestion) },
		["endOfGameCanvas"] = new[] { typeof(EndOfGameShowManager), typeof(EnterNameTopScoreManager) },
		["customGameCanvas"] = new[] { typeof(CustomGameCreationController) },
		["categorySelectionCanvas"] = new[] { typeof(CategorySelectorController), typeof(CompleteProject.PurchaserController) },
		["campaignCanvas"] = new[] { typeof(CampaignLoadManager) },
		["feedUsCanvas"] = Type.EmptyTypes,
		["loadingCanvas"] = new[] { typeof(LoadingCanvasController) },
		["personalADCanvas"] = new[] { typeof(PersonalADCanvasManager) },
		["smallMessageCanvas"] = new[] { typeof(SmallMessageManager) },
		["achievementsCanvas"] = Type.EmptyTypes,
	};

	// Components that the scripts get from the objects held in these fields.
	static readonly Dictionary<string, Type[]> fieldObjects = new Dictionary<string, Type[]> {
		["teamNameFrame"] = new[] { typeof(TeamNameChecker) },
		["wildcardInfoFrame"] = new[] { typeof(WildcardsInfoController) },
		["specialTestWindow"] = new[] { typeof(ResumeShowManager) },
		["specialTestWindow2"] = new[] { typeof(EndOfGameShowManager) },
		["questionImage"] = new[] { typeof(Image) },
		["stageImage"] = new[] { typeof(Image) },
		["FB_button"] = new[] { typeof(Image) },
		["Twitter_button"] = new[] { typeof(Image) },
		["scoreText"] = new[] { typeof(Text) },
		["streakBonusText"] = new[] { typeof(Text) },
		["notWildcardBonusText"] = new[] { typeof(Text) },
		["timeBonusText"] = new[] { typeof(Text) },
		["classificationText"] = new[] { typeof(Text) },
		["wildcard1Button"] = new[] { typeof(Button) },
		["wildcard2Button"] = new[] { typeof(Button) },
		["wildcard3Button"] = new[] { typeof(Button) },
		["wildcard4Button"] = new[] { typeof(Button) },
	};

	// Fields that hold an object that another field already holds.
	static readonly Dictionary<string, string> sharedFields = new Dictionary<string, string> {
		["FirstEntry.language_canvas"] = "MenuWindowManager.languageCanvas",
		["SmallMessageManager.canvas"] = "MenuWindowManager.smallMessageCanvas",
		["BigImageQuestion.smallImage"] = "ShowQuestionManager.questionImage",
		["EndOfGameShowManager.rewardFrame"] = "FreeRewards.rewardFrame",
		["YearsSliderController.sliderFrom"] = "CustomGameCreationController.slider_yearFrom",
		["YearsSliderController.sliderTo"] = "CustomGameCreationController.slider_yearTo",
		["YearsSliderController.textToShowFrom"] = "CustomGameCreationController.text_yearFrom",
		["YearsSliderController.textToShowTo"] = "CustomGameCreationController.text_yearTo",
		["SliderShower.slider"] = "CustomGameCreationController.slider_numberOfQuestions",
		// The name entry saves through the end screen's manager, not the special test window's.
		["EnterNameTopScoreManager.eogsm"] = "MenuWindowManager.endOfGameCanvas",
		// The wildcard info frame starts its slider from the amounts shown in the wildcards frame.
		["WildcardsInfoController.text_wildcardAmount1"] = "CustomGameCreationController.text_numberWildcard1",
		["WildcardsInfoController.text_wildcardAmount2"] = "CustomGameCreationController.text_numberWildcard2",
		["WildcardsInfoController.text_wildcardAmount3"] = "CustomGameCreationController.text_numberWildcard3",
		["WildcardsInfoController.text_wildcardAmount4"] = "CustomGameCreationController.text_numberWildcard4",
		// The team name frame's one error label, cleared when the frame opens.
		["TeamNameChecker.errorNameText"] = "CustomGameCreationController.text_errorTeamName",
	};

	// Fields that hold a canvas of its own, at the scene's root as the screens are.
	static readonly string[] rootFields = { "canvasSpecialTest" };

	/// <summary>
	/// A field of one of these types gets a child object carrying that component. An object
	/// carrying any of them is never hidden by Child, even if its name looks like a frame's.
	/// </summary>
	static readonly Type[] uiTypes = { typeof(Text), typeof(Image), typeof(Button), typeof(Slider), typeof(Toggle), typeof(Animator), typeof(AudioSource), typeof(LetterFit) };

	/// <summary>
	/// Set by Build; null until it has run.
	/// </summary>
	public static GameObject Manager { get; private set; }

	/// <summary>
	/// Adds twelve names, for example "life2", "live2" and "live2_for1".
	/// </summary>
	static GameScene()
	{
		// Each life shown is an Animator with a "dead" bool.
		for (int i = 1; i <= 4; i++)
			foreach (string life in new[] { "life" + i, "live" + i, "live" + i + "_for1" })
				fieldObjects[life] = new[] { typeof(Animator) };
	}

	public static void Build()
	{
		SceneManager.Clear();
		// The LanguageManager comes first: every later Start reads its string table.
		Manager = SceneManager.CreateObject("_Manager", null, typeof(LanguageManager), typeof(MenuWindowManager), typeof(Stores.PurchaserProcessController),
			typeof(PersistentInfo), typeof(TestCreation), typeof(GooglePlayManager), typeof(FreeRewards), typeof(BackgroundManager), typeof(DownloadImage),
			typeof(SoundsManager), typeof(AudioSource), typeof(GoogleAdsManager), typeof(FacebookManager),
			typeof(ExtraWildcardManagement), typeof(FlagManager), typeof(TitleManager), typeof(FirstEntry), typeof(SocialNetworksManager), typeof(OptionsPanelController));
		MenuWindowManager mwm = Manager.GetComponent<MenuWindowManager>();
		// Each key must be a public field of MenuWindowManager: a key that is not gives a null
		// from GetField and Build throws. Every screen is created at the root, and only initCanvas
		// starts active.
		foreach (KeyValuePair<string, Type[]> screen in screens) {
			GameObject canvas = SceneManager.CreateObject(screen.Key, null, screen.Value);
			canvas.SetActive(screen.Key == "initCanvas");
			typeof(MenuWindowManager).GetField(screen.Key).SetValue(mwm, canvas);
		}
		// Made before the wiring loop so that their own public fields are wired as well; the
		// sliders and texts of YearsSliderController and SliderShower come from sharedFields.
		SceneManager.CreateObject("ErrorText", mwm.errorCanvas, typeof(Text));
		SceneManager.CreateObject("downloadingFrame", mwm.languageCanvas).SetActive(false);
		SceneManager.CreateObject("nameInput", mwm.endOfGameCanvas, typeof(Text));
		SceneManager.CreateObject("yearsSlider", mwm.customGameCanvas, typeof(YearsSliderController));
		SceneManager.CreateObject("questionsSlider", mwm.customGameCanvas, typeof(SliderShower));
		// The enlarged image is shown inside its frame.
		BigImageQuestion big = mwm.gameCanvas.GetComponent<BigImageQuestion>();
		// Set before wiring: Wire skips fields that are not null, so it leaves these alone instead
		// of making both objects as direct children of gameCanvas.
		big.bigImageFrame = SceneManager.CreateObject("bigImageFrame", mwm.gameCanvas);
		big.bigImageFrame.SetActive(false);
		big.bigImage = SceneManager.CreateObject("bigImage", big.bigImageFrame, typeof(Image)).GetComponent<Image>();
		// Each key becomes an object named after it under the screen, with a Text and a
		// LanguageManager of its own.
		Label(mwm.initCanvas, "Label_Play", "Label_BestScores", "Label_Rewards", "Label_Language");
		Label(mwm.numberOfPlayersCanvas, "Label_QuickGame", "Label_CustomGame", "Label_Campaign");
		Label(mwm.categorySelectionCanvas, "Label_Categories", "Label_Difficulty");
		Label(mwm.resumeCanvas, "Label_NextQuestion");
		Label(mwm.soloPlayerInfiniteCanvas, "Label_NextQuestion");
		Label(mwm.campaignCanvas, "Label_Play");

		// Objects made by Wire bring new components, whose fields need wiring on a later pass. For
		// example, one pass makes teamNameFrame with a TeamNameChecker, and the next pass wires
		// the TeamNameChecker. The loop stops when a pass leaves the component count unchanged;
		// already-set fields return at once, so going over earlier components again changes
		// nothing.
		for (int done = 0; ; ) {
			List<Component> components = SceneManager.AllObjects().SelectMany(o => o.Components).ToList();
			if (done == components.Count)
				break;
			done = components.Count;
			foreach (Component component in components)
				foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					Wire(component, field);
		}

		ShowQuestionManager sqm = mwm.gameCanvas.GetComponent<ShowQuestionManager>();
		// By this point the wiring has given textVector a one-element array holding a new child
		// Text, because Wire fills Text[] fields; this line replaces it with the four answer
		// texts. The line below does the same for the two texts of the years slider.
		sqm.letterFit.textVector = new[] { sqm.answer1Text, sqm.answer2Text, sqm.answer3Text, sqm.answer4Text };
		YearsSliderController years = Find<YearsSliderController>();
		years.letterFit.textVector = new[] { years.textToShowFrom, years.textToShowTo };
		// The wildcard info frame's amount label, which shows its slider and is passed to UpdateWildcardFrame.
		WildcardsInfoController wildcardInfo = Find<WildcardsInfoController>();
		// Made after the loop, so none of its fields are wired; the next two lines set them.
		SliderShower amount = SceneManager.CreateObject("text_wildcardAmount", wildcardInfo.gameObject, typeof(Text), typeof(SliderShower)).GetComponent<SliderShower>();
		amount.slider = wildcardInfo.slider_amount;
		amount.textToShowSlider = amount.GetComponent<Text>();
		Manager.GetComponent<FreeRewards>().timming = 3;
		Manager.GetComponent<SoundsManager>().aSource = Manager.GetComponent<AudioSource>();
		// When the variable is not set, the question file URL is just the file name with ".xml".
		Manager.GetComponent<Stores.PurchaserProcessController>().questionsFilesUrl = Environment.GetEnvironmentVariable("QUESTION_PACKS_URL") ?? string.Empty;
	}

	// Starts the scene as Unity does: OnEnable now, Start on the first frame.
	public static void Start()
	{
		SceneManager.Load();
		// Frame zero runs with no game time passing.
		SceneManager.RunFrame(0);
	}

	public static T Find<T>() where T : Component
	{
		// Inactive objects are searched as well; the result is null when there is no such
		// component.
		return (Resources.FindObjectsOfTypeAll(typeof(T)) as T[]).FirstOrDefault();
	}

	static void Label(GameObject parent, params string[] keys)
	{
		foreach (string key in keys)
			SceneManager.CreateObject(key, parent, typeof(Text), typeof(LanguageManager));
	}

	static void Wire(Component component, FieldInfo field)
	{
		object value = field.GetValue(component);
		// An empty array counts as unset, so a Sprite[] that starts with length zero is still
		// filled.
		if (value != null && !(value is Array array && array.Length == 0))
			return;
		Type type = field.FieldType;
		// Shared fields are checked first, so a GameObject field listed in sharedFields gets the
		// existing object and no new child is made for it.
		if (sharedFields.TryGetValue(component.GetType().Name + "." + field.Name, out string shared))
			value = Shared(shared, type);
		else if (type == typeof(GameObject))
			value = Child(component, field.Name, fieldObjects.TryGetValue(field.Name, out Type[] types) ? types : Type.EmptyTypes);
		else if (uiTypes.Contains(type))
			value = Child(component, field.Name, type).GetComponent(type);
		else if (typeof(Component).IsAssignableFrom(type))
			value = Resources.FindObjectsOfTypeAll(type).FirstOrDefault() ?? Child(component, field.Name, type).GetComponent(type);
		else if (type == typeof(Text[]))
			value = new[] { Child(component, field.Name, typeof(Text)).GetComponent<Text>() };
		else if (type == typeof(Sprite))
			value = Placeholder(field.Name);
		else if (type == typeof(Sprite[]))
			value = new[] { Placeholder(field.Name + "_0"), Placeholder(field.Name + "_1"), Placeholder(field.Name + "_2") };
		else if (type == typeof(AudioClip))
			value = new AudioClip { name = field.Name };
		else
			return;
		field.SetValue(component, value);
	}

	static object Shared(string shared, Type type)
	{
		string[] parts = shared.Split('.');
		// The owner type must exist in the scene, or First throws and stops Build.
		Component owner = Resources.FindObjectsOfTypeAll(typeof(Component)).Cast<Component>().First(c => c.GetType().Name == parts[0]);
		FieldInfo field = owner.GetType().GetField(parts[1]);
		// Wires the owner's field first, so the shared object exists even when its owner has not
		// been reached yet. For example, BigImageQuestion.smallImage makes questionImage under
		// gameCanvas with an Image.
		Wire(owner, field);
		object value = field.GetValue(owner);
		// A GameObject asked for as a component type gives that component from it, for example the
		// Image on questionImage.
		return value is GameObject gameObject && type != typeof(GameObject) ? gameObject.GetComponent(type) : value;
	}

	// A frame starts hidden; a button carries a Button.
	public static bool IsFrame(string name)
	{
		string lower = name.ToLowerInvariant();
		// The match ignores letter case and looks for a substring, so "teamNameFrame" and
		// "specialTestWindow" both count, while "op" counts only as the exact name.
		return new[] { "frame", "canvas", "window", "panel", "console" }.Any(lower.Contains) || name == "op";
	}

	static GameObject Child(Component owner, string name, params Type[] types)
	{
		// For example, "FB_button" gets both its Image and a Button.
		if (name.ToLowerInvariant().Contains("button") && !types.Contains(typeof(Button)))
			types = types.Append(typeof(Button)).ToArray();
		// Only the names in rootFields go to the root; every other child goes under the owner's
		// object.
		GameObject child = SceneManager.CreateObject(name, rootFields.Contains(name) ? null : owner.gameObject, types);
		// A frame-named object starts hidden unless it carries a UI component. So
		// wildcardInfoFrame, which carries only a WildcardsInfoController, is hidden, while a
		// frame-named Text field stays visible.
		child.SetActive(!IsFrame(name) || types.Any(uiTypes.Contains));
		return child;
	}

	static Sprite Placeholder(string name)
	{
		// The texture is empty and the rectangle is zero-sized.
		return Sprite.Create(new Texture2D(new byte[0]) { name = name }, new Rect(0, 0, 0, 0), new Vector2(0.5f, 0.5f));
	}
}
