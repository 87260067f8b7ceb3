using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using SaveFilesManager;

//for google play console - play games services
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;

/// <summary>
/// Handles sign-in, leaderboards, achievements and a single default cloud save slot, plus a timed
/// retry of the cloud load.
/// </summary>
public class GooglePlayManager : MonoBehaviour
{
    //Managers
    public LanguageManager lm;
    public PersistentInfo persistent_info;
    public MenuWindowManager mwm;

    //GooglePlayConsole
    public GameObject googlePlayConsole;
    public Text text_userName;
    public GameObject button_logIn;
    public GameObject button_logOut;
    public GameObject button_leaderboards;
    public GameObject button_achievements;



    int loadAttempts = 0;


    // Whether the opened cloud save is being written
    private bool mSaving;
    private string mAutoSaveName;

    // Local variable (screenshot data)
    private Texture2D mScreenImage;

    //----------------------INITIALIZATION----------------------
    public void Start()
    {
        Debug.Log("Starting GooglePlay Services: ");
        //set client configuration with cloud save data
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().EnableSavedGames().Build();
        //prepare the initialization of the PlayGames Plataform
        PlayGamesPlatform.InitializeInstance(config);
        // InitializeInstance must come before Activate. Activate makes Social.Active the
        // PlayGamesPlatform, and the casts in the cloud-save methods depend on that.
        PlayGamesPlatform.Activate();

        // Authenticate and register a callback
        Social.localUser.Authenticate((bool success) => {
            Debug.Log("Connected at start");
        });

        //load achivements locally
        persistent_info.LoadAchievements();
        
        //Cloud load forced
        if (Configuracion.getConfig("cloudAutosave") == "1")
        {
            mwm.LoadingCanvasStart(0);
            StartCoroutine(TryToLoadFromCloudCounter());
        }

        Debug.Log("GooglePlay Services start ended.");
    }

    public void TryToLoadFromCloud()
    {
        // The counter is raised before opening, so it counts attempts already made.
        loadAttempts++;
        open();
        StartCoroutine(TryToLoadFromCloudCounter());
    }

    IEnumerator TryToLoadFromCloudCounter()
    {
        // loadAttempts / 100 is integer division, so for counts 0 to 6 it adds 0 and every retry
        // waits exactly 1 second.
        yield return new WaitForSeconds(1 + (loadAttempts / 100));
        // Each pass calls TryToLoadFromCloud, which bumps the counter, opens the save and restarts
        // this coroutine. Starting from 0 that gives five open attempts about a second apart. When
        // the counter reaches 5, or is 6 after a successful load, the loop stops and the loading
        // canvas is closed.
        if (loadAttempts < 5) { TryToLoadFromCloud(); }
        else { mwm.LoadingCanvasEnd(); }
    }

    //---------------------GooglePlay player section-----------------------------------------------

    //Connect user: automatic conexion
    //---------------------------------------------------------
    //Entry point function - Call this to connect.
    public void ConnectGooglePlay()
    {
        // Authenticate and register a callback.
        Social.localUser.Authenticate((bool success) => {
            Debug.Log("PlayGames user Connected");
            if (success)
                setConnectedConsole();
        });

        if (Configuracion.getConfig("cloudAutosave") == "1")
        {
            // Resetting the counter gives each manual connect a fresh set of five load attempts.
            loadAttempts = 0;
            mwm.LoadingCanvasStart(0);
            StartCoroutine(TryToLoadFromCloudCounter());
        }
    }

    //Disconnect user manually
    public void DisconnectGooglePlay()
    {
        GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
        Debug.Log("PlayGames user Disconnected");
        setDisconnectedConsole();
    }

    //gets the player's name in Play Games
    public string getPlayerData()
    {
        if (Social.localUser.authenticated)
        {
            return Social.localUser.userName;
        }
        else
        {
            return LanguageManager.getString("Text_Disconnected");
        }
    }
    //-----------------------------------------------------

