/*
 * Grants random rewards for watched videos and animates the reward previews. Start fills the
 * summary text, launches two endless coroutines that cycle the wildcard and question sprites, and
 * after one second checks whether a video is ready for canvas 1. WatchVideo asks persistent_info
 * to play a video. On a completed view, its callback runs MakeReward, which draws one random
 * number, shows the matching prize and adds it to counters stored through Configuracion; both
 * summary texts are then refreshed. Availability checks show or hide the video prompt for canvases
 * 1, 2 and 16, and the try-again button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FreeRewards : MonoBehaviour
{

	public PersistentInfo persistent_info;
	 
	public MenuWindowManager mwm;
	public LanguageManager lm;
	/// <summary>
	/// Seconds between frames in both preview animations. It is also the delay before each
	/// animation's first frame.
	/// </summary>
	public float timming;

	public GameObject icon_cognitio;
	public GameObject text_cognitio;

	public GameObject icon_cognitio2;
	public GameObject text_cognitio2;

	public GameObject icon_cognitio16;
	public GameObject text_cognitio16;

	public Image w_Frame;
	public Sprite w_1;
	public Sprite w_2;
	public Sprite w_3;
	public Sprite w_4;
	public Image c_Frame;
	public Sprite c_1;
	public Sprite c_2;
	public Sprite c_3;
	public Sprite c_4;
	public Sprite c_5;
	public Sprite c_6;
	public Sprite c_7;
	public Sprite c_8;
	public Sprite c_9;
	public Sprite c_10;
	public Sprite c_11;
	public Sprite c_12;
	public Sprite c_13;
	public Sprite c_14;
	public Sprite c_15;
	public Sprite c_16;
	public Sprite c_17;
	public Sprite c_18;
	public Sprite c_19;
	public Sprite c_20;
	public Sprite c_21;
	public Sprite c_22;
	public Sprite c_23;
	public Sprite c_24;
	public Sprite c_25;
	public Sprite cognitio;

	public GameObject rewardFrame;
	public Image image_Reward;
	public Text text_Reward;

	public GameObject tryAgainButton;

	public Text text_resume;
	public Text text_resume2;

	// Use this for initialization
	void Start ()
	{
		// Only text_resume2 is filled here. text_resume is first filled after a video finishes.
		ShowResumeText2();
		StartCoroutine (WildCardsShow());
		StartCoroutine (QuestionsShow());
		StartCoroutine (FirstCheck());
	}

	public void WatchVideo()
	{
		// The reward waits for the video's result and is granted only for a video watched to the
		// end; a skipped video, or none ready, gives nothing.
		persistent_info.PlayAVideoContinue ("YOUR_VIDEO_ZONE_ID", (bool watched) => {
			if (watched)
				MakeReward ();
			ShowResumeText2();
			ShowResumeText();
		});
		// This check runs when the play request is issued, separately from the callback, and
		// updates the prompt for whichever menu is current.
		CheckVideoAvaliable (mwm.GetCurrentMenu ());
	}

	/// <summary>
	/// Shows or hides the icon and text pair for canvas 1, 2 or 16 according to whether a video is
	/// ready. Any other canvas number only logs. If the check throws, the method switches to menu 0
	/// and writes the exception into the object named ErrorText. Both objects are looked up by name
	/// at that moment.
	/// </summary>
	public void CheckVideoAvaliable(int _canvas)
	{
		try
		{
			if (persistent_info.CheckIfVideoAvaliable ("YOUR_VIDEO_ZONE_ID"))
			{
				Debug.Log ("Video avaliable for canvas: " + _canvas);


				if (_canvas == 1) 
				{
					icon_cognitio.SetActive (true);
					text_cognitio.SetActive (true);
				} 
				else if (_canvas == 2) 
				{
					icon_cognitio2.SetActive (true);
					text_cognitio2.SetActive (true);
				} 
				else if (_canvas == 16) 
				{
					icon_cognitio16.SetActive (true);
					text_cognitio16.SetActive (true);
				}


			} 
			else 
			{
				Debug.Log ("Video NOT avaliable for canvas: " + _canvas);

				if (_canvas == 1) 
				{
					icon_cognitio.SetActive (false);
					text_cognitio.SetActive (false);
				} 
				else if (_canvas == 2) 
				{
					icon_cognitio2.SetActive (false);
					text_cognitio2.SetActive (false);
				} 
				else if (_canvas == 16) 
				{
					icon_cognitio16.SetActive (false);
					text_cognitio16.SetActive (false);
				}
			}
		}
		catch(System.Exception ex)
		{
			GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu(0);
			GameObject.Find ("ErrorText").GetComponent<Text> ().text = "Error when free rewards: (" + ex + ")"; 
		}

	}


	/// <summary>
	/// Same availability test as CheckVideoAvaliable, but it toggles the try-again button instead
	/// of a canvas prompt. MakeReward calls it before showing the prize.
	/// </summary>
	public void CheckVideoAvaliableAfterVideo()
	{
		try
		{
			if (persistent_info.CheckIfVideoAvaliable ("YOUR_VIDEO_ZONE_ID"))
			{
				Debug.Log ("Video avaliable for canvas");
				tryAgainButton.SetActive (true);
			} 
			else 
			{
				Debug.Log ("Video NOT avaliable for canvas");
				tryAgainButton.SetActive (false);
			}
		}
		catch(System.Exception ex)
		{
			GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu(0);
			GameObject.Find ("ErrorText").GetComponent<Text> ().text = "Error when free rewards 2: (" + ex + ")"; 
		}

	}

	/// <summary>
	/// One draw picks both the prize shown and the counter changed, through two if-chains that use
	/// the same thresholds. A threshold changed in one chain must also be changed in the other, or
	/// the prize displayed and the prize granted will differ.
	/// </summary>
	public void MakeReward()
	{

		// Random.value covers 0 to 1 with both ends included, so the final branches' "<= 1.00f"
		// also catches an exact 1.
		float extra_probability = UnityEngine.Random.value;
		CheckVideoAvaliableAfterVideo();

		rewardFrame.SetActive (true);

		// Below 0.25, each 0.01 band shows one of the 25 question sprites. From 0.25 to 0.45 there
		// are four 0.05 bands for wildcards 1 to 4. From 0.45 to 0.50 the prize is 2 cognitios, up
		// to and including 0.99 it is 1, and above 0.99 it is 5. Example: a draw of 0.137 shows
		// c_14, and 0.32 shows wildcard 2.
		if (extra_probability < 0.01) {
			image_Reward.sprite = c_1;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.02) {
			image_Reward.sprite = c_2;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.03) {
			image_Reward.sprite = c_3;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.04) {
			image_Reward.sprite = c_4;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.05) {
			image_Reward.sprite = c_5;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.06) {
			image_Reward.sprite = c_6;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.07) {
			image_Reward.sprite = c_7;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.08) {
			image_Reward.sprite = c_8;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.09) {
			image_Reward.sprite = c_9;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.10) {
			image_Reward.sprite = c_10;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.11) {
			image_Reward.sprite = c_11;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.12) {
			image_Reward.sprite = c_12;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.13) {
			image_Reward.sprite = c_13;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.14) {
			image_Reward.sprite = c_14;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.15) {
			image_Reward.sprite = c_15;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.16) {
			image_Reward.sprite = c_16;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.17) {
			image_Reward.sprite = c_17;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.18) {
			image_Reward.sprite = c_18;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.19) {
			image_Reward.sprite = c_19;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.2) {
			image_Reward.sprite = c_20;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.21) {
			image_Reward.sprite = c_21;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.22) {
			image_Reward.sprite = c_22;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.23) {
			image_Reward.sprite = c_23;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.24) {
			image_Reward.sprite = c_24;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.25) {
			image_Reward.sprite = c_25;
			text_Reward.text = lm.getText ("Text_NewQ");
		} else if (extra_probability < 0.30) {
			image_Reward.sprite = w_1;
			text_Reward.text = lm.getText ("Text_NewW") + " " + lm.getText ("Text_WildcardName1");	
		} else if (extra_probability < 0.35) {
			image_Reward.sprite = w_2;
			text_Reward.text = lm.getText ("Text_NewW") + " " + lm.getText ("Text_WildcardName2");
		} else if (extra_probability < 0.40) {
			image_Reward.sprite = w_3;
			text_Reward.text = lm.getText ("Text_NewW") + " " + lm.getText ("Text_WildcardName3");
		} else if (extra_probability < 0.45) {
			image_Reward.sprite = w_4;
			text_Reward.text = lm.getText ("Text_NewW") + " " + lm.getText ("Text_WildcardName4");
		} else if (extra_probability < 0.50) {
			// Cognitio: 2
			image_Reward.sprite = cognitio;
			text_Reward.text = "2 " + lm.getText ("Text_Cognitios");
		} else if (extra_probability <= 0.99) {
			// Cognitio: 1
			image_Reward.sprite = cognitio;
			text_Reward.text = "1 " + lm.getText ("Text_Cognitios");
		} else if (extra_probability <= 1.00f) {
			// Cognitio: 5
			image_Reward.sprite = cognitio;
			text_Reward.text = "5 " + lm.getText ("Text_Cognitios");
		}



		// All question bands share one counter. extraQ rises by 1 only while it is below
		// extraQTotal, so a question draw at the cap changes no counter. The wildcard and cognitio
		// counters have no cap. Stored values go through int.Parse, so text that is not an integer
		// throws.
		if(extra_probability < 0.25)
		{
			if (int.Parse (Configuracion.getConfig("extraQ")) < int.Parse (Configuracion.getConfig ("extraQTotal"))) 
			{
				Configuracion.changeConfig ("extraQ", (int.Parse (Configuracion.getConfig ("extraQ")) + 1).ToString () );
			}
		}
		else if (extra_probability < 0.30)
		{
			Configuracion.changeConfig ("extraW1", (int.Parse (Configuracion.getConfig ("extraW1")) + 1).ToString () );
		}
		else if (extra_probability < 0.35)
		{
			Configuracion.changeConfig ("extraW2", (int.Parse (Configuracion.getConfig ("extraW2")) + 1).ToString () );
		}
		else if (extra_probability < 0.40)
		{
			Configuracion.changeConfig ("extraW3", (int.Parse (Configuracion.getConfig ("extraW3")) + 1).ToString () );
		}
		else if (extra_probability < 0.45)
		{
			Configuracion.changeConfig ("extraW4", (int.Parse (Configuracion.getConfig ("extraW4")) + 1).ToString () );
		}
		else if (extra_probability < 0.50)
		{
			Configuracion.changeConfig ("cog", (int.Parse (Configuracion.getConfig ("cog")) + 2).ToString () );
		}
		else if (extra_probability <= 0.99)
		{
			Configuracion.changeConfig ("cog", (int.Parse (Configuracion.getConfig ("cog")) + 1).ToString () );
		}
		else if (extra_probability <= 1.00f)
		{
			Configuracion.changeConfig ("cog", (int.Parse (Configuracion.getConfig ("cog")) + 5).ToString () );
		}



	}


	/// <summary>
	/// Cycles w_Frame through the four wildcard sprites forever. Each frame waits timming seconds
	/// first, so a full cycle takes 4 × timming. The frame keeps its scene sprite until the first
	/// wait ends.
	/// </summary>
	IEnumerator WildCardsShow()
	{
		while (true) 
		{
			yield return new WaitForSeconds (timming);
			w_Frame.sprite = w_1;
			yield return new WaitForSeconds (timming);
			w_Frame.sprite = w_2;
			yield return new WaitForSeconds (timming);
			w_Frame.sprite = w_3;
			yield return new WaitForSeconds (timming);
			w_Frame.sprite = w_4;
		}
	}


	/// <summary>
	/// Same pattern for the 25 question sprites: one cycle lasts 25 × timming, for example 12.5
	/// seconds when timming is 0.5.
	/// </summary>
	IEnumerator QuestionsShow()
	{
		while (true) 
		{
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_1;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_2;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_3;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_4;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_5;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_6;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_7;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_8;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_9;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_10;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_11;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_12;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_13;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_14;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_15;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_16;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_17;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_18;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_19;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_20;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_21;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_22;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_23;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_24;
			yield return new WaitForSeconds (timming);
			c_Frame.sprite = c_25;
		}
	}

	/// <summary>
	/// Delays the single startup availability check for canvas 1 by one second after Start.
	/// </summary>
	IEnumerator FirstCheck()
	{
		yield return new WaitForSeconds (1f);
		CheckVideoAvaliable (1);
	}


	/// <summary>
	/// Writes two lines: the cognitio count, and the extra-question count as extraQ/extraQTotal
	/// (for example 3/25). Each line ends in a newline. It is skipped when text_resume is
	/// unassigned.
	/// </summary>
	public void ShowResumeText()
	{
		if (text_resume != null) 
		{
			text_resume.text = lm.getText ("Text_Cognitios") + ": " + Configuracion.getConfig ("cog") + "\n" + lm.getText ("Text_NewQuestions") + ": " + Configuracion.getConfig ("extraQ") + "/" + Configuracion.getConfig ("extraQTotal") + "\n";
		}
	}


	/// <summary>
	/// Writes the same text as ShowResumeText into the second summary field, with the same null
	/// guard.
	/// </summary>
	public void ShowResumeText2()
	{
		if (text_resume2 != null) 
		{
			text_resume2.text = lm.getText ("Text_Cognitios") + ": " + Configuracion.getConfig ("cog") + "\n" + lm.getText ("Text_NewQuestions") + ": " + Configuracion.getConfig ("extraQ") + "/" + Configuracion.getConfig ("extraQTotal") + "\n";
		}
	}

}
