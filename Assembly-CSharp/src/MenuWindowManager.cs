/*
 * Switches menu screens by number. ChangeMenu hides the canvas of the screen stored as current,
 * records that screen as the previous one, then shows the requested canvas and runs its setup
 * call. The two stored numbers, current and previous, are the only navigation history, and the
 * back helpers read and rewrite them. A loading overlay and a small message overlay sit outside
 * this numbering and are toggled by their own methods. The loading kind is kept here for the
 * loading canvas controller to read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuWindowManager : MonoBehaviour
{
    public PersistentInfo persistent_info;
    public BackgroundManager backGroundManager;
    public GoogleAdsManager gam;
    public SmallMessageManager smm;
    public FreeRewards fr;

    /// <summary>
    /// The numbers in these comments are the menu codes used by ChangeMenu; loadingCanvas and
    /// smallMessageCanvas have no code and ChangeMenu never touches them.
    /// </summary>
    public GameObject errorCanvas; //0
    public GameObject initCanvas; //1
    public GameObject numberOfPlayersCanvas; //2
    public GameObject resumeCanvas; //3
    public GameObject retreatCanvas; //4
    public GameObject soloPlayerInfiniteCanvas; //5
    public GameObject languageCanvas; //6
    public GameObject infoCanvas; //7
    public GameObject localAchievementsCanvas; //8
    public GameObject gameCanvas; //9
    public GameObject endOfGameCanvas; //10
    public GameObject customGameCanvas; //11
    public GameObject categorySelectionCanvas; //12
    public GameObject campaignCanvas; //13
    public GameObject feedUsCanvas; //14
    public GameObject loadingCanvas;
    public GameObject personalADCanvas; //15
    public GameObject smallMessageCanvas;
    public GameObject achievementsCanvas; //16

    /// <summary>
    /// Starts at 1, so the first ChangeMenu call hides initCanvas; lastlastMenu also starts at 1,
    /// so a back step before any change goes to the init screen.
    /// </summary>
    private int lastMenu = 1;
    private int lastlastMenu = 1;
    /// <summary>
    /// Menu shown by ChangeMenuAfterGame; it stays 1 until SetMenuAfterGame changes it.
    /// </summary>
    private int menuAferGame = 1;

    private int whatAreWeLoading; //0 for sync, 1 for loading, 2 for downloading

    public void ChangeMenu(int menuToChange)
    {
        // Hide step: turns off only the canvas of the menu recorded as current, so any other
        // canvas left on stays on.
        switch (lastMenu)
        {
            case 0:
                errorCanvas.SetActive(false);
                break;
            case 1:
                initCanvas.SetActive(false);
                break;
            case 2:
                numberOfPlayersCanvas.SetActive(false);
                break;
            case 3:
                resumeCanvas.SetActive(false);
                break;
            case 4:
                retreatCanvas.SetActive(false);
                break;
            case 5:
                soloPlayerInfiniteCanvas.SetActive(false);
                break;
            case 6:
                languageCanvas.SetActive(false);
                break;
            case 7:
                infoCanvas.SetActive(false);
                break;
            case 8:
                localAchievementsCanvas.SetActive(false);
                break;
            case 9:
                gameCanvas.SetActive(false);
                break;
            case 10:
                endOfGameCanvas.SetActive(false);
                break;
            case 11:
                customGameCanvas.SetActive(false);
                break;
            case 12:
                categorySelectionCanvas.SetActive(false);
                break;
            case 13:
                campaignCanvas.SetActive(false);
                break;
            case 14:
                feedUsCanvas.SetActive(false);
                break;
            case 15:
                personalADCanvas.SetActive(false);
                break;
            case 16:
                achievementsCanvas.SetActive(false);
                break;
            // An unknown code hides nothing; this happens after an earlier call passed a bad
            // number, because lastMenu is stored before it is checked.
            default:
                Debug.Log("lastMenu numeration error: " + lastMenu);
                break;
        }
        // History is updated before the show step, so setups that read it, such as the info
        // screen, see the menu being left.
        lastlastMenu = lastMenu;
        lastMenu = menuToChange;
        // Show step: activates the canvas, then runs its setup; screens 0, 7, 8, 9, 11 and 12
        // leave the background as it was.
        switch (menuToChange)
        {
            case 0:
                errorCanvas.SetActive(true);
                break;
            case 1:
                initCanvas.SetActive(true);
                fr.CheckVideoAvaliable(1);
                fr.ShowResumeText2();
                backGroundManager.CanvasChange(1);
                break;
            case 2:
                numberOfPlayersCanvas.SetActive(true);
                fr.CheckVideoAvaliable(2);
                backGroundManager.CanvasChange(2);
                break;
            case 3:
                resumeCanvas.SetActive(true);
                resumeCanvas.GetComponent<ResumeShowManager>().ShowResume(persistent_info.GetNextTeam());
                backGroundManager.CanvasChange(5);
                break;
            case 4:
                retreatCanvas.SetActive(true);
                backGroundManager.CanvasChange(7);
                break;
            case 5:
                soloPlayerInfiniteCanvas.SetActive(true);
                soloPlayerInfiniteCanvas.GetComponent<ResumeShowManager>().ShowResumeFor1();
                backGroundManager.CanvasChange(6);
                break;
            case 6:
                languageCanvas.SetActive(true);
                backGroundManager.CanvasChange(3);
                break;
            case 7:
                infoCanvas.SetActive(true);
                // lastlastMenu here is the menu just left; for example, going from 1 to 7 passes
                // 1.
                infoCanvas.GetComponent<InfoWindowManager>().SetInfoForShowing(lastlastMenu);
                break;
            case 8:
                localAchievementsCanvas.SetActive(true);
                localAchievementsCanvas.GetComponent<BestScoresManager>().ShowBestScores();
                break;
            case 9:
                gameCanvas.SetActive(true);
                gameCanvas.GetComponent<ShowQuestionManager>().ShowNewQuestion();
                break;
            case 10:
                endOfGameCanvas.SetActive(true);
                endOfGameCanvas.GetComponent<EndOfGameShowManager>().ShowEndOfGame();
                backGroundManager.CanvasChange(4);
                break;
            case 11:
                customGameCanvas.SetActive(true);
                customGameCanvas.GetComponent<CustomGameCreationController>().StartingCustomGameWindow();
                break;
            case 12:
                categorySelectionCanvas.SetActive(true);
                categorySelectionCanvas.GetComponent<CategorySelectorController>().StartingCategorySelectorWindow();
                break;
            case 13:
                campaignCanvas.SetActive(true);
                backGroundManager.CanvasChange(8);
                // Opens the campaign at the value returned by GetMaxDifficultyUnlocked on the same
                // component.
                campaignCanvas.GetComponent<CampaignLoadManager>().LoadCampaing(campaignCanvas.GetComponent<CampaignLoadManager>().GetMaxDifficultyUnlocked());
                break;
            case 14:
                feedUsCanvas.SetActive(true);
                backGroundManager.CanvasChange(14);
                break;
            case 15:
                personalADCanvas.SetActive(true);
                backGroundManager.CanvasChange(15);
                break;
            case 16:
                achievementsCanvas.SetActive(true);
                backGroundManager.CanvasChange(16);
                fr.ShowResumeText();
                fr.CheckVideoAvaliable(16);
                break;
            // lastMenu already holds this bad code, so the next call's hide step logs an error as
            // well.
            default:
                Debug.Log("menuToChange numeration error: " + menuToChange);
                break;
        }
    }

    public void ChangeMenuAfterGame()
    {
        ChangeMenu(menuAferGame);
    }
    /// <summary>
    /// The kind is stored before activation because activating the canvas can enable the loading
    /// text controller, which reads the kind in OnEnable.
    /// </summary>
    public void LoadingCanvasStart(int _loading)
    {
        whatAreWeLoading = _loading;
        loadingCanvas.SetActive(true);
    }

    public int GetWhatAreWeLoading()
    {
        return whatAreWeLoading;
    }

    /// <summary>
    /// Hides the loading overlay one second later rather than at once.
    /// </summary>
    public void LoadingCanvasEnd()
    {
        StartCoroutine(LoadingCanvasOut());
    }

    /// <summary>
    /// ChangeMenu rewrites lastlastMenu, so the check below sees the menu just left, not the one
    /// returned to; for example, going from 7 back to 1 tests 7.
    /// </summary>
    public void ReturnToLastMenu()
    {
        ChangeMenu(lastlastMenu);
        if (lastlastMenu == 3 || lastlastMenu == 5)
        {
            gam.ShowBanner();
        }
    }

    IEnumerator LoadingCanvasOut()
    {
        yield return new WaitForSeconds(1.0f);
        loadingCanvas.SetActive(false);
    }

    public void ShowSmallMessage(int _message) //1 => Synchronizing Success; //2 => Saving Success
    {
        smallMessageCanvas.SetActive(true);
        smm.ShowSmallMessage(_message);
    }

    

    /// <summary>
    /// Back navigation keyed on the previous menu; where it acts, it then overwrites lastlastMenu
    /// so the next back step does not return to the screen just left.
    /// </summary>
    public void ReturnToPreviousMenu()
    {
        switch (lastlastMenu)
        {
            case 0: //error
                break;
            case 1: //init
                ChangeMenu(1);
                // Trace: from 2 with lastlastMenu 1, ChangeMenu(1) leaves lastlastMenu at 2, and
                // this line resets it to 1.
                lastlastMenu = 1;
                break;
            case 2: //number of players
                // If the current menu is init nothing happens; otherwise number of players reopens
                // and its previous menu is set to init.
                if (lastMenu == 1)
                {

                }
                else
                {
                    ChangeMenu(2);
                    lastlastMenu = 1;    
                }
                break;
            case 3: //resume
                // Trace: resume 3 then retreat 4 gives lastlastMenu 3; ReturnToLastMenu shows 3
                // and leaves lastlastMenu at 4, and the next line sets it to 3.
                if (lastMenu == 4) //retreat
                {
                    ReturnToLastMenu();
                    lastlastMenu = lastMenu;
                }
                else
                {

                }
                break;
            case 4: //retreat
                break;
            case 5: //solo player
                if (lastMenu == 4) //retreat
                {
                    ReturnToLastMenu();
                    lastlastMenu = lastMenu;
                }
                else
                {

                }
                break;
            case 6: //language
                break;
            case 7: //info
                break;
            case 8: //best scores
                break;
            case 9: //game
                break;
            case 10: //end of game
                break;
            case 11: //custom game
                if (lastMenu == 12) //category selection
                {
                    ReturnToLastMenu();
                    lastlastMenu = lastMenu;
                }
                else
                {

                }
                break;
            case 12: //category selection
                break;
            case 13: //campaign
                break;
            case 14: //feed us
                break;
            case 15: //personal ad
                break;
            // Codes without a case, such as 16, land here and only log.
            default:
                Debug.Log("menuToReturn numeration error: " + lastlastMenu);
                break;
        }
        
    }

    public int WhichMenuIAmComming()
    {
        return lastlastMenu;
    }

    public void SetMenuAfterGame(int _menuAfterGame)
    {
        menuAferGame = _menuAfterGame;
    }

    /// <summary>
    /// lastMenu holds the menu shown now, not the one before.
    /// </summary>
    public int GetCurrentMenu()
    {
        return lastMenu;
    }

}

/// <summary>
/// Screen numbers of ChangeMenu; the initCanvas is menu 1.
/// </summary>
public enum MWM_Menus
{
    MWM_M_INTRO = 1,
}