    //LeaderBoards controll section
    //-------------------------------
    //Show all LeaderBoards
    public void ShowLeaderBoards()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            ConnectGooglePlay();
        }
    }
    //--------------------------------

    //Achievements control section
    //-----------------------------------------------------
    //Show all achivements
    public void ShowAchievements()
    {
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            ConnectGooglePlay();
        }
    }

    //Data Server Achivement reconector
    string AchivementsCode(int _numberOfAchivement)
    {
        switch (_numberOfAchivement)
        {
            case 1: return "ACHIEVEMENT_ID_01";
            case 2: return "ACHIEVEMENT_ID_02";
            case 3: return "ACHIEVEMENT_ID_03";
            case 4: return "ACHIEVEMENT_ID_04";
            case 5: return "ACHIEVEMENT_ID_05";
            case 6: return "ACHIEVEMENT_ID_06";
            case 7: return "ACHIEVEMENT_ID_07";
            case 8: return "ACHIEVEMENT_ID_08";
            case 9: return "ACHIEVEMENT_ID_09";
            case 10: return "ACHIEVEMENT_ID_10";
            case 11: return "ACHIEVEMENT_ID_11";
            case 12: return "ACHIEVEMENT_ID_12";
            case 13: return "ACHIEVEMENT_ID_13";
            // Only 1 to 13 map to an ID. Any other number yields an empty ID, which is still sent
            // to the report call.
            default: return string.Empty;
        }
    }

    //Unlock a achivement manually
    public void UnlockAchivement(int _numberOfAchivement)
    {
        // In the Social API, a progress of 100 unlocks the achievement.
        Social.ReportProgress(AchivementsCode(_numberOfAchivement), 100.0f, (bool success) =>
        {
            Debug.Log("Achivement unlocked: " + _numberOfAchivement);
        });
    }

    //Add a progress value manually
    public void AddAchievementProgress(int _numberOfAchivement, int _value)
    {
        // Increments add _value steps to an incremental achievement rather than setting a
        // percentage.
        PlayGamesPlatform.Instance.IncrementAchievement(AchivementsCode(_numberOfAchivement), _value, (bool success) =>
        {
            Debug.Log("Achivement (" + _numberOfAchivement + ") progressed: " + _value);
        });
    }
    //--------------------------------------------

    //Data Server Leaderboard reconector
    //------------------------------
    string LeaderboardsCode(int _numberOfLeaderboard)
    {
        switch (_numberOfLeaderboard)
        {
            case 1: return "LEADERBOARD_ID_1";
            case 2: return "LEADERBOARD_ID_2";
            case 3: return "LEADERBOARD_ID_3";
            case 4: return "LEADERBOARD_ID_4";
            // Only boards 1 to 4 map to an ID. Other numbers give an empty ID.
            default: return string.Empty;
        }
    }
    //------------------------------

    //Report a score in a LeaderBoard manually
    public void ReportScore(int _board, int _score)
    {
        Social.ReportScore(_score, LeaderboardsCode(_board), (bool success) => {
            Debug.Log("Score reported: " + _score);
        });
    }

    // Scores load asynchronously, so the best score (0 when the load fails) is handed to
    // _scoreRead once it has loaded.
    public void ReadBestScore(int _board, Action<int> _scoreRead)
    {
        int score = 0;
        ILeaderboard lb = PlayGamesPlatform.Instance.CreateLeaderboard();
        lb.id = LeaderboardsCode(_board);
        lb.LoadScores(ok => {
            if (ok) { score = ((int)lb.localUserScore.value); }
            _scoreRead(score);
        });
    }

    //Open the console
    public void OpenPlayGamesConsole()
    {
        googlePlayConsole.SetActive(true);
        if (Social.localUser.authenticated)
        {
            setConnectedConsole();
        }
        else
        {
            setDisconnectedConsole();
        }
    }

    void setDisconnectedConsole()
    {
        text_userName.text = getPlayerData();
        button_logOut.SetActive(false);
        button_leaderboards.SetActive(false);
        button_achievements.SetActive(false);
        button_logIn.SetActive(true);
    }
    void setConnectedConsole()
    {
        // The console only switches to the signed-in layout while the intro menu is current. From
        // other menus the buttons are left as they are.
        if (mwm.GetCurrentMenu() == (int)MWM_Menus.MWM_M_INTRO)
        {
            text_userName.text = getPlayerData();
            button_logOut.SetActive(true);
            button_leaderboards.SetActive(true);
            button_achievements.SetActive(true);
            button_logIn.SetActive(false);
        }
    }
    //------------------------------------------------


    //Cloud saves section
    //-------------------------------------------------
    //Open the default cloud save
    public void open()
    {
        ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution("TF_savedGame",
            DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, SavedGameOpened);
    }

    public void LoadFromCloud()
    {
        UnityEngine.Debug.Log("Loading game progress from the cloud.");
        // Making the game show saved games, when social class is invoked.
        mSaving = false;

        // Invoking saved games where allow create boolean is set to false
        ((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Select saved game to load",
        4, false, true, SavedGameSelected);
    }
    //SELECT A FILE TO LOAD
    //-----------------
    public void SavedGameSelected(SelectUIStatus status, ISavedGameMetadata game)
    {
        if (status == SelectUIStatus.SavedGameSelected)
        {
            // Get the selected game name
            string filename = game.Filename;
            Debug.Log("opening saved game:  " + game);

            // If user is saving, my game name is filled
            if (mSaving)
            {
                // The default name is only substituted when saving. A load with an empty filename
                // is passed through unchanged.
                if (filename == null || filename.Length == 0)
                {
                    filename = "TF_savedGame";
                }
            }

            // Open the selected saved game
            ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
                filename, DataSource.ReadCacheOrNetwork,
                ConflictResolutionStrategy.UseLongestPlaytime,
                SavedGameOpened);
        }
        else
        {
            // Handling error
            Debug.LogWarning("Error selecting save game: " + status);
        }
    }
    //SAVE /  LOAD CONTROL
    //--------
    public void SavedGameOpened(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        // mSaving decides the direction. When it is true the opened save is overwritten; when it
        // is false it is read. It starts out false, so the startup auto-load reads.
        if (status == SavedGameRequestStatus.Success)
        {
            // Handling data saving
            if (mSaving)
            {
                Debug.Log("Saving to " + game);
                SaveDataBundle cloudData = new SaveDataBundle();
                byte[] data = SaveDataBundle.ToByteArray(cloudData);

                //Cloud Playtime
                System.TimeSpan cloudPlayTime = new System.TimeSpan(0, 0, int.Parse(Configuracion.getConfig("configVersion"))); //Cloud version -> Local version

                // The played time is configVersion read as seconds, so "42" gives 0:00:42.
                // UseLongestPlaytime keeps the copy with the larger value, so the higher config
                // version wins conflicts. int.Parse throws if the setting is not an integer.
                var metadataUpdate = new SavedGameMetadataUpdate.Builder().WithUpdatedPlayedTime(cloudPlayTime)
                    .WithUpdatedDescription("Saved Game at " + System.DateTime.Now);
                var updatedMetadata = metadataUpdate.Build();
                ((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(game, updatedMetadata, data, SavedGameWritten);
            }
            else
            {
                // Handling data loading
                mAutoSaveName = game.Filename;
                ((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(game, SavedGameLoaded);
            }

        }
        else
        {
            // Handling error
            Debug.LogWarning("Error opening game: " + status);

            // A failed save open is tried again as a save to the default slot. A failed load open
            // writes nothing over the cloud save: mSaving stays false, so the retry loop's next
            // opens still read it.
            if (mSaving)
                SaveToCloud("TF_savedGame");
        }
    }
    //Process loaded cloud data
    public void SavedGameLoaded(SavedGameRequestStatus status, byte[] data)
    {
        if (status == SavedGameRequestStatus.Success)
        {

            Debug.Log("SaveGameLoaded, success=" + status);
            ProcessCloudData(data);
        }
        else
        {
            Debug.LogWarning("Error reading game: " + status);

            // A failed read sends the player back to menu 0 with an error marker.
            GameObject.Find("_Manager").GetComponent<MenuWindowManager>().ChangeMenu(0);
            GameObject.Find("ErrorText").GetComponent<Text>().text = "NO DATA0";
        }

    }
    private void ProcessCloudData(byte[] cloudData)
    {
      
        if (cloudData == null)
        {
            Debug.Log("No data saved to the cloud yet...");
            GameObject.Find("_Manager").GetComponent<MenuWindowManager>().ChangeMenu(0);
            GameObject.Find("ErrorText").GetComponent<Text>().text = "NO DATA1";
            return;
        }
        Debug.Log("Decoding cloud data from bytes.");

        // The bytes are decoded into a bundle, and LoadConfig then applies it to the local
        // configuration.
        SaveDataBundle bundle = SaveDataBundle.FromByteArray(cloudData);
        bundle.LoadConfig();

        // Six is above the retry limit of 5, so the next coroutine check takes the else branch and
        // no further open attempts are made.
        loadAttempts = 6; //charging value out of range for do the comprobation
        mwm.LoadingCanvasEnd();
        GameObject.Find("_Manager").GetComponent<MenuWindowManager>().ShowSmallMessage(1);
    }

    //SAVE GAME SESSION
    //----------------------
    public void SavedGameWritten(SavedGameRequestStatus status, ISavedGameMetadata game)
    {
        if (status == SavedGameRequestStatus.Success)
        {
            Debug.Log("Game " + game.Description + " written");
            GameObject.Find("_Manager").GetComponent<MenuWindowManager>().ShowSmallMessage(2);
        }
        else
        {
            // handle error
            Debug.LogWarning("Error saving game: " + status);

        }
    }

    public void SaveToCloud(string filename)
    {
        // When not signed in this does nothing, so the fallback after a failed open writes nothing
        // offline.
        if (Social.localUser.authenticated) {

            Debug.Log("Saving progress to the cloud...");
            //mSaving variable tells us that we are saving the game
            mSaving = true;

            // A null filename shows the picker with creation allowed. Any other name is opened
            // directly.
            if (filename == null)
            {
                // Making the game show saved games, when social class is invoked.
                // We also give it a flag to allow us to create a new game if we want to save progress.
                ((PlayGamesPlatform)Social.Active).SavedGame.ShowSelectSavedGameUI("Save game progress",
                    4, true, true, SavedGameSelected);

            }
            else
            {
                // We can also save if the filename is passed correctly
                ((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(filename,
                    DataSource.ReadCacheOrNetwork,
                    ConflictResolutionStrategy.UseLongestPlaytime,
                    SavedGameOpened);
            }
        }
            
    }
    //------------------------------------------------
}
