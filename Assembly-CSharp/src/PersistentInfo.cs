/*************************************************/
/* Permite pasar información entre las escenas   */
/*************************************************/
using UnityEngine;
using System.Collections.Generic;

public class PersistentInfo : MonoBehaviour
{
    /* General vars */
    private int numberOfTeams = 2;
	/// <summary>
	/// Team names, indexed by team number minus one. StartTest stores four names read from
	/// preferences, the two-team quick game stores two fixed names, and every one-team mode stores
	/// a single name.
	/// </summary>
	private List<string> teams_name;
	/// <summary>
	/// Per-team counters, indexed by team number minus one. Every start method allocates four slots
	/// whatever the team count. After that, only IncreasePunctuationOfTeam changes them.
	/// </summary>
	private int[] teams_score;
    /// <summary>
    /// The 1-based number of the team whose turn it is. Each start method resets it to 1, and
    /// SetNextTeam cycles it through 1..numberOfTeams.
    /// </summary>
    private int nextTeam = 1;
    /// <summary>
    /// Counts turns from 1 and is incremented by SetNextTeam. IsThisTheFirstQuestion compares it
    /// with numberOfTeams.
    /// </summary>
    private int turnNumber = 1;
    /// <summary>
    /// Chooses how SetNextQuestion ends a game. When false, the game ends on a question count. When
    /// true, it ends when lives run out, and the count is ignored.
    /// </summary>
    private bool infiniteTest;
	/// <summary>
	/// Lives per team, indexed by team number minus one. A campaign allocates one slot; the quick
	/// and event modes allocate two. One-team games fill and check only slot 0.
	/// </summary>
	private int[] numberOfLives;
    /// <summary>
    /// The four wildcard arrays hold one count per team, indexed by team number minus one, and are
    /// sized by the team count at start. They are read through GetAmountWildcard, spent one at a
    /// time through SetAmountWildcard and topped up through AddMoreWildcard.
    /// </summary>
    private int[] wildcard1;
    private int[] wildcard2;
    private int[] wildcard3;
    private int[] wildcard4;
	/// <summary>
	/// Number of questions moved past in the current game. Every start method resets it to 0 and
	/// SetNextQuestion adds 1. It drives the finite end check and the per-team question number.
	/// </summary>
	private int listaQuestionsIndex;
    /// <summary>
    /// Set to true only by SetNextQuestion when its end condition holds, and cleared by every start
    /// method.
    /// </summary>
    private bool testEnded;
    /// <summary>
    /// Set only by SetEndOfTestNoMoreQuestions and cleared by every start method. It lets callers
    /// tell a game that ran out of questions from one that ended by its own rules.
    /// </summary>
    private bool testEndedNoMoreQuestions;
	/// <summary>
	/// Price, in saved cogs, of the next continue. IncreaseNumberOfCogsForContinue doubles it after
	/// each paid continue, so the prices run 1, 2, 4, 8. Only the campaign start and the one-player
	/// quick start reset it to 1.
	/// </summary>
	private int numberOfCogsForContinue = 1;

    /// <summary>
    /// Questions each team plays in a finite game. Only StartTest overwrites the default. The
    /// finite limit is this value times numberOfTeams.
    /// </summary>
    private int numberOfQuestionsPerTeam = 20;
	/// <summary>
	/// Both defaults are overwritten by every start method, so they matter only before the first
	/// game starts.
	/// </summary>
	private int numberOfAnswers = 4;
	private int secondsPerQuestion = 30;

    /* Campaign vars */
    private bool campaign;
    /// <summary>
    /// Target points by difficulty: index 0 for "easy", 1 for "medium" and 2 for "difficult". Both
    /// StartCampaignTest and CampaignTargetScore(string) read it with this mapping.
    /// </summary>
    private int[] campaignTargetScores = {400,800,1000};
    /// <summary>
    /// Target copied from campaignTargetScores when a campaign stage starts, and returned by
    /// CampaignTargetScore().
    /// </summary>
    private int campaignPointsTarget;
    /// <summary>
    /// 1, 2 or 3 for easy, medium or difficult. An unknown difficulty string leaves the previous
    /// value in place.
    /// </summary>
    private int campaignDifficulty = 1;
    /// <summary>
    /// The raw difficulty string of the last campaign start. CheckCampaignNewScore uses it to
    /// choose the leaderboard to report to.
    /// </summary>
    private string campaignDifficultyString = string.Empty;

    /* Specials vars */
    private bool isASpecialTest;

    /// <summary>
    /// Stored by both quick-game starts and only handed out through GetFastTestDifficulty.
    /// </summary>
    private int fastTestDifficulty = 4;
    /// <summary>
    /// Toggled, not set, by SetInternetConnectivity, so each call flips it.
    /// </summary>
    private bool internetConnectivity = true;
    /// <summary>
    /// A 0/1 flag that PlayAVideo uses to alternate between ad videos and the game's own ads.
    /// PlayAVideoContinue sets it too.
    /// </summary>
    private int videoDisplayed = 0;

    /// <summary>
    /// Builds the question list through CrearTest and serves questions from it. The mode argument
    /// is 0 for quick and event games, 1 for custom games and 2 for campaign stages.
    /// </summary>
    public TestCreation tc;

	/* Score manegement */
	private bool scoredTest;
	/// <summary>
	/// Points gathered in the current scored game. QuestionScoreCalculationAndSave adds to it, and
	/// the scored start methods reset it to 0.
	/// </summary>
	private int score;
	/// <summary>
	/// Consecutive correct answers. A hit raises it before scoring and a miss sets it to 0.
	/// </summary>
	private int hitStreak;
	/// <summary>
	/// Count of included categories, passed to bsm.ScoreCalculation. Campaign and event starts set
	/// it directly; the preference-based starts count the flags equal to 1.
	/// </summary>
	private int numberOfCategories;

    /// <summary>
    /// Collaborators set in the scene. bsm scores answers and ranks results, clm keeps campaign
    /// stage data, gam shows banners, pADcm shows the game's own ads, gpm handles player data,
    /// achievements, leaderboards and cloud saves, and fm supplies a fallback player name.
    /// </summary>
    public BestScoresManager bsm;
    public CampaignLoadManager clm;
    public GoogleAdsManager gam;
    public PersonalADCanvasManager pADcm;
    public GooglePlayManager gpm;
    public FacebookManager fm;

/* Quick Game data from preferences */
    private int customGame_Videogames = 1;
    /// <summary>
    /// Category flags in which 1 means included. IsThisCategoryIncluded and the counting blocks
    /// treat any other value as excluded. LoadCategories fills them from preferences, while
    /// LoadCampaignCategory and the event starts overwrite them.
    /// </summary>
    private int customGame_Films = 1;
    private int customGame_TV = 1;
    private int customGame_Literature = 1;
    private int customGame_Manga = 1;
    private int customGame_Anime = 1;
    private int customGame_Comic = 1;
    private int customGame_Boardgames = 1;
    private int customGame_Rol = 1;
    private int customGame_GeneralKnowledge = 1;

    private int customGame_Fantasy = 1;
    private int customGame_SciFi = 1;
    private int customGame_Terror = 1;
    private int customGame_Fiction = 1;
    private int customGame_Dystopia = 1;
    private int customGame_Computers = 1;
    private int customGame_Science = 1;
    private int customGame_Tech = 1;
    private int customGame_History = 1;
    private int customGame_Art = 1;
    private int customGame_Paleon = 1;
    private int customGame_Mythology = 1;

    private int customGame_Animation = 1;
    private int customGame_Music = 1;
    private int customGame_Sports = 1;
    private int customGame_Otaku = 1;
    private int customGame_TheSimpsons = 1;
    private int customGame_Marvel = 1;

    /* Achievements Management */
    private int numberOfCorrectAnswers = 0;
    /// <summary>
    /// Running lifetime totals that HowTheAnswerWasAnsweredManagement increments and
    /// SaveStatsPostGame stores.
    /// </summary>
    private int numberOfIncorrectAnswers = 0;
    private int numberOfTimeOuts = 0;
    /// <summary>
    /// Snapshots taken by LoadAchievements. CheckAchievementsPostGame subtracts them from the
    /// totals to report only what changed since that load.
    /// </summary>
    private int numberOfCorrectAnswersPre = 0;
    private int numberOfIncorrectAnswersPre = 0;
    private int numberOfTimeOutsPre = 0;

    public void CreateBanner()
    {
        // Only forwards the request to gam; this class does not track whether a banner is showing.
        gam.RequestBanner();
    }

