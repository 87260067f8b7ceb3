/*
 * Animates a background sprite on a one-second timer and lets the caller choose which of eleven UI
 * images receives it. Start points at the first image and launches Timer. Timer counts secondsLeft
 * down from 8, repaints on each tick through SetBackground, and resets to 8 after reaching 0, so
 * the coroutine never ends. CanvasChange swaps the target image and repaints it at once with the
 * current step, so a newly shown image matches the animation. The image left behind keeps its last
 * sprite.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BackgroundManager : MonoBehaviour
{

	/// <summary>
	/// Countdown step shared by Timer and CanvasChange. It stays within 0..8 because Timer resets
	/// it at 0.
	/// </summary>
	private int secondsLeft;
	private Image currentImage;
	public Image backGround1;
	public Image backGround2;
	public Image backGround3;
	public Image backGround4;
	public Image backGround5;
	public Image backGround6;
	public Image backGround7;
	public Image backGround8;
	public Image backGround14;
	public Image backGround15;
	public Image backGround16;


    void Start () 
	{ 		
		secondsLeft = 8;
		currentImage = backGround1;
		StartCoroutine (Timer());
	}


	public void CanvasChange(int _canvas)
	{
		// An unmatched number only logs. currentImage keeps its old target and is still repainted
		// below.
		switch (_canvas)
		{
		case 1:
			currentImage = backGround1;
			break;

		case 2:
			currentImage = backGround2;
			break;

		case 3:
			currentImage = backGround3;
			break;

		case 4:
			currentImage = backGround4;
			break;

		case 5:
			currentImage = backGround5;
			break;

		case 6:
			currentImage = backGround6;
			break;

		case 7:
			currentImage = backGround7;
			break;

		case 8:
			currentImage = backGround8;
			break;

		case 14:
			currentImage = backGround14;
            break;

		case 15:
			currentImage = backGround15;
			break;

		case 16:
			currentImage = backGround16;
			break;

		default:
			Debug.Log ("Error canvas change: " + _canvas);
			break;
		}

		SetBackground (secondsLeft);
	}



	IEnumerator Timer()
	{
		while (secondsLeft >= 0) 
		{
			yield return new WaitForSeconds(1);
			secondsLeft = secondsLeft - 1;
			SetBackground (secondsLeft);

			// One cycle takes eight seconds. The ticks show steps 7..0, which map to B_0 up to B_4
			// and back down to B_1. The counter then jumps to 8, so the next tick yields 7 again.
			if (secondsLeft == 0)
			{
				secondsLeft = 8;			
			}

		}
	}


	/// <summary>
	/// Sprites are loaded from Resources on every tick rather than cached; step 8, the counter's
	/// value right after a reset, shows the same sprite as step 0; other steps outside 0..7 only
	/// log.
	/// </summary>
	private void SetBackground (int _step)
	{
		switch (_step)
		{
		case 7:
			currentImage.sprite = Resources.Load<Sprite> ("Background/B_0");
			break;

		case 6:
			currentImage.sprite = Resources.Load<Sprite> ("Background/B_1");
			break;

		case 5:
			currentImage.sprite = Resources.Load<Sprite> ("Background/B_2");
			break;

		case 4:
			currentImage.sprite = Resources.Load<Sprite> ("Background/B_3");
			break;

		case 3:
			currentImage.sprite = Resources.Load<Sprite> ("Background/B_4");
			break;

		case 2:
			currentImage.sprite = Resources.Load<Sprite> ("Background/B_3");
			break;

		case 1:
			currentImage.sprite = Resources.Load<Sprite> ("Background/B_2");
			break;

		case 8:
		case 0:
			currentImage.sprite = Resources.Load<Sprite> ("Background/B_1");
			break;

		default:
			Debug.Log ("Error in time counter: " + secondsLeft);
			break;
		}
	}
}
