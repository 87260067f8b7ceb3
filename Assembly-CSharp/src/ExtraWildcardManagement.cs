/*
 * Handles extra wildcard stock of four kinds across two panels. In the selection panel,
 * LoadAvaliableWildcards reads each kind's current amount and the extra pool kept in config, the
 * add and subtract buttons move units between pool and game, and ContinueButton commits the chosen
 * counts and writes back the reduced pools. The buying panel spends the "cog" config balance to
 * grow a pool, at costs of 1, 3, 4 and 4 cogs for kinds 1 to 4.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ExtraWildcardManagement : MonoBehaviour {

	public PersistentInfo persistent_info;

	public Text text_W1, text_W2, text_W3, text_W4;

	/// <summary>
	/// Wn is the amount persistent_info reports for kind n; WnPool is the extra stock read from
	/// config.
	/// </summary>
	private int W1, W2, W3, W4, W1Pool, W2Pool, W3Pool, W4Pool;
	/// <summary>
	/// Units taken from each pool this session, kept between 0 and that pool.
	/// </summary>
	private int numberOfW1FromPoolToAval, numberOfW2FromPoolToAval, numberOfW3FromPoolToAval, numberOfW4FromPoolToAval;

	/// <summary>
	/// Resets all counters, so it must run before the add, subtract and continue calls; int.Parse
	/// throws if a config value is not a number.
	/// </summary>
	public void LoadAvaliableWildcards(){
		W1 = persistent_info.GetAmountWildcard(1,1);
		W2 = persistent_info.GetAmountWildcard(2,1);
		W3 = persistent_info.GetAmountWildcard(3,1);
		W4 = persistent_info.GetAmountWildcard(4,1);
		W1Pool = int.Parse(Configuracion.getConfig("extraW1"));
		W2Pool = int.Parse(Configuracion.getConfig("extraW2"));
		W3Pool = int.Parse(Configuracion.getConfig("extraW3"));
		W4Pool = int.Parse(Configuracion.getConfig("extraW4"));

		numberOfW1FromPoolToAval = 0;
		numberOfW2FromPoolToAval = 0;
		numberOfW3FromPoolToAval = 0;
		numberOfW4FromPoolToAval = 0;

		ReloadFrameData();

	}

	private void ReloadFrameData(){
		// Shows amount in use over the most possible. Example: W1 2, pool 3, one chosen gives "3 /
		// 5".
		text_W1.text = (W1 + numberOfW1FromPoolToAval).ToString() + " / " + (W1 + W1Pool);
		text_W2.text = (W2 + numberOfW2FromPoolToAval).ToString() + " / " + (W2 + W2Pool);
		text_W3.text = (W3 + numberOfW3FromPoolToAval).ToString() + " / " + (W3 + W3Pool);
		text_W4.text = (W4 + numberOfW4FromPoolToAval).ToString() + " / " + (W4 + W4Pool);
	}

	public void AddMoreWildcardToAvaliable(int _wildcard){

		if(_wildcard == 1){
			// The counter never passes the pool; ids other than 1 to 4 change nothing but still
			// refresh the text.
			if(W1Pool - numberOfW1FromPoolToAval >0){
				numberOfW1FromPoolToAval ++;
			}
		}
		else if(_wildcard == 2){
			if(W2Pool - numberOfW2FromPoolToAval >0){
				numberOfW2FromPoolToAval ++;
			}
		}
		else if(_wildcard == 3){
			if(W3Pool - numberOfW3FromPoolToAval >0){
				numberOfW3FromPoolToAval ++;
			}
		}
		else if(_wildcard == 4){
			if(W4Pool - numberOfW4FromPoolToAval >0){
				numberOfW4FromPoolToAval ++;
			}
		}

		ReloadFrameData();

	}

	public void SubWildcardToAvaliable(int _wildcard){

		if(_wildcard == 1){
			// Never drops below 0, so the shown amount never falls under the base Wn.
			if(numberOfW1FromPoolToAval >0){
				numberOfW1FromPoolToAval --;
			}
		}
		else if(_wildcard == 2){
			if(numberOfW2FromPoolToAval >0){
				numberOfW2FromPoolToAval --;
			}
		}
		else if(_wildcard == 3){
			if(numberOfW3FromPoolToAval >0){
				numberOfW3FromPoolToAval --;
			}
		}
		else if(_wildcard == 4){
			if(numberOfW4FromPoolToAval >0){
				numberOfW4FromPoolToAval --;
			}
		}
		
		ReloadFrameData();
		
	}

	public void ContinueButton(){
		// Adds the chosen units to each kind, then stores the pool minus them. Example: pool 3
		// with 1 chosen saves "2".
		persistent_info.AddMoreWildcard(1,1,numberOfW1FromPoolToAval);
		persistent_info.AddMoreWildcard(2,1,numberOfW2FromPoolToAval);
		persistent_info.AddMoreWildcard(3,1,numberOfW3FromPoolToAval);
		persistent_info.AddMoreWildcard(4,1,numberOfW4FromPoolToAval);

		StartCoroutine(SaveConfigWildCardSelector("extraW1",(W1Pool-numberOfW1FromPoolToAval).ToString()));
		StartCoroutine(SaveConfigWildCardSelector("extraW2",(W2Pool-numberOfW2FromPoolToAval).ToString()));
		StartCoroutine(SaveConfigWildCardSelector("extraW3",(W3Pool-numberOfW3FromPoolToAval).ToString()));
		StartCoroutine(SaveConfigWildCardSelector("extraW4",(W4Pool-numberOfW4FromPoolToAval).ToString()));
	}

	/// <summary>
	/// Waits one frame before writing, so each config write happens after ContinueButton has
	/// returned.
	/// </summary>
	private IEnumerator SaveConfigWildCardSelector(string configName, string configValue){
		yield return null;
		Configuracion.changeConfig(configName,configValue);
	}


	public Text text_W1_B, text_W2_B, text_W3_B, text_W4_B;
	public Text text_W1_cog, text_W2_cog, text_W3_cog, text_W4_cog;
	public Text text_AvaliableCog;

	public Button B1, B2, B3, B4;

	private int avaliableCogs;

	public void LoadBuyingPanel(){
		// The enable thresholds match BuyWildcard's costs. Example: 3 cogs enables B1 and B2 and
		// disables B3 and B4.
		avaliableCogs = int.Parse(Configuracion.getConfig("cog"));
		text_W1_B.text = Configuracion.getConfig("extraW1");
		text_W2_B.text = Configuracion.getConfig("extraW2");
		text_W3_B.text = Configuracion.getConfig("extraW3");
		text_W4_B.text = Configuracion.getConfig("extraW4");
		text_AvaliableCog.text = avaliableCogs.ToString();

		if(avaliableCogs <1){
			text_W1_cog.color = new Color32(75,0,0,255);
			B1.interactable = false;
		}else{
			text_W1_cog.color = new Color32(255,208,56,255);
			B1.interactable = true;
		}
		
		if(avaliableCogs <3){
			text_W2_cog.color = new Color32(75,0,0,255);
			B2.interactable = false;
		}else{
			text_W2_cog.color = new Color32(255,208,56,255);
			B2.interactable = true;
		}
		
		if(avaliableCogs <4){
			text_W3_cog.color = new Color32(75,0,0,255);
			text_W4_cog.color = new Color32(75,0,0,255);
			B3.interactable = false;
			B4.interactable = false;
		}else{
			text_W3_cog.color = new Color32(255,208,56,255);
			text_W4_cog.color = new Color32(255,208,56,255);
			B3.interactable = true;
			B4.interactable = true;
		}
	}

	/// <summary>
	/// Subtracts the cost from avaliableCogs as last loaded by LoadBuyingPanel, not a fresh read,
	/// then adds one to that pool and reloads the panel so buttons reflect the new balance.
	/// </summary>
	public void BuyWildcard(int _wildcard){

		switch (_wildcard) {
		case 1:
			Configuracion.changeConfig("cog",(avaliableCogs-1).ToString());
			Configuracion.changeConfig("extraW1",(int.Parse(Configuracion.getConfig("extraW1"))+1).ToString());
			break;
		case 2:
			Configuracion.changeConfig("cog",(avaliableCogs-3).ToString());
			Configuracion.changeConfig("extraW2",(int.Parse(Configuracion.getConfig("extraW2"))+1).ToString());
			break;
		case 3:
			Configuracion.changeConfig("cog",(avaliableCogs-4).ToString());
			Configuracion.changeConfig("extraW3",(int.Parse(Configuracion.getConfig("extraW3"))+1).ToString());
			break;
		case 4:
			Configuracion.changeConfig("cog",(avaliableCogs-4).ToString());
			Configuracion.changeConfig("extraW4",(int.Parse(Configuracion.getConfig("extraW4"))+1).ToString());
			break;
		default:
			Debug.LogError("Error buying wildcard: "+_wildcard);
			break;
		}
		LoadBuyingPanel();
	}
}