    public void StartCampaignTest(string _difficulty, string _category)
    {
        // Sets up a one-player campaign stage. The stage has one category, unlimited questions
        // ending when the last life is lost, and scoring on. The difficulty string fixes time,
        // answer count, target, lives and wildcards.
        Debug.Log("Starting game...( Campaign game: difficulty:" + _difficulty + "; category: " + _category + " )");
        // Clears every category flag and then sets the one named by _category. This must happen
        // before tc.CrearTest below so the new question list is filtered by this stage's category.
        LoadCampaignCategory(_category);
        // A campaign stage plays its one category.
        numberOfCategories = 1;
        isASpecialTest = false;
        turnNumber = 1;
        testEnded = false;
        testEndedNoMoreQuestions = false;
        listaQuestionsIndex = 0;

        // GetPlayerName tries gpm first and falls back to fm, so both must be assigned before a
        // campaign starts.
        teams_name = new List<string>();
        teams_name.Add(GetPlayerName());
		campaign = true;

        // Four slots are allocated although only slot 0 is used by this one-team game.
        teams_score = new int[4];
        teams_score[0] = 0;

        /* /* /* Project's config variables */
        infiniteTest = true;
        // With scoredTest true, callers route answers through QuestionScoreCalculationAndSave,
        // which adds points to score.
        scoredTest = true;

        // One slot for the single team. The difficulty branch below fills it; on an unknown
        // difficulty it stays 0, so SetNextQuestion ends the game after the first question.
        numberOfLives = new int[1];
        // Each stage starts with a continue costing one cog.
        numberOfCogsForContinue = 1;
        score = 0;

        numberOfTeams = 1; /* 1 team. Number of teams */
      
        // Each wildcard array gets one slot. An unknown difficulty leaves all four at 0.
        wildcard1 = new int[1];
        wildcard2 = new int[1];
        wildcard3 = new int[1];
        wildcard4 = new int[1];

        // Kept so CheckCampaignNewScore can later pick the leaderboard matching this difficulty.
        campaignDifficultyString = _difficulty;
        /* /* /* Dificultad de la campanya */
        if (_difficulty == "easy")
        {
            // Easy gives 30 s per question, 2 answers, a 400-point target, 4 lives and wildcard
            // counts 5/0/5/0.
            campaignDifficulty = 1;
            secondsPerQuestion = 30;
            numberOfAnswers = 2;

			campaignPointsTarget = campaignTargetScores[0];

            numberOfLives[0] = 4;

            wildcard1[0] = 5;
            wildcard2[0] = 0;
            wildcard3[0] = 5;
            wildcard4[0] = 0;
        }
        else if (_difficulty == "medium")
        {
            // Medium gives 25 s, 3 answers, an 800-point target, 3 lives and 4 of each wildcard.
            campaignDifficulty = 2;
            secondsPerQuestion = 25;
            numberOfAnswers = 3;

			campaignPointsTarget = campaignTargetScores[1];

            numberOfLives[0] = 3;

            wildcard1[0] = 4;
            wildcard2[0] = 4;
            wildcard3[0] = 4;
            wildcard4[0] = 4;
        }
        else if (_difficulty == "difficult")
        {
            // Difficult gives 20 s, 4 answers, a 1000-point target, 2 lives and 3 of each
            // wildcard.
            campaignDifficulty = 3;
            secondsPerQuestion = 20;
            numberOfAnswers = 4;

			campaignPointsTarget = campaignTargetScores[2];

            numberOfLives[0] = 2;

            wildcard1[0] = 3;
            wildcard2[0] = 3;
            wildcard3[0] = 3;
            wildcard4[0] = 3;
        }
        else
        {
            // After this log, difficulty, seconds, answer count and target keep the values from
            // the previous game, while the new lives and wildcard arrays hold 0.
            Debug.LogError("difficulty error: " + _difficulty);
        }
        // After the difficulty block: the question filter reads campaignDifficulty.
        tc.CrearTest(2); /* Crear lista de preguntas. 2 = playCampaign, con número de preguntas infinitas y parando al final de la partida */
    
        // The single team always takes every turn.
        nextTeam = 1;
    }

    /* Modos de Juego */
    public void StartTest(int _numberOfTeams, int _numberOfQuestions, int _timePerQuestion, int _numberOfAnswers, int _questionsDifficulty, int _wildcard1, int _wildcard2, int _wildcard3, int _wildcard4)
    {
        // Sets up a custom game for up to four teams. Teams take turns over a fixed number of
        // questions per team, with no lives and no score. Every team starts with the wildcard
        // counts passed in.
        Debug.Log("Starting game...( Custom game: number of teams:" + _numberOfTeams + "; number of questions: " + _numberOfQuestions + "; time per question: " + _timePerQuestion + "; number of answers: " + _numberOfAnswers + "; questions difficulty: " + _questionsDifficulty + " )");
        // Reads all category flags from preferences. int.Parse throws if a stored value is not
        // numeric, which stops the start before any other state is reset.
        LoadCategories();
        isASpecialTest = false;
        turnNumber = 1;
        testEnded = false;
        testEndedNoMoreQuestions = false;
        tc.CrearTest(1); /* Crear lista de preguntas. 1 = playTest, con número de preguntas finitas y parando al final de la partida y de las preguntas */
        listaQuestionsIndex = 0;

        teams_name = new List<string>();
        // Four names are read whatever _numberOfTeams is; names for teams beyond the count are
        // simply not asked for.
        teams_name.Add(Configuracion.getConfig("customGame_nameTeam1"));
        teams_name.Add(Configuracion.getConfig("customGame_nameTeam2"));
        teams_name.Add(Configuracion.getConfig("customGame_nameTeam3"));
        teams_name.Add(Configuracion.getConfig("customGame_nameTeam4"));

        teams_score = new int[4];
        teams_score[0] = 0;
        teams_score[1] = 0;
        teams_score[2] = 0;
        teams_score[3] = 0;
    
        /* /* /* Project's config variables */
        /* Number of teams*/
        numberOfTeams = _numberOfTeams;
        /* Number of questions per team*/
        numberOfQuestionsPerTeam = _numberOfQuestions;
        /* Time Per Question in seconds */
        secondsPerQuestion = _timePerQuestion;
        /* Number of answers per question 2 3 4 */
        numberOfAnswers = _numberOfAnswers;

        // A finite game ends in SetNextQuestion once listaQuestionsIndex reaches
        // numberOfQuestionsPerTeam × numberOfTeams. For example, 3 teams × 10 questions ends on
        // the 30th call.
        infiniteTest = false;
        scoredTest = false;
    
        campaign = false;

    
        // Sized by the team count, so GetAmountWildcard and the other wildcard methods accept team
        // numbers 1.._numberOfTeams only.
        wildcard1 = new int [_numberOfTeams];
        wildcard2 = new int[_numberOfTeams];
        wildcard3 = new int[_numberOfTeams];
        wildcard4 = new int[_numberOfTeams];

        for (int i = 0; i < _numberOfTeams; i++)
        {
            wildcard1[i] = _wildcard1;
            wildcard2[i] = _wildcard2;
            wildcard3[i] = _wildcard3;
            wildcard4[i] = _wildcard4;
        }

        nextTeam = 1;
    }

    /* /* /* 2 Player Quick Game /* /* /* */
    public void StartQuick2PlayerTest(int _difficulty)
    {
        // Sets up a two-team quick game. It uses fixed team names, preference categories,
        // unlimited questions, 4 lives per team and one of each wildcard. It is not scored, and it
        // ends when either team has no lives left.
        Debug.Log("Starting game...(2 player quick game)");
		// Stored for GetFastTestDifficulty; this class does not read it itself.
		fastTestDifficulty = _difficulty;
        LoadCategories();
        isASpecialTest = false;
        turnNumber = 1;
        testEnded = false;
        testEndedNoMoreQuestions = false;
        // The question list is built after LoadCategories so it follows the preference flags.
        tc.CrearTest(0); /* Crear lista de preguntas. 0 = playQuick, modo Quick Game, con número de preguntas infinitas y parando sólo en el pregunta que se equivoque */
        listaQuestionsIndex = 0;

        teams_name = new List<string>();
        teams_name.Add("Team 1");
        teams_name.Add("Team 2");

        // Four slots are allocated; slots 0 and 1 are the two teams.
        teams_score = new int[4];
        teams_score[0] = 0;
        teams_score[1] = 0;

        /* /* /* Project's config variables */
        /* Number of teams */
        numberOfTeams =  2;
        /* Time Per Question in seconds */
        secondsPerQuestion = 30;

        /* Number of answers per question 2 3 4 */
        numberOfAnswers = 4;

        infiniteTest = true;
        scoredTest = false;
    
        campaign = false;

        // Both slots start at 4. SetNextQuestion ends the game as soon as either slot reads 0.
        numberOfLives = new int [2];
        numberOfLives[0] = 4;
        numberOfLives[1] = 4;
        // Sized after numberOfTeams is set to 2 above, so each team gets its own counts.
        wildcard1 = new int [numberOfTeams];
        wildcard2 = new int[numberOfTeams];
        wildcard3 = new int[numberOfTeams];
        wildcard4 = new int[numberOfTeams];

        for (int i = 0; i < numberOfTeams; i++)
        {
            wildcard1[i] = 1;
            wildcard2[i] = 1;
            wildcard3[i] = 1;
            wildcard4[i] = 1;
        }

        nextTeam = 1;
    }

