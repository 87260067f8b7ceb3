/*
 * Fills the wildcard detail panel for wildcard 1 to 4 with its sprite loaded from Resources, its
 * localized name and description, and an amount slider set from that wildcard's count label.
 */
using UnityEngine;
using UnityEngine.UI;

public class WildcardsInfoController : MonoBehaviour {
	public LanguageManager lm;
	public Text wildcardName;
	public Image wildcardImage;
	public Text wildcardInfo;
	public Slider slider_amount;
	public Text text_wildcardAmount1;
	public Text text_wildcardAmount2;
	public Text text_wildcardAmount3;
	public Text text_wildcardAmount4;

	public void LoadWildcard(int _wildcard) {
		switch(_wildcard) {
		case 1:
			wildcardImage.sprite = Resources.Load<Sprite>("Wildcards/Wildcard_1");
			wildcardName.text = lm.getText ("Text_WildcardName1");
			wildcardInfo.text = lm.getText ("Text_WildcardInfo1");
			// The count is read back from the label's text, so the label must hold integer text or
			// int.Parse throws before the slider is set. Numbers outside 1 to 4 are only logged
			// and leave the panel unchanged.
			slider_amount.value = int.Parse(text_wildcardAmount1.text);
			break;
		case 2:
			wildcardImage.sprite = Resources.Load<Sprite>("Wildcards/Wildcard_2");
			wildcardName.text = lm.getText ("Text_WildcardName2");
			wildcardInfo.text = lm.getText ("Text_WildcardInfo2");
			slider_amount.value = int.Parse(text_wildcardAmount2.text);
			break;
		case 3:
			wildcardImage.sprite = Resources.Load<Sprite>("Wildcards/Wildcard_3");
			wildcardName.text = lm.getText ("Text_WildcardName3");
			wildcardInfo.text = lm.getText ("Text_WildcardInfo3");
			slider_amount.value = int.Parse(text_wildcardAmount3.text);
			break;
		case 4:
			wildcardImage.sprite = Resources.Load<Sprite>("Wildcards/Wildcard_4");
			wildcardName.text = lm.getText ("Text_WildcardName4");
			wildcardInfo.text = lm.getText ("Text_WildcardInfo4");
			slider_amount.value = int.Parse(text_wildcardAmount4.text);
			break;
		default:
			Debug.Log ("Wildcard number error: " + _wildcard);
			break;
		}
	}
}
