using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the in-house ads in turn on the personal ad screen (menu 15).
/// </summary>
public class PersonalADCanvasManager : MonoBehaviour
{
	public Image personalADImage;
	public Sprite[] personalADs;

	/// <summary>
	/// Shows the ad after lastShown, wrapping round; -1 or an index out of range shows the first.
	/// Returns the index shown, or -1 when there are no ads.
	/// </summary>
	public int ShowNewPersonalAD(int lastShown)
	{
		int adToShow = -1;
		if (personalADs != null && personalADs.Length > 0)
		{
			adToShow = lastShown + 1;
			if (lastShown < 0 || adToShow >= personalADs.Length)
			{
				adToShow = 0;
			}
			personalADImage.sprite = personalADs[adToShow];
		}
		else
		{
			Debug.LogWarning("No personal ads to show");
		}
		GameObject.Find("_Manager").GetComponent<MenuWindowManager>().ChangeMenu(15);
		return adToShow;
	}
}