    /* /* /* 1 Player Quick Game playGameS */
    public void StartQuick1PlayerTest(int _difficulty)
    {
        // Sets up a scored one-player quick game with preference categories, 4 lives and one of
        // each wildcard. The game can be continued by paying cogs.
        Debug.Log("Starting game...(1 player quick game)");
        fastTestDifficulty = _difficulty;
        LoadCategories();
        // Counts the enabled flags for the score formula. For example, if only Videogames and
        // Films hold 1, the count is 2. A stored 2 or -1 counts as excluded, matching
        // IsThisCategoryIncluded.
        numberOfCategories = 0;
        if (customGame_Videogames == 1) {
            numberOfCategories++;
        }
        if (customGame_Films == 1) {
            numberOfCategories++;
        }
        if (customGame_TV == 1) {
            numberOfCategories++;
        }
        if (customGame_Literature == 1) {
            numberOfCategories++;
        }
        if (customGame_Manga == 1) {
            numberOfCategories++;
        }
        if (customGame_Anime == 1) {
            numberOfCategories++;
        }
        if (customGame_Comic == 1) {
            numberOfCategories++;
        }
        if (customGame_Boardgames == 1) {
            numberOfCategories++;
        }
        if (customGame_Rol == 1) {
            numberOfCategories++;
        }
        if (customGame_GeneralKnowledge == 1) {
            numberOfCategories++;
        }
        if (customGame_Fantasy == 1) {
            numberOfCategories++;
        }
        if (customGame_SciFi == 1) {
            numberOfCategories++;
        }
        if (customGame_Terror == 1) {
            numberOfCategories++;
        }
        if (customGame_Fiction == 1) {
            numberOfCategories++;
        }
        if (customGame_Dystopia == 1) {
            numberOfCategories++;
        }
        if (customGame_Computers == 1) {
            numberOfCategories++;
        }
        if (customGame_Science == 1) {
            numberOfCategories++;
        }
        if (customGame_Tech == 1) {
            numberOfCategories++;
        }
        if (customGame_History == 1) {
            numberOfCategories++;
        }
        if (customGame_Art == 1) {
            numberOfCategories++;
        }
        if (customGame_Paleon == 1) {
            numberOfCategories++;
        }
        if (customGame_Mythology == 1) {
            numberOfCategories++;
        }
        if (customGame_Animation == 1) {
            numberOfCategories++;
        }
        if (customGame_Music == 1) {
            numberOfCategories++;
        }
        if (customGame_Sports == 1) {
            numberOfCategories++;
        }
        if (customGame_Otaku == 1) {
            numberOfCategories++;
        }
        if (customGame_TheSimpsons == 1) {
            numberOfCategories++;
        }
        if (customGame_Marvel == 1) {
            numberOfCategories++;
        }
        isASpecialTest = false;
        turnNumber = 1;
        testEnded = false;
        testEndedNoMoreQuestions = false;
        // Built after the flags are loaded and counted, so the list and the count see the same
        // categories.
        tc.CrearTest(0); /* Crear lista de preguntas. 0 = playQuick, modo Quick Game, con número de preguntas infinitas y parando sólo en el pregunta que se equivoque */
        listaQuestionsIndex = 0;

        teams_name = new List<string>();
        // The single team takes the player's name rather than a fixed label.
        teams_name.Add(GetPlayerName());

        teams_score = new int[4];
        teams_score[0] = 0;

        /* /* /* Project's config variables */
        /* Number of teams */
        numberOfTeams = 1;
        infiniteTest = true;
    
        // Two slots are allocated but only slot 0 gets lives. With one team, SetNextQuestion and
        // IsATestThatCouldContinueAndIsGoingToEnd check only slot 0.
        numberOfLives = new int[2];
        // Together with IsATestThatCouldContinueAndIsGoingToEnd, this lets a player who runs out
        // of lives buy a continue starting at one cog.
        numberOfCogsForContinue =  1;

        // Scored, so the final score can go through IsThisATopScore and CheckBestNewScore.
        scoredTest = true;
        campaign = false;

        score = 0;

        numberOfLives[0] = 4;
        /* Time Per Question in seconds */
        secondsPerQuestion = 30;
        /* Number of answers per question */
        numberOfAnswers = 4;
        /* Wildcards por equipo */
        wildcard1 = new int[numberOfTeams];
        wildcard2 = new int[numberOfTeams];
        wildcard3 = new int[numberOfTeams];
        wildcard4 = new int[numberOfTeams];

        // numberOfTeams is 1 here, so the loop runs once.
        for (int i = 0; i < numberOfTeams; i++)
        {
            wildcard1[i] = 1;
            wildcard2[i] = 1;
            wildcard3[i] = 1;
            wildcard4[i] = 1;
        }

        nextTeam = 1;
    }

    /* /* /* 1º Special Event /* /* /* */
    public void StartSalonDelComicZaragoza2015Test()
    {
        // Event preset. It fixes the categories to Manga, Comic and Marvel without reading
        // preferences. It is one team, 4 lives, scored, and starts with wildcard counts 0/2/2/0.
        Debug.Log("Starting game...(Salón del Cómic Zaragoza 2015)");
        /* 17/10/2015 */
        numberOfCategories = 3;
        customGame_Videogames = 0;
        customGame_Films = 0;
        customGame_TV = 0;
        customGame_Literature = 0;
        customGame_Manga = 1;   
        customGame_Anime = 0;
        customGame_Comic = 1;
        customGame_Boardgames = 0;
        customGame_Rol = 0;
        customGame_GeneralKnowledge = 0;

        customGame_Fantasy = 0;
        customGame_SciFi = 0;
        customGame_Terror = 0;
        customGame_Fiction = 0;
        customGame_Dystopia = 0;
        customGame_Computers = 0;
        customGame_Science = 0;
        customGame_Tech = 0;
        customGame_History = 0;
        customGame_Art = 0;
        customGame_Paleon = 0;
        customGame_Mythology = 0;

        customGame_Animation = 0;
        customGame_Music = 0;
        customGame_Sports = 0;
        customGame_Otaku = 0;
        customGame_TheSimpsons = 0;
        customGame_Marvel = 1;

        // Marks the game as special, so IsATestThatCouldContinueAndIsGoingToEnd returns false and
        // no paid continue is offered. The continue price is also not reset here.
        isASpecialTest = true;
        turnNumber = 1;
        testEnded = false;
        testEndedNoMoreQuestions = false;
        // The list is built only after all flags above are assigned.
        tc.CrearTest(0); /* Crear lista de preguntas. 0 = playQuick, modo Quick Game, con número de preguntas infinitas y parando sólo en el pregunta que se equivoque */
        listaQuestionsIndex = 0;

        teams_name = new List<string>();
        teams_name.Add("Team 1");

        teams_score = new int[4];
        teams_score[0] = 0;

        /* /* /* Project's config variables */
        /* Number of teams */
        numberOfTeams = 1;
        infiniteTest = true;
    
        // Two slots, of which only slot 0 is used by this one-team game.
        numberOfLives = new int[2];

        scoredTest = true;
        campaign = false;

        score = 0;

        numberOfLives[0] = 4;
        /* Time Per Question in seconds */
        secondsPerQuestion = 30;
        /* Number of answers per question */
        numberOfAnswers = 4;
        /* Wildcards por equipo */
        wildcard1 = new int[numberOfTeams];
        wildcard2 = new int[numberOfTeams];
        wildcard3 = new int[numberOfTeams];
        wildcard4 = new int[numberOfTeams];

        for (int i = 0; i < numberOfTeams; i++)
        {
            // These wildcard counts apply to every event preset except that the preference-based
            // preset below uses the same values too.
            wildcard1[i] = 0;
            wildcard2[i] = 2;
            wildcard3[i] = 2;
            wildcard4[i] = 0;
        }

        nextTeam = 1;
    }

    /* /* /* 2º Special Event /* /* /* */
    public void StartPrimeraPantallaZaragoza2015Test()
    {
        // Event preset with Videogames as the only category. Otherwise it matches the previous
        // preset: one team, 4 lives, scored, no continue and wildcards 0/2/2/0.
        Debug.Log("Starting game...(Primera Pantalla Zaragoza 2015)");
        /* 18/10/2015 - 1 categoría */
        numberOfCategories = 1;
        customGame_Videogames = 1;
        customGame_Films = 0;
        customGame_TV = 0;
        customGame_Literature = 0;
        customGame_Manga = 0;   
        customGame_Anime = 0;
        customGame_Comic = 0;
        customGame_Boardgames = 0;
        customGame_Rol = 0;
        customGame_GeneralKnowledge = 0;

        customGame_Fantasy = 0;
        customGame_SciFi = 0;
        customGame_Terror = 0;
        customGame_Fiction = 0;
        customGame_Dystopia = 0;
        customGame_Computers = 0;
        customGame_Science = 0;
        customGame_Tech = 0;
        customGame_History = 0;
        customGame_Art = 0;
        customGame_Paleon = 0;
        customGame_Mythology = 0;

        customGame_Animation = 0;
        customGame_Music = 0;
        customGame_Sports = 0;
        customGame_Otaku = 0;
        customGame_TheSimpsons = 0;
        customGame_Marvel = 0;

        isASpecialTest = true;
        turnNumber = 1;
        testEnded = false;
        testEndedNoMoreQuestions = false;
        // Flags are final at this point, so the list holds Videogames questions only.
        tc.CrearTest(0); /* Crear lista de preguntas. 0 = playQuick, modo Quick Game, con número de preguntas infinitas y parando sólo en el pregunta que se equivoque */
        listaQuestionsIndex = 0;

        teams_name = new List<string>();
        teams_name.Add("Team 1");

        teams_score = new int[4];
        teams_score[0] = 0;

        /* /* /* Project's config variables */
        /* Number of teams */
        numberOfTeams = 1;
        infiniteTest = true;
    
        numberOfLives = new int[2];

        scoredTest = true;
        campaign = false;

        score = 0;

        numberOfLives[0] = 4;
        /* Time Per Question in seconds */
        secondsPerQuestion = 30;
        /* Number of answers per question */
        numberOfAnswers = 4;
        /* Wildcards por equipo */
        wildcard1 = new int[numberOfTeams];
        wildcard2 = new int[numberOfTeams];
        wildcard3 = new int[numberOfTeams];
        wildcard4 = new int[numberOfTeams];

        for (int i = 0; i < numberOfTeams; i++)
        {
            wildcard1[i] = 0;
            wildcard2[i] = 2;
            wildcard3[i] = 2;
            wildcard4[i] = 0;
        }

        nextTeam = 1;
    }

