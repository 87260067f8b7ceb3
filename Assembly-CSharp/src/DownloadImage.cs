using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DownloadImage : MonoBehaviour {

	WWW www;
	Sprite downloadedSprite;
	int index = 0;
	int lastIndex = 0;

	List<QuestionIndex> listOfQuestions = new List<QuestionIndex> ();

	void Start () {
	}

	public void StartDownload(List<QuestionIndex> _listOfQuestions)
	{
		listOfQuestions = _listOfQuestions;
		// A value of -1 means no image question was found.
		index = -1;
		for (int j = 0; j < listOfQuestions.Count; j++)
		{
			if (listOfQuestions [j].question.GetQuestion () [0] == '*') 
			{
				index = j;
				break;
			}
		}

		if (index > -1) {
			string _cadena = listOfQuestions [index].question.GetQuestion ();
			_cadena.TrimStart ('*');
			// The text still starts with '*', so "*<url>*text" splits into "", "<url>" and "text".
			// Element 1 is the URL.
			string[] _posiciones = _cadena.Split ('*');
			Debug.Log ("Downloading image in question [" + index + "]: " + _posiciones [1]);
			StartCoroutine (Download (_posiciones [1]));
		} else {
			Debug.Log ("No image questions.");
		}
	}

	public void DownloadNextImage()
	{
		StartCoroutine ("FindNextImage");
	}


	public Sprite GetQuestionImage()
	{
		// Uses the whole texture, with the pivot at its centre.
		downloadedSprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0.5f,0.5f));
		www = null;
		return downloadedSprite;
	}

	public bool ImageReady()
	{
		// Returns false while the request reports an error, and otherwise whether it has finished.
		if (string.IsNullOrEmpty (www.error)) {
			return www.isDone;
		} else {
			return false;
		}
	}

	IEnumerator Download(string url)
	{
		www = new WWW (url);
		yield return www;
		Debug.Log ("Download ended");
	}
		
	void FindNextImage()
	{
		index = -1;
		// Scans from index 1, so the first question is never picked up by this search.
		for (int j = 1; j < listOfQuestions.Count; j++)
		{
			if (listOfQuestions [j].question.GetQuestion () [0] == '*') 
			{
				index = j;
				break;
			}
		}

		if (index > -1) {
			string _cadena = listOfQuestions [index].question.GetQuestion ();
			_cadena.TrimStart ('*');
			string[] _posiciones = _cadena.Split ('*');
			Debug.Log ("Downloading image in question [" + index + "]: " + _posiciones [1]);
			StartCoroutine (Download (_posiciones [1]));
		} else {
			Debug.Log ("No more image questions.");
		}
	}
}
