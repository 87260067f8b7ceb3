using UnityEngine;

public class FirstEntry : MonoBehaviour {
	public GameObject language_canvas;

	// Use this for initialization
	void Start () {
		Debug.Log ("Starting initial language...");
		// The flag is set to "1" before the canvas opens, so the language picker appears only on
		// the very first entry.
		if (Configuracion.getConfig ("firstEntry") == "0") {
			Configuracion.changeConfig ("firstEntry", "1");
			language_canvas.SetActive (true);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