    /* /* /* 3º Special Event /* /* /* */
    public void StartYouWinZaragoza2016Test()
    {
        // Same setup as the previous preset, also Videogames only, differing in the team label.
        Debug.Log("Starting game...(YouWin Zaragoza 2016)");
        /* 6 y 13/11/2016 - 1 categoría */
        numberOfCategories = 1;
        customGame_Videogames = 1;
        customGame_Films = 0;
        customGame_TV = 0;
        customGame_Literature = 0;
        customGame_Manga = 0;   
        customGame_Anime = 0;
        customGame_Comic = 0;
        customGame_Boardgames = 0;
        customGame_Rol = 0;
        customGame_GeneralKnowledge = 0;

        customGame_Fantasy = 0;
        customGame_SciFi = 0;
        customGame_Terror = 0;
        customGame_Fiction = 0;
        customGame_Dystopia = 0;
        customGame_Computers = 0;
        customGame_Science = 0;
        customGame_Tech = 0;
        customGame_History = 0;
        customGame_Art = 0;
        customGame_Paleon = 0;
        customGame_Mythology = 0;

        customGame_Animation = 0;
        customGame_Music = 0;
        customGame_Sports = 0;
        customGame_Otaku = 0;
        customGame_TheSimpsons = 0;
        customGame_Marvel = 0;

        isASpecialTest = true;
        turnNumber = 1;
        testEnded = false;
        testEndedNoMoreQuestions = false;
        tc.CrearTest(0); /* Crear lista de preguntas. 0 = playQuick, modo Quick Game, con número de preguntas infinitas y parando sólo en el pregunta que se equivoque */
        listaQuestionsIndex = 0;

        teams_name = new List<string>();
        // The team label is a fixed string shown by GetTeamName(1).
        teams_name.Add("YouWin");

        teams_score = new int[4];
        teams_score[0] = 0;

        /* /* /* Project's config variables */
        /* Number of teams */
        numberOfTeams = 1;
        infiniteTest = true;
    
        numberOfLives = new int[2];

        scoredTest = true;
        campaign = false;

        score = 0;

        numberOfLives[0] = 4;
        /* Time Per Question in seconds */
        secondsPerQuestion = 30;
        /* Number of answers per question */
        numberOfAnswers = 4;
        /* Wildcards por equipo */
        wildcard1 = new int[numberOfTeams];
        wildcard2 = new int[numberOfTeams];
        wildcard3 = new int[numberOfTeams];
        wildcard4 = new int[numberOfTeams];

        for (int i = 0; i < numberOfTeams; i++)
        {
            wildcard1[i] = 0;
            wildcard2[i] = 2;
            wildcard3[i] = 2;
            wildcard4[i] = 0;
        }

        nextTeam = 1;
    }

    /* /* /* 4º Special Event /* /* /* */
    public void StartExpotakuZaragoza2016Test()
    {
        // Event preset with Videogames, Manga, Anime and Otaku. It is one team, 4 lives, scored,
        // no continue and wildcards 0/2/2/0.
        Debug.Log("Starting game...(Expotaku Zaragoza 2016)");
        /* 19 y 20/11/2016 - 4 categorías */
        numberOfCategories = 4;
        customGame_Videogames = 1;
        customGame_Films = 0;
        customGame_TV = 0;
        customGame_Literature = 0;
        customGame_Manga = 1;   
        customGame_Anime = 1;
        customGame_Comic = 0;
        customGame_Boardgames = 0;
        customGame_Rol = 0;
        customGame_GeneralKnowledge = 0;

        customGame_Fantasy = 0;
        customGame_SciFi = 0;
        customGame_Terror = 0;
        customGame_Fiction = 0;
        customGame_Dystopia = 0;
        customGame_Computers = 0;
        customGame_Science = 0;
        customGame_Tech = 0;
        customGame_History = 0;
        customGame_Art = 0;
        customGame_Paleon = 0;
        customGame_Mythology = 0;

        customGame_Animation = 0;
        customGame_Music = 0;
        customGame_Sports = 0;
        // Otaku is a theme flag, checked through the questionType overload of
        // IsThisCategoryIncluded.
        customGame_Otaku = 1;
        customGame_TheSimpsons = 0;
        customGame_Marvel = 0;
        isASpecialTest = true;
        turnNumber = 1;
        testEnded = false;
        testEndedNoMoreQuestions = false;
        tc.CrearTest(0); /* Crear lista de preguntas. 0 = playQuick, modo Quick Game, con número de preguntas infinitas y parando sólo en el pregunta que se equivoque */
        listaQuestionsIndex = 0;

        teams_name = new List<string>();
        teams_name.Add("Expotaku");

        teams_score = new int[4];
        teams_score[0] = 0;

        /* /* /* Project's config variables */
        /* Number of teams */
        numberOfTeams = 1;
        infiniteTest = true;
    
        numberOfLives = new int[2];

        scoredTest = true;
        campaign = false;

        score = 0;

        numberOfLives[0] = 4;
        /* Time Per Question in seconds */
        secondsPerQuestion = 30;
        /* Number of answers per question */
        numberOfAnswers = 4;
        /* Wildcards por equipo */
        wildcard1 = new int[numberOfTeams];
        wildcard2 = new int[numberOfTeams];
        wildcard3 = new int[numberOfTeams];
        wildcard4 = new int[numberOfTeams];

        for (int i = 0; i < numberOfTeams; i++)
        {
            wildcard1[i] = 0;
            wildcard2[i] = 2;
            wildcard3[i] = 2;
            wildcard4[i] = 0;
        }

        nextTeam = 1;
    }

    /* /* /* 5º Special Event /* /* /* */
    public void StartGameBossZaragoza2016Test()
    {
        // Event preset that, unlike the other presets, takes its categories from preferences and
        // counts them as the one-player quick start does. It keeps the special-game rules: no
        // continue and wildcards 0/2/2/0.
        Debug.Log("Starting game...(GameBoss Zaragoza 2016)");
        LoadCategories();
        /* 23, 26 y 27/11/2016 */
        numberOfCategories = 0;
        // Counts only flags equal to 1, exactly as in StartQuick1PlayerTest.
        if (customGame_Videogames==1) {
            numberOfCategories++;
        }
        if (customGame_Films==1) {
            numberOfCategories++;
        }
        if (customGame_TV==1) {
            numberOfCategories++;
        }
        if (customGame_Literature==1) {
            numberOfCategories++;
        }
        if (customGame_Manga==1) {
            numberOfCategories++;
        }
        if (customGame_Anime==1) {
            numberOfCategories++;
        }
        if (customGame_Comic==1) {
            numberOfCategories++;
        }
        if (customGame_Boardgames==1) {
            numberOfCategories++;
        }
        if (customGame_Rol==1) {
            numberOfCategories++;
        }
        if (customGame_GeneralKnowledge==1) {
            numberOfCategories++;
        }
        if (customGame_Fantasy==1) {
            numberOfCategories++;
        }
        if (customGame_SciFi==1) {
            numberOfCategories++;
        }
        if (customGame_Terror==1) {
            numberOfCategories++;
        }
        if (customGame_Fiction==1) {
            numberOfCategories++;
        }
        if (customGame_Dystopia==1) {
            numberOfCategories++;
        }
        if (customGame_Computers==1) {
            numberOfCategories++;
        }
        if (customGame_Science==1) {
            numberOfCategories++;
        }
        if (customGame_Tech==1) {
            numberOfCategories++;
        }
        if (customGame_History==1) {
            numberOfCategories++;
        }
        if (customGame_Art==1) {
            numberOfCategories++;
        }
        if (customGame_Paleon==1) {
            numberOfCategories++;
        }
        if (customGame_Mythology==1) {
            numberOfCategories++;
        }
        if (customGame_Animation==1) {
            numberOfCategories++;
        }
        if (customGame_Music==1) {
            numberOfCategories++;
        }
        if (customGame_Sports==1) {
            numberOfCategories++;
        }
        if (customGame_Otaku==1) {
            numberOfCategories++;
        }
        if (customGame_TheSimpsons==1) {
            numberOfCategories++;
        }
        if (customGame_Marvel==1) {
            numberOfCategories++;
        }
        // Even with preference categories, this remains a special game, so a run ends for good
        // when lives reach 0.
        isASpecialTest = true;
        turnNumber = 1;
        testEnded = false;
        testEndedNoMoreQuestions = false;
        tc.CrearTest(0); /* Crear lista de preguntas. 0 = playQuick, modo Quick Game, con número de preguntas infinitas y parando sólo en el pregunta que se equivoque */
        listaQuestionsIndex = 0;

        teams_name = new List<string>();
        // Fixed label for the single team.
        teams_name.Add("GameBoss");

        teams_score = new int[4];
        teams_score[0] = 0;

        /* /* /* Project's config variables */
        /* Number of teams */
        numberOfTeams = 1;
        infiniteTest = true;
    
        numberOfLives = new int[2];

        scoredTest = true;
        campaign = false;

        score = 0;

        numberOfLives[0] = 4;
        /* Time Per Question in seconds */
        secondsPerQuestion = 30;
        /* Number of answers per question */
        numberOfAnswers = 4;
        /* Wildcards por equipo */
        wildcard1 = new int[numberOfTeams];
        wildcard2 = new int[numberOfTeams];
        wildcard3 = new int[numberOfTeams];
        wildcard4 = new int[numberOfTeams];

        for (int i = 0; i < numberOfTeams; i++)
        {
            wildcard1[i] = 0;
            wildcard2[i] = 2;
            wildcard3[i] = 2;
            wildcard4[i] = 0;
        }

        nextTeam = 1;
    }

