/*
 * Gives a group of UI texts one shared font size: the smallest size Unity's best fit chose for any
 * of them, minus one. A resize method turns best fit on. A coroutine then waits briefly so the
 * texts are laid out, reads each fontSizeUsedForBestFit, turns best fit off and applies the fixed
 * size. ResizeLetterAnswers does the same for only the answer slots in use.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LetterFit : MonoBehaviour 
{
	public Text[] textVector;
	/// <summary>
	/// Result shared by both coroutines. For example, fitted sizes of 30, 24 and 27 give 23.
	/// </summary>
	private int smallestBestFit;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine (InTimeFitter ());
	}

	public void ResizeLetter ()
	{
		for (int i = 0; i < textVector.Length; i++) 
		{
			if (textVector [i] != null)
				textVector [i].resizeTextForBestFit = true;			
		}

		// StartCoroutine cannot start on an inactive object. Texts on a hidden object therefore
		// keep best fit turned on until they are resized again.
		if (gameObject.activeInHierarchy == true)
			StartCoroutine (InTimeFitter ());
	}

	/// <summary>
	/// Slots 0 and 2 are always used. Slot 1 joins for three or more answers, and slot 3 only for
	/// exactly four, so two answers occupy slots 0 and 2.
	/// </summary>
	public void ResizeLetterAnswers (int _numberOfAnswers)
	{			
		textVector [0].resizeTextForBestFit = true;
		textVector [2].resizeTextForBestFit = true;

		if (_numberOfAnswers > 2)
			textVector [1].resizeTextForBestFit = true;

		if (_numberOfAnswers == 4)
			textVector [3].resizeTextForBestFit = true;

		StartCoroutine (InTimeFitterAnswers (_numberOfAnswers));
	}

	IEnumerator InTimeFitter()
	{		
		yield return new WaitForSeconds (0.01f);	

		smallestBestFit = textVector[0].cachedTextGenerator.fontSizeUsedForBestFit;		

		for (int i = 1; i < textVector.Length; i++) 
		{
			if (textVector [i].cachedTextGenerator.fontSizeUsedForBestFit < smallestBestFit) 
				smallestBestFit = textVector [i].cachedTextGenerator.fontSizeUsedForBestFit;
		}
		smallestBestFit--;

		for (int i = 0; i < textVector.Length; i++) 
		{
			textVector [i].resizeTextForBestFit = false;
			textVector [i].fontSize = smallestBestFit;
		}
	}

	IEnumerator InTimeFitterAnswers(int _numberOfAnswers)
	{			
		yield return new WaitForSeconds (0.02f);
			
		smallestBestFit = textVector[0].cachedTextGenerator.fontSizeUsedForBestFit;

		if (textVector [2].cachedTextGenerator.fontSizeUsedForBestFit < smallestBestFit) 
			smallestBestFit = textVector [2].cachedTextGenerator.fontSizeUsedForBestFit;

		if (_numberOfAnswers > 2 && textVector[1].cachedTextGenerator.fontSizeUsedForBestFit < smallestBestFit)
			smallestBestFit = textVector[1].cachedTextGenerator.fontSizeUsedForBestFit;

		if (_numberOfAnswers == 4 && textVector[3].cachedTextGenerator.fontSizeUsedForBestFit < smallestBestFit) 
			smallestBestFit = textVector[3].cachedTextGenerator.fontSizeUsedForBestFit;

		smallestBestFit--;


		textVector [0].resizeTextForBestFit = false;
		textVector [0].fontSize = smallestBestFit;	

		textVector [2].resizeTextForBestFit = false;
		textVector [2].fontSize = smallestBestFit;

		if (_numberOfAnswers > 2) {
			textVector [1].resizeTextForBestFit = false;
			textVector [1].fontSize = smallestBestFit;
		}

		if (_numberOfAnswers == 4) {
			textVector [3].resizeTextForBestFit = false;
			textVector [3].fontSize = smallestBestFit;
		}
	}

}
