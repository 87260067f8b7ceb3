/*
 * Sets a label to a translated loading word chosen by the menu manager's loading code, then
 * appends one dot every half second, three in all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoadingCanvasController : MonoBehaviour
{
    public LanguageManager lm;
    public MenuWindowManager mwm;
    public UnityEngine.UI.Text loadingText;

    string whatAreWeLoading = string.Empty;

    /// <summary>
    /// Runs on each activation, so the loading code must already be set when the object becomes
    /// active.
    /// </summary>
    void OnEnable()
    {
        StartLoadingTextAnimation();
    }

    public void StartLoadingTextAnimation()
    {
        // A code outside 0 to 2 keeps the last text, which is empty before any match.
        if (mwm.GetWhatAreWeLoading() == 0)
        {
            whatAreWeLoading = lm.getText("Text_synchronizing");
        }
        else if (mwm.GetWhatAreWeLoading() == 1)
        {
            whatAreWeLoading = lm.getText("Text_loading");
        }
        else if (mwm.GetWhatAreWeLoading() == 2)
        {
            whatAreWeLoading = lm.getText("Text_downloading");
        }
        StartCoroutine(LoadingTextAnimation());
        
    }

    IEnumerator LoadingTextAnimation()
    {
        loadingText.text = whatAreWeLoading;
        yield return new WaitForSeconds(0.5f);
        loadingText.text = loadingText.text + ".";
        yield return new WaitForSeconds(0.5f);
        loadingText.text = loadingText.text + ".";
        yield return new WaitForSeconds(0.5f);
        loadingText.text = loadingText.text + ".";
    }
}