    public void SetAnonimusTeams(int _numberOfTeams)
    {
        // Changes only the count used by turn rotation, end checks and wildcard bounds. Arrays
        // allocated at start keep their size.
        numberOfTeams = _numberOfTeams;
    }

	public void SetTeamNumber(int _numberOfTeam, string _name)
	{
		// Team numbers are 1-based. A number outside the list throws ArgumentOutOfRangeException.
		teams_name[_numberOfTeam-1] = _name;
	}

	public void IncreasePunctuationOfTeam(int team)
	{
		// Team numbers are 1-based, with slots 1..4 available. Each call adds exactly one point.
		teams_score[team-1]++;
	}

    public void SetNextTeam()
    {
        // turnNumber grows by one per call whatever the team. nextTeam wraps after the last team;
        // with 3 teams it goes 1→2→3→1.
        turnNumber++;
        if (nextTeam == numberOfTeams)
        {
            nextTeam = 1;
        }
        else
        {
            nextTeam++;
        }
    }

    /// <summary>
    /// Reads the category flags from preferences. Each value is parsed as an int, so a missing or
    /// non-numeric entry throws and leaves the flags read so far updated and the rest unchanged.
    /// </summary>
    private void LoadCategories()
    {
        //Videojuegos
        customGame_Videogames = int.Parse(Configuracion.getConfig("customGame_Videogames"));
        //Peliculas
        customGame_Films = int.Parse(Configuracion.getConfig("customGame_Films"));
        //TV
        customGame_TV = int.Parse(Configuracion.getConfig("customGame_TV"));
        //Literatura
        customGame_Literature = int.Parse(Configuracion.getConfig("customGame_Literature"));
        //Manga
        customGame_Manga = int.Parse(Configuracion.getConfig("customGame_Manga"));
        //Anime
        customGame_Anime = int.Parse(Configuracion.getConfig("customGame_Anime"));
        //Comic
        customGame_Comic = int.Parse(Configuracion.getConfig("customGame_Comic"));
        //Tablero
        customGame_Boardgames = int.Parse(Configuracion.getConfig("customGame_Boardgames"));
        //Rol
        customGame_Rol = int.Parse(Configuracion.getConfig("customGame_Rol"));
        //General
        customGame_GeneralKnowledge = int.Parse(Configuracion.getConfig("customGame_GeneralKnowledge"));
        //Fantasia
        customGame_Fantasy = int.Parse(Configuracion.getConfig("customGame_Fantasy"));
        //SciFi
        customGame_SciFi = int.Parse(Configuracion.getConfig("customGame_SciFi"));
        //Terror
        customGame_Terror = int.Parse(Configuracion.getConfig("customGame_Terror"));
        //Ficcion
        customGame_Fiction = int.Parse(Configuracion.getConfig("customGame_Fiction"));
        //Distopia
        customGame_Dystopia = int.Parse(Configuracion.getConfig("customGame_Dystopia"));
        //Informatica
        customGame_Computers = int.Parse(Configuracion.getConfig("customGame_Computers"));
        //Ciencia
        customGame_Science = int.Parse(Configuracion.getConfig("customGame_Science"));
        //Tecnologia
        customGame_Tech = int.Parse(Configuracion.getConfig("customGame_Tech"));
        //Historia
        customGame_History = int.Parse(Configuracion.getConfig("customGame_History"));
        //Artes
        customGame_Art = int.Parse(Configuracion.getConfig("customGame_Art"));
        //Paleontologia
        customGame_Paleon = int.Parse(Configuracion.getConfig("customGame_Paleon"));
        //Mitologia
        customGame_Mythology = int.Parse(Configuracion.getConfig("customGame_Mythology"));
        //Animacion
        customGame_Animation = int.Parse(Configuracion.getConfig("customGame_Animation"));
        //Musica
        customGame_Music = int.Parse(Configuracion.getConfig("customGame_Music"));
        //Deportes
        customGame_Sports = int.Parse(Configuracion.getConfig("customGame_Sports"));
        //Otaku
        customGame_Otaku = int.Parse(Configuracion.getConfig("customGame_Otaku"));
        //TheSimpsons
        customGame_TheSimpsons = int.Parse(Configuracion.getConfig("customGame_TheSimpsons"));
        //Marvel
        customGame_Marvel = int.Parse(Configuracion.getConfig("customGame_Marvel"));
    }

    /// <summary>
    /// Clears all category flags, then turns on the ones named by the key. An unknown key logs and
    /// leaves every flag 0, so nothing passes IsThisCategoryIncluded.
    /// </summary>
    private void LoadCampaignCategory(string _category)
    {
        customGame_Videogames = 0;
        customGame_Films = 0;
        customGame_TV = 0;
        customGame_Literature = 0;
        customGame_Manga = 0;
        customGame_Anime = 0;
        customGame_Comic = 0;
        customGame_Boardgames = 0;
        customGame_Rol = 0;
        customGame_GeneralKnowledge = 0;

        customGame_Fantasy = 0;
        customGame_SciFi = 0;
        customGame_Terror = 0;
        customGame_Fiction = 0;
        customGame_Dystopia = 0;
        customGame_Computers = 0;
        customGame_Science = 0;
        customGame_Tech = 0;
        customGame_History = 0;
        customGame_Art = 0;
        customGame_Paleon = 0;
        customGame_Mythology = 0;

        customGame_Animation = 0;
        customGame_Music = 0;
        customGame_Sports = 0;
        customGame_Otaku = 0;
        customGame_TheSimpsons = 0;
        customGame_Marvel = 0;

        // Keys are matched exactly and case-sensitively. For example, "Fantasy" falls to the
        // default branch.
        switch (_category)
        {
            //FANTASIA
            case "FANTASY":
                customGame_Fantasy = 1;
                break;
            //FANTASIA CIENTIFICA
            case "SCIFI":
                customGame_SciFi = 1;
                break;
            //TERROR
            case "TERROR":
                customGame_Terror = 1;
                break;
            //INFORMATICA
            case "COMPUTERS":
                customGame_Computers = 1;
                break;
            //CIENCIA
            case "SCIENCE":
                customGame_Science = 1;
                break;
            //TECNOLOGIA
            case "TECHNOLOGY":
                customGame_Tech = 1;
                break;
            //DISTOPIA
            case "DYSTOPIA":
                customGame_Dystopia = 1;
                break;
            //HISTORIA
            case "HISTORY":
                customGame_History = 1;
                break;
            //ARTES
            case "ART":
                customGame_Art = 1;
                break;
            //MITOLOGIA
            case "MYTHOLOGY":
                customGame_Mythology = 1;
                break;
            //PALEONTOLOGIA
            case "NATURAL HISTORY":
                customGame_Paleon = 1;
                break;
            //FICCION
            case "FICTION":
                customGame_Fiction = 1;
                break;

            //VIDEOJUEGOS
            case "VIDEOGAMES":
                customGame_Videogames = 1;
                break;
            //PELICULAS
            case "FILMS":
                customGame_Films = 1;
                break;
            //TV
            case "TV":
                customGame_TV = 1;
                break;
            //LITERATURA
            case "LITERATURE":
                customGame_Literature = 1;
                break;
            //COMICS MANGA
            case "MANGA":
                customGame_Manga = 1;
                break;
            //ANIME
            case "ANIME":
                customGame_Anime = 1;
                break;
            //COMICS AMERICANOS
            case "COMIC":
                customGame_Comic = 1;
                break;
            //JUEGOS DE TABLERO
            case "BOARDGAMES":
                customGame_Boardgames = 1;
                break;
            //JUEGOS DE ROL (dnd, 7sea, ex)
            case "ROLGAMES":
                customGame_Rol = 1;
                break;
            //CONOCIMIENTOS GENERALES
            case "HUMAN KNOWLEDGE":
                customGame_GeneralKnowledge = 1;
                break;

            //ANIMACION
            case "ANIMATION":
                customGame_Animation = 1;
                break;
            //MUSICA
            case "MUSIC":
                customGame_Music = 1;
                break;
            //DEPORTES
            case "SPORTS":
                customGame_Sports = 1;
                break;
            //OTAKU
            case "OTAKU":
                customGame_Otaku = 1;
                break;
            //TheSimpsons
            case "THESIMPSONS":
                customGame_TheSimpsons = 1;
                break;
            //MARVEL Films/Comics/TV
            case "MARVEL":
                customGame_Marvel = 1;
                break;
            //EVERYTHING
            case "FINAL":
                customGame_Videogames = 1;
                customGame_Films = 1;
                customGame_TV = 1;
                customGame_Literature = 1;
                customGame_Manga = 1;
                customGame_Anime = 1;
                customGame_Comic = 1;
                customGame_Boardgames = 1;
                customGame_Rol = 1;
                customGame_GeneralKnowledge = 1;

                customGame_Fantasy = 1;
                customGame_SciFi = 1;
                customGame_Terror = 1;
                customGame_Fiction = 1;
                customGame_Dystopia = 1;
                customGame_Computers = 1;
                customGame_Science = 1;
                customGame_Tech = 1;
                customGame_History = 1;
                customGame_Art = 1;
                customGame_Paleon = 1;
                customGame_Mythology = 1;

                customGame_Animation = 1;
                customGame_Music = 1;
                customGame_Sports = 1;
                customGame_Otaku = 1;
                customGame_TheSimpsons = 0;
                customGame_Marvel = 0;
                break;
            default:
                // Logs without raising an error, and the start continues with every category off.
                Debug.Log("category error: " + _category);
                break;
        }
    }
    public int GetFastTestDifficulty()
    {
        return fastTestDifficulty;
    }
    public bool GetInternetConnectivity()
    {
        return internetConnectivity;
    }
    public void SetInternetConnectivity()
    {
        // Each call flips the flag. Calling it twice restores the earlier value, so callers must
        // track how many times they call it.
        internetConnectivity = !internetConnectivity;
        Debug.Log("Internet Connectivity: " + internetConnectivity);
    }
    public int GetNumberOfAnswer()
    {
        return numberOfAnswers;
    }
    public Question GetNextQuestion()
    {
        // Delegates to tc, which holds the list built by the last CrearTest call.
        return tc.GetNextQuestion();
    }
    public int GetSecondsForQuestion()
    {
        return secondsPerQuestion;
    }
    /// <summary>
    /// Moves past one question and decides whether the game is over. Finite games end on the
    /// question count. Infinite games end when one team's lives, or either of two teams' lives, are
    /// 0. A life lost must already be subtracted through DecreaseNumberOfLives for the game to end
    /// on that question.
    /// </summary>
    public void SetNextQuestion()
    {
        // Incremented before the check. With 2 teams × 20 questions, the 40th call makes the index
        // 40 and ends the game.
        listaQuestionsIndex++;
        /* Si se acaban las rondas ( si no es infinita ) o si no se puede continuar */
        if ((!infiniteTest && listaQuestionsIndex >= numberOfQuestionsPerTeam * numberOfTeams) || (infiniteTest && numberOfTeams == 1 && numberOfLives[0] == 0) || (infiniteTest && numberOfTeams == 2 && (numberOfLives[0] == 0 || numberOfLives[1] == 0)))
        {
            Debug.Log("End of text...");
            testEnded = true;
        }
        else
        {
            Debug.Log("Continue text...");
        }
    }
    public void SetEndOfTestNoMoreQuestions()
    {
        // Only records the reason; testEnded is left as it is.
        testEndedNoMoreQuestions = true;
    }
    public bool CheckIfThereIsNextQuestion()
    {
        // Asks tc whether its list still has a question, independent of lives or counts here.
        return tc.CheckIfThereIsNextQuestion();
    }
    public int GetNumberOfQuestions()
    {
        // This is the per-team value, not the game total.
        return numberOfQuestionsPerTeam;
    }
    /// <summary>
    /// True only for a one-team, unlimited, non-special game with no lives left, which is the
    /// campaign and one-player quick case. Callers use it to offer a paid continue.
    /// </summary>
    public bool IsATestThatCouldContinueAndIsGoingToEnd()
    {
        if (infiniteTest && numberOfTeams == 1 && numberOfLives[0] == 0 && !IsASpecialTest())
        {
            return true;
        }

        return false;
    }
    public int GetNumberOfCogsForContinue()
    {
        return numberOfCogsForContinue;
    }
    /// <summary>
    /// Charges the current price against the saved "cog" balance, then doubles the price. Starting
    /// with a balance of 10 and a price of 1, the first continue leaves 9 and a price of 2, and the
    /// next leaves 7 and a price of 4.
    /// </summary>
    public void IncreaseNumberOfCogsForContinue()
    {
        Configuracion.changeConfig("cog", (int.Parse(Configuracion.getConfig("cog")) - numberOfCogsForContinue).ToString());
        numberOfCogsForContinue = numberOfCogsForContinue * 2;
    }
    public int GetNumberOfTeams()
    {
        return numberOfTeams;
    }
	public int GetPunctuationOfTeam(int team)
	{
		// Team numbers are 1-based and valid from 1 to 4, since the array always has four slots.
		return teams_score[team-1];
	}
    public bool IsThisTheFirstQuestion()
    {
        // turnNumber starts at 1 and SetNextTeam adds 1 per turn. With 2 teams, values 1 and
        // 2 are each team's first turn and 3 is not.
        if (turnNumber <= numberOfTeams)
        {
            return true;
        }
        return false;
    }
    public int GetNextTeam()
    {
        return nextTeam;
    }
	public string GetTeamName(int team)
	{
		// Team numbers are 1-based. In one-team modes only team 1 exists in the list.
		return teams_name[team -1];
	}
    public bool IsASpecialTest()
    {
        return isASpecialTest;
    }
    public bool IsAInfiniteTest()
    {
        return infiniteTest;
    }
    public int GetNumberOfLives(int _team)
    {
        // Team numbers are 1-based. Campaign games have only slot 1, and quick and event games
        // have slots 1 and 2.
        return numberOfLives[_team-1];
    }
    public bool IsAScoredTest()
    {
        return scoredTest;
    }
    public int GetScore()
    {
        return score;
    }
    public int IsThisATopScore()
    {
        // bsm compares the current score with its saved best scores and returns its result as an
        // int.
        return bsm.IsThisATopScore(score);
    }
    /// <summary>
    /// Scores one answer. A hit raises hitStreak first, so the first hit after a miss is scored
    /// with a streak of 1 and the third in a row with 3. The points from bsm are added to score and
    /// returned. A miss resets the streak and returns 0.
    /// </summary>
    public int QuestionScoreCalculationAndSave(bool _hit, bool _bonusTime, bool _wildCardUsed, int _remainingTime, int _questionDifficulty)
    {
        int scoreForThisQuestion = 0;
        if (_hit)
        {
            hitStreak++;
            // numberOfCategories is whatever the last start method left. Games with fewer
            // categories pass a smaller number into the formula.
            scoreForThisQuestion = bsm.ScoreCalculation(_remainingTime, _bonusTime, _questionDifficulty, numberOfCategories, hitStreak, _wildCardUsed);
            score += scoreForThisQuestion;
        }
        else
        {
            hitStreak = 0;
            scoreForThisQuestion = 0;
        }
        return scoreForThisQuestion;
    }
    public int IsStreakBonus()
    {
        // Delegates to bsm, which decides whether the last scored answer earned a streak bonus.
        return bsm.IsStreakBonus();
    }
    public void DecreaseNumberOfLives(int _team)
    {
        // Team numbers are 1-based. No lower bound is applied, so the value can go below 0 if
        // called again at 0.
        numberOfLives[_team-1]--;
    }
    public void IncreaseNumberOfLives(int _team)
    {
        // Used to give a life back, for example after a continue. SetNextQuestion only ends a game
        // at exactly 0.
        numberOfLives[_team-1]++;
    }
    public bool IsThisTestEnded()
    {
        return testEnded;
    }
    public bool IsThisTestEndedBecauseNoMoreQuestions()
    {
        return testEndedNoMoreQuestions;
    }
    /// <summary>
    /// Returns how many questions the given 1-based team has been dealt after listaQuestionsIndex
    /// questions in turn order. With 2 teams: at index 1, team 1 gets 1 and team 2 gets 0; at index
    /// 3, team 1 gets 2 and team 2 gets 1; at index 4, both get 2.
    /// </summary>
    public int GetWhatQuestionIsThisForTheTeam(int _numberOfTeam)
    {
        /* Es la primera ronda */
        if (listaQuestionsIndex - 1 < numberOfTeams)
        {
            /* Si no es el equipo que corresponde para el comienzo de la partida */
            if (listaQuestionsIndex < _numberOfTeam)
            {
                return 0;
            }
            else
            {
                return 1;
            }   
        }
        else
        {
            /* Si es un turno normal, pero no es el equipo indicado */
            if ((listaQuestionsIndex) % numberOfTeams >= _numberOfTeam)
            {
                return ((listaQuestionsIndex - 1) / numberOfTeams) + 1;
            }
            else
            {
                return (listaQuestionsIndex) / numberOfTeams;
            }
        }
    }
    public int GetWhatQuestionIsThisFor1Player()
    {
        // In one-team games the overall index equals the player's question number.
        return listaQuestionsIndex;
    }
    /// <summary>
    /// Returns the count of wildcard kind 1..4 for a 1-based team. A team number or kind out of
    /// range logs and returns 0, which callers cannot tell apart from an empty wildcard.
    /// </summary>
    public int GetAmountWildcard(int _wildcard, int _team)
    {
        if (_team <= 0 || _team - 1 >= numberOfTeams)
        {
            Debug.Log("Number of team error: " + _team);
            return 0;
        }
        switch (_wildcard)
        {
            case 1:
                    return wildcard1[_team - 1];
            case 2:
                    return wildcard2[_team - 1];
            case 3:
                    return wildcard3[_team - 1];
            case 4:
                    return wildcard4[_team - 1];
            default:
                    Debug.Log("Wildcard number error: " + _wildcard);
                    return 0;
        }
    }
    /// <summary>
    /// Spends one wildcard of kind 1..4 for a 1-based team. At 0, the count stays 0 and only a log
    /// line records the refusal; nothing is returned.
    /// </summary>
    public void SetAmountWildcard(int _wildcard, int _team)
    {
        if (_team <= 0 || _team - 1 >= numberOfTeams)
        {
            Debug.Log("Number of team error: " + _team);
            return;
        }
        switch (_wildcard)
        {
            case 1:
                    if (wildcard1[_team - 1] > 0)
                    {
                        wildcard1[_team - 1] = wildcard1[_team - 1] - 1;
                    }
                    else
                    {
                        Debug.Log("Imposible to use that wildcard error: " + _wildcard);
                    }
                        break;
            case 2:
                    if (wildcard2[_team - 1] > 0)
                    {
                        wildcard2[_team - 1] = wildcard2[_team - 1] - 1;
                    }
                    else
                    {
                        Debug.Log("Imposible to use that wildcard error: " + _wildcard);
                    }
                    break;
            case 3:
                    if (wildcard3[_team - 1] > 0)
                    {
                        wildcard3[_team - 1] = wildcard3[_team - 1] - 1;
                    }
                    else
                    {
                        Debug.Log("Imposible to use that wildcard error: " + _wildcard);
                    }
                    break;
            case 4:
                    if (wildcard4[_team - 1] > 0)
                    {
                        wildcard4[_team - 1] = wildcard4[_team - 1] - 1;
                    }
                    else
                    {
                        Debug.Log("Imposible to use that wildcard error: " + _wildcard);
                    }
                    break;
            default:
                    Debug.Log("Wildcard number error: " + _wildcard);
                    break;
        }
    }
    /// <summary>
    /// Adds _amount to one wildcard count. Any int is added as given, so a negative amount lowers
    /// the count.
    /// </summary>
    public void AddMoreWildcard(int _wildcard, int _team, int _amount)
    {
        if (_team <= 0 || _team - 1 >= numberOfTeams)
        {
            Debug.Log("Number of team error: " + _team);
            return;
        }
        switch (_wildcard)
        {
            case 1:
                wildcard1[_team - 1] =  wildcard1[_team - 1] +_amount;
                break;
            case 2:
                wildcard2[_team - 1] =  wildcard2[_team - 1] +_amount;
                break;
            case 3:
                wildcard3[_team - 1] =  wildcard3[_team - 1] +_amount;
                break;
            case 4:
                wildcard4[_team - 1] =  wildcard4[_team - 1] +_amount;
                break;
            default:
                Debug.Log("Wildcard number error: " + _wildcard);
                break;
        }
    }
    /// <summary>
    /// Theme check used when filtering questions. It is true only when the matching flag is 1.
    /// FICTION_CLASSIC and FICTION_NEO share the one Fiction flag, OTHERS is always excluded, and
    /// enum values without a case log and are excluded.
    /// </summary>
    public bool IsThisCategoryIncluded(Question.questionType _category)
    {
        switch (_category)
        {
            //FANTASIA
            case Question.questionType.FANTASY:
                if (customGame_Fantasy == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //FANTASIA CIENTIFICA
            case Question.questionType.SCIFI:
                if (customGame_SciFi == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //TERROR
            case Question.questionType.TERROR:
                if (customGame_Terror == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //FICCION CLASICA
            case Question.questionType.FICTION_CLASSIC:
                if (customGame_Fiction == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //FICCION NOVISIMA
            case Question.questionType.FICTION_NEO:
                if (customGame_Fiction == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //DISTOPIA
            case Question.questionType.DYSTOPIA:
                if (customGame_Dystopia == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //INFORMATICA
            case Question.questionType.COMPUTERS:
                if (customGame_Computers == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //CIENCIA
            case Question.questionType.SCIENCE:
                if (customGame_Science == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //TECNOLOGIA
            case Question.questionType.TECHNOLOGY:
                if (customGame_Tech == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //HISTORIA
            case Question.questionType.HISTORY:
                if (customGame_History == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //ARTES
            case Question.questionType.ART:
                if (customGame_Art == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //PALEONTOLOGIA
            case Question.questionType.NATURALHISTORY:
                if (customGame_Paleon == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //MITOLOGIA
            case Question.questionType.MYTHOLOGY:
                if (customGame_Mythology == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //DEPORTES
            case Question.questionType.SPORTS:
                if (customGame_Sports == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //OTAKU
            case Question.questionType.OTAKU:
                if (customGame_Otaku == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //TheSimpsons
            case Question.questionType.THESIMPSONS:
                if (customGame_TheSimpsons == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //MARVEL
            case Question.questionType.MARVEL:
                if (customGame_Marvel == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //OTROS
            case Question.questionType.OTHERS:
                return false;
            default:
                Debug.Log("Category error: "+ _category);
                return false;
        }
    }
    /// <summary>
    /// Media check used alongside the theme overload. It is true only when the matching flag is 1.
    /// CULTURE maps to the GeneralKnowledge flag, OTHERS is always excluded, and values without a
    /// case log and are excluded.
    /// </summary>
    public bool IsThisCategoryIncluded(Question.questionMedia _category)
    {
        switch (_category)
        {
            //VIDEOJUEGOS
            case Question.questionMedia.VIDEOGAMES:
                if (customGame_Videogames == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //PELICULAS
            case Question.questionMedia.FILMS:
                if (customGame_Films == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //TV
            case Question.questionMedia.TV:
                if (customGame_TV == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //LITERATURA
            case Question.questionMedia.LITERATURE:
                if (customGame_Literature == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //COMICS MANGA
            case Question.questionMedia.MANGA:
                if (customGame_Manga == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //ANIME
            case Question.questionMedia.ANIME:
                if (customGame_Anime == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //COMICS AMERICANOS
            case Question.questionMedia.COMIC:
                if (customGame_Comic == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //JUEGOS DE TABLERO
            case Question.questionMedia.BOARDGAMES:
                if (customGame_Boardgames == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //JUEGOS DE ROL
            case Question.questionMedia.ROLGAMES:
                if (customGame_Rol == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //CONOCIMIENTOS GENERALES
            case Question.questionMedia.CULTURE:
                if (customGame_GeneralKnowledge == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //ANIMACION
            case Question.questionMedia.ANIMATION:
                if (customGame_Animation == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //MUSICA
            case Question.questionMedia.MUSIC:
                if (customGame_Music == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            //OTROS
            case Question.questionMedia.OTHERS:
                return false;
            default:
                Debug.Log("Category error: " + _category);
                return false;
        }
    }
    /* Campaign management */
    public int GetCampaignDifficulty()
    {
        // Returns 1, 2 or 3 as set by the last successful campaign start.
        return campaignDifficulty;
    }
    public string GetCampaignDifficultyString()
    {
        return campaignDifficultyString;
    }
    public bool IsACampaignTest()
    {
        // True only after StartCampaignTest; every other start method sets it to false.
        return campaign;
    }
    public int CampaignTargetScore()
    {
        // The target copied at the last campaign start.
        return campaignPointsTarget;
    }
	/// <summary>
	/// Looks up the target for a difficulty string without starting a stage. "medium" gives 800,
	/// and an unknown string logs and returns 0.
	/// </summary>
	public int CampaignTargetScore(string _difficulty)
	{
        /* /* /* Dificultad de la campanya */
        if (_difficulty == "easy")
        {
			return campaignTargetScores[0];
        }
        else if (_difficulty == "medium")
        {
			return campaignTargetScores[1];
        }
        else if (_difficulty == "difficult")
        {
			return campaignTargetScores[2];
        }
        else
        {
            Debug.Log("difficulty error: " + _difficulty);
            return 0;
        }
	}
    public int GetCurrentStageScore()
    {
        // Delegates to clm, which owns the stored stage data.
        return clm.GetCurrentStageScore();
    }
    public void SaveCampaignStageTopScore()
    {
        // Passes this game's score for clm to store as the stage top score.
        clm.SaveCampaignStageTopScore(score);
    }
    public void UnlockNextStages()
    {
        // clm decides which stages to unlock.
        clm.UnlockNextStages();
    }
    /* GooglePlay */
    private string GetPlayerName()
    {
        // A connected gpm reports a name instead of the localized "disconnected" text. In that
        // case gpm's value is used; otherwise the name comes from fm. getPlayerData is called
        // twice, once for the check and once for the value.
        if (gpm.getPlayerData() != LanguageManager.getString("Text_Disconnected"))
        {
            return gpm.getPlayerData();
        }
        else
        {
            return fm.GetFacebookPlayerName();
        }
    }
    /* ACHIEVEMETS */
    public void LoadAchievements()
    {
        // Parses the stored lifetime totals and snapshots them. This must run before play so
        // CheckAchievementsPostGame reports only this session's answers.
        numberOfCorrectAnswers = int.Parse(Configuracion.getConfig("numberOfRightAnswers"));
        numberOfIncorrectAnswers = int.Parse(Configuracion.getConfig("numberOfWrongAnswers"));
        numberOfTimeOuts = int.Parse(Configuracion.getConfig("numberOfTimeOuts"));
        numberOfCorrectAnswersPre = numberOfCorrectAnswers;
        numberOfIncorrectAnswersPre = numberOfIncorrectAnswers;
        numberOfTimeOutsPre = numberOfTimeOuts;
    }
    /// <summary>
    /// _how is 1 for correct, 0 for timed out and -1 for wrong. Each unlock fires only when a
    /// counter equals its threshold exactly, so the answer that crosses it triggers it; later
    /// answers do not repeat it. Any other value is logged as an error.
    /// </summary>
    public void HowTheAnswerWasAnsweredManagement(int _how)
    {
        if (_how == 1)
        {
            numberOfCorrectAnswers++;
            if (numberOfCorrectAnswers == 100)
            {
                gpm.UnlockAchivement(10);
            }
            else if (numberOfCorrectAnswers == 2000)
            {
                gpm.UnlockAchivement(11);
            }
            else if (numberOfCorrectAnswers == 10000)
            {
                gpm.UnlockAchivement(12);
            }
            Debug.Log("Correctly answered (" + numberOfCorrectAnswers + ").");
        }
        else if (_how == 0)
        {
            numberOfTimeOuts++;
            if (numberOfTimeOuts == 50)
            {
                gpm.UnlockAchivement(13);
            }
            Debug.Log("TimedOut answered (" + numberOfTimeOuts + ").");
        }
        else if (_how == -1)
        {
            numberOfIncorrectAnswers++;
            if (numberOfIncorrectAnswers == 50)
            {
                gpm.UnlockAchivement(4);
            }
            else if (numberOfIncorrectAnswers == 1000)
            {
                gpm.UnlockAchivement(5);
            }
            else if (numberOfIncorrectAnswers == 10000)
            {
                gpm.UnlockAchivement(6);
            }
            Debug.Log("Incorrectly answered (" + numberOfIncorrectAnswers + ").");
        }
        else
        {
            Debug.LogError("Not a correct how for how the question was answered: " + _how);
        }
    }
    public void CheckAchievementsPostGame()
    {
        // Each incremental achievement gets the same delta. For example, 40 wrong answers loaded
        // and 47 now reports 7 to each of the three.
        gpm.AddAchievementProgress(4, numberOfIncorrectAnswers - numberOfIncorrectAnswersPre);
        gpm.AddAchievementProgress(5, numberOfIncorrectAnswers - numberOfIncorrectAnswersPre);
        gpm.AddAchievementProgress(6, numberOfIncorrectAnswers - numberOfIncorrectAnswersPre);

        // The snapshots are not updated here, so a second call without LoadAchievements in between
        // reports the same answers again.
        gpm.AddAchievementProgress(10, numberOfCorrectAnswers - numberOfCorrectAnswersPre);
        gpm.AddAchievementProgress(11, numberOfCorrectAnswers - numberOfCorrectAnswersPre);
        gpm.AddAchievementProgress(12, numberOfCorrectAnswers - numberOfCorrectAnswersPre);
        
        gpm.AddAchievementProgress(13, numberOfTimeOuts - numberOfTimeOutsPre);

    }
    public void SaveStatsPostGame()
    {
        // Writes the totals back so the next LoadAchievements starts from them.
        Configuracion.changeConfig("numberOfRightAnswers", numberOfCorrectAnswers.ToString());
        Configuracion.changeConfig("numberOfTimeOuts", numberOfTimeOuts.ToString());
        Configuracion.changeConfig("numberOfWrongAnswers", numberOfIncorrectAnswers.ToString());
        // A cloud save happens only when the stored "cloudAutosave" value is the string "1".
        if (Configuracion.getConfig("cloudAutosave") == "1")
        {
            gpm.SaveToCloud("TF_savedGame");
        }
    }
    /// <summary>
    /// Unlocks achievements by thresholds above 882, 6666 and 20000, then reports the score to
    /// leaderboard 1. For example, 7000 passes the two lower thresholds, and exactly 882 passes
    /// none.
    /// </summary>
    public void CheckBestNewScore(int _position, int _score)
    {
        Debug.Log("New Score! Position:" +_position + " - (" +  _score + ")");
        if (_score > 20000)
        {
            gpm.UnlockAchivement(7);
            gpm.UnlockAchivement(8);
            gpm.UnlockAchivement(9);
        }
        else if (_score > 6666)
        {
            gpm.UnlockAchivement(7);
            gpm.UnlockAchivement(8);
        }
        else if (_score > 882)
        {
            gpm.UnlockAchivement(7);
        }
        gpm.ReportScore(1, _score);
    }
    public void CheckCampaignNewScore()
    {
        // clm totals the campaign score for the stored difficulty string. That string also selects
        // the leaderboard below.
        int thisScore = clm.GetTotalCampaignScore(campaignDifficultyString);
        Debug.Log("New campaign " + campaignDifficultyString + " Score! " + thisScore + "points");
        if (campaignDifficultyString == "easy")
        {
            gpm.ReportScore(4, thisScore);
        }
        else if (campaignDifficultyString == "medium")
        {
            gpm.ReportScore(3, thisScore);
        }
        else if (campaignDifficultyString == "difficult")
        {
            gpm.ReportScore(2, thisScore);
        }
        else
        {
            Debug.LogError("difficulty error: " + campaignDifficultyString);
        }
    }
    /////////////////////// AD COLONY ///////////////////////
    public void PlayAVideo(string zoneID)
    {
        // Alternates between ad videos and the game's own ads. After a video is shown, the next
        // call shows an own ad and clears the flag. When no video is available, an own ad is shown
        // at once.
        if (videoDisplayed == 0)
        {
            if (AdColony.IsVideoAvailable(zoneID))
            {
                Debug.Log("Play AdColony Video");
                // A video between games rewards nothing.
                AdColony.OnVideoFinished = null;
                AdColony.ShowVideoAd(zoneID);
                videoDisplayed = 1;
            }
            else
            {
                Debug.Log("Video Not Available");
                videoDisplayed = 0;
                PersonalAD();
            }
        }
        else
        {
            videoDisplayed = 0;
            PersonalAD();
        }
    }
    /// <summary>
    /// onVideoFinished is told, once the video closes, whether it was watched to the end; it is not
    /// called when no video is available.
    /// </summary>
    public void PlayAVideoContinue(string zoneID, System.Action<bool> onVideoFinished)
    {
        if (AdColony.IsVideoAvailable(zoneID))
        {
            Debug.Log("Play AdColony Video");
            // Set before ShowVideoAd so the handler is in place when the video closes. Assigning
            // it replaces any handler set earlier.
            AdColony.OnVideoFinished = onVideoFinished;
            AdColony.ShowVideoAd(zoneID);
            // Setting the flag here means the next PlayAVideo call shows an own ad instead of
            // another video.
            videoDisplayed = 1;
        }
        else
        {
            Debug.Log("Video Not Available");
            // onVideoFinished is never invoked on this path, so the caller must check availability
            // or handle the silence.
            videoDisplayed = 0;
        }
    }
    public bool CheckIfVideoAvaliable(string zoneID)
    {
        // Only asks the ad library and does not change videoDisplayed.
        if (AdColony.IsVideoAvailable(zoneID))
            return true;
        else
            return false;
    }
    public void PersonalAD()
    {
        // The stored index of the last own ad is passed in, and pADcm's returned index is saved
        // for the next call. With no stored index, -1 is passed and the result is not saved. A
        // non-numeric stored value makes int.Parse throw.
        if (Configuracion.getConfig("lastPersonalAdvice") != string.Empty)
        {
            Configuracion.changeConfig("lastPersonalAdvice", pADcm.ShowNewPersonalAD( int.Parse(Configuracion.getConfig("lastPersonalAdvice")) ).ToString());
        }
        else
        {
            pADcm.ShowNewPersonalAD( -1 );
        }
    }
}
