/*
 * Supplies localized UI strings and fetches question files for the chosen language. All instances
 * share one static string table. The first Start loads it for the configured language and starts
 * downloads, and each instance fills its Text with the entry keyed by its GameObject's name.
 * changeLanguage saves the new language, rebuilds the table, downloads again and updates all
 * texts, titles, the flag and the reward text. Downloads run as coroutines with retries, and
 * version numbers in Configuracion force a new download when they are older than the ones set
 * here.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.IO;
using UnityEngine.UI;
using Stores;

public class LanguageManager : MonoBehaviour {
	private GameObject downloadingFrame;
	private string language_selected;

	private WWW www;
	private int wwwDownloadTries;

	/// <summary>
	/// Static, so the table is loaded once for all instances rather than in each Start.
	/// </summary>
	private static bool hastablecreada = false;
	private static string lang = string.Empty;
	private static Hashtable strings;  

	private Text texto;

	// Use this for initialization
	void Start () {
		if (!hastablecreada) {
			lang = Configuracion.getConfig ("language");
			setLanguage (lang);
			DownloadQuestionsFileByLanguage(lang);
			DownloadQuestionsSpecialPacksFiles();
			hastablecreada = true;
		}
		texto = GetComponent<Text> ();
		if (texto != null) {
			// The GameObject's name is the lookup key; a name missing from the table leaves the
			// text empty.
			texto.text = getString (texto.gameObject.name);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void actualizarTexto() {
		if (texto != null) {
			texto.text = getString (texto.gameObject.name);
		}
	}

	/// <summary>
	/// Loads Idiomas/&lt;language&gt; from Resources and keeps the children of the root's element
	/// named after the language, mapping each name attribute to its inner text; for en-UK it reads
	/// the root's en-UK element. A missing element leaves the table empty, and a repeated name
	/// makes Hashtable.Add throw.
	/// </summary>
	public static void setLanguage(string language) {
		XmlDocument doc = new XmlDocument();
		TextAsset textAsset = (TextAsset) Resources.Load ("Idiomas/" + language, typeof(TextAsset));
		doc.LoadXml(textAsset.text);
		strings = new Hashtable();
		if (doc.DocumentElement[language] != null) {
			foreach (XmlElement element in doc.DocumentElement[language])
			{
				strings.Add(element.GetAttribute("name"), element.InnerText);
			}
		} else
			Debug.LogError ("The specified language does not exist: " + language);
	}
			
	/// <summary>
	/// Needs setLanguage to have run first, as the first Start does; an unknown key logs an error
	/// and returns an empty string.
	/// </summary>
	public static string getString(string name) {
		if (!strings.ContainsKey(name))  {
			Debug.LogError ("The specified string does not exist: " + name);
			return string.Empty;
		}
		return (string) strings[name];  
	}

	public string getText(string name) {
		if (!strings.ContainsKey(name))  {
			Debug.LogError ("The specified string does not exist: " + name);
			return string.Empty;
		}
		return (string) strings[name];  
	}


	/// <summary>
	/// The config is saved first so the components refreshed below, which read the language from
	/// Configuracion, see the new value.
	/// </summary>
	public void changeLanguage(string newLanguage) {
		Configuracion.changeConfig ("language", newLanguage);
		setLanguage (newLanguage);
		DownloadQuestionsFileByLanguage(newLanguage);
		DownloadQuestionsSpecialPacksFiles ();

		// FindObjectsOfTypeAll also returns inactive components, so hidden texts are updated too.
		LanguageManager[] languageManagers = Resources.FindObjectsOfTypeAll(typeof(LanguageManager)) as LanguageManager[];
		for (int i = 0; i < languageManagers.Length; i++) {
			languageManagers[i].actualizarTexto ();
		}

		LetterFit[] letterFits = Resources.FindObjectsOfTypeAll(typeof(LetterFit)) as LetterFit[];
		for (int i = 0; i < letterFits.Length; i++) {
			letterFits [i].ResizeLetter ();
		}

		Debug.Log ("Changing titles...");
		TitleManager[] title_managers = Resources.FindObjectsOfTypeAll(typeof(TitleManager)) as TitleManager[];
		for (int i = 0; i < title_managers.Length; i++) {
			title_managers[i].ChangeImage (Configuracion.getConfig ("language"));
		}

		Debug.Log ("Changing flag...");
		// FindObjectOfType returns one active FlagManager; one has to exist, because the result is
		// used directly.
		FlagManager flag_manager = GameObject.FindObjectOfType<FlagManager>();
		flag_manager.ChangeImage (Configuracion.getConfig ("language"));

		Debug.Log ("Changing cog text...");
		FreeRewards free_rewards = GameObject.FindObjectOfType<FreeRewards> ();
		free_rewards.ShowResumeText2 ();
	}

	public void DownloadQuestionsFileByLanguage(string language) {
		string questionsFile = string.Empty;
		string questionsUrl = string.Empty;
		//Download the language file if it is neccessary
		switch (language)
		{
		case "es-SP":
			questionsFile = "1_esSP";
			questionsUrl = "https://drive.google.com/uc?export=download&id=0Bxl2fYh78cZVMk16SFowMzdUR1U";
			break;
		case "en-UK":
			questionsFile = "1_enUK";
			questionsUrl = "https://drive.google.com/uc?export=download&id=0Bxl2fYh78cZVckJHdnM0S3l4Vm8";
			break;
		default: 
			Debug.LogError ("Questions language selection error");
			break;
		}
		if (Resources.Load ("Questions/" + questionsFile) == null) {
			string questionsFilePath = Application.persistentDataPath + "/Questions/" + questionsFile + ".xml";
			// Because of the ||, the version check runs only for an existing file, and it records
			// the new version in the config before the download has finished.
			if (!File.Exists (questionsFilePath) || HasToDownloadQuestionsFileByVersion()) {
				wwwDownloadTries = 0;
				StartCoroutine (StartDownloadQuestionsFile (questionsUrl, questionsFilePath));
			}
		}
	}

	IEnumerator StartDownloadQuestionsFile( string url, string questionsFilePath ) {
		MenuWindowManager mwm = GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ();
		mwm.LoadingCanvasStart (2);
		// Counts this attempt: the first makes it 1, and retries go on while it is at most 3, so
		// there are four attempts at most.
		wwwDownloadTries += 1;
		www = new WWW( url );
		yield return www;

		if( string.IsNullOrEmpty( www.error ) )
		{
			Debug.Log("Download questions file ended");
			if( !Directory.Exists(Path.GetDirectoryName(questionsFilePath))) {
				Directory.CreateDirectory(Path.GetDirectoryName(questionsFilePath));
			}
			File.WriteAllText(questionsFilePath, www.text);
		} else if (wwwDownloadTries <= 3) {
			Debug.Log("Download questions file cannot finish wwwDownloadTries=" + wwwDownloadTries);
			// The retry ends the loading canvas and shows the message below when it finishes.
			StartCoroutine (StartDownloadQuestionsFile (url, questionsFilePath));
			yield break;
		} else {
			Debug.Log ( "Download questions file cannot finish error=" + www.error );
		}
		// Reached after a success or after the last failed attempt; the message is shown in both
		// cases.
		mwm.LoadingCanvasEnd ();
		GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ShowSmallMessage (3);
	}

	public void DownloadQuestionsSpecialPacksFiles() {
		CompleteProject.PurchaserController.Constants.ProductIDs productIDs = new CompleteProject.PurchaserController.Constants.ProductIDs();
		// Each public field of ProductIDs holds one product ID; those marked Y in the purchases
		// config are downloaded again.
		System.Reflection.FieldInfo[] fields = typeof(CompleteProject.PurchaserController.Constants.ProductIDs).GetFields();
		foreach (System.Reflection.FieldInfo field in fields)
		{
			string productID = field.GetValue(productIDs).ToString();
			if(Configuracion.getPurchase(CompleteProject.PurchaserController.GetProductIDWithValidConfigCharacters(productID)) == "Y") {
				// The version check runs only for purchased products and saves the new version at
				// once.
				GameObject.Find ("_Manager").GetComponent<PurchaserProcessController> ().DownloadQuestionsFile (productID, HasToDownloadQuestionsSpecialPacksFilesByVersion(productID));
			}
		}

	}
	/// <summary>
	/// A missing or unreadable value parses to 0. With a stored 1, 1 &lt; 2 returns true and stores
	/// 2, so the next call returns false.
	/// </summary>
	private bool HasToDownloadQuestionsFileByVersion() {
		int currentVersion = 0;
		int.TryParse (Configuracion.getConfig ("questionsFileVersion"), out currentVersion);
		int newVersion = 2;
		if (currentVersion < newVersion) {
			Configuracion.changeConfig ("questionsFileVersion", newVersion.ToString());
			return true;
		}
		return false;
	}
	private bool HasToDownloadQuestionsSpecialPacksFilesByVersion(string productID) {
		string language = Configuracion.getConfig ("language");
		int currentVersion = 0;
		// The key joins language and product, so each pack has a version per language; it goes
		// through the same character conversion as purchase keys.
		string configIndex = CompleteProject.PurchaserController.GetProductIDWithValidConfigCharacters("questionsFileVersion-" + language + "-" + productID);
		int.TryParse (Configuracion.getConfig (configIndex), out currentVersion);
		int newVersion = 4;
		if (currentVersion < newVersion) {
			Configuracion.changeConfig (configIndex, newVersion.ToString());
			return true;
		}
		return false;
	}

	public void SetDownloadingFrame(GameObject _df) {
		downloadingFrame = _df;
	}
	/// <summary>
	/// SetDownloadingFrame must have been called first; AcceptTheDownloadAndChange later uses the
	/// language stored here.
	/// </summary>
	public void CheckLaguagePackages(string _language) {
		language_selected = _language;
		if (CheckIfPackagesForDownload(_language)) {
			downloadingFrame.SetActive (true);
		} else {
			GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (1);
			changeLanguage (_language);

		}
	}

	/// <summary>
	/// Unlike DownloadQuestionsFileByLanguage, this checks only whether the file exists, not its
	/// version: it returns true only when the question file is neither bundled nor saved.
	/// </summary>
	private bool CheckIfPackagesForDownload(string language) {
		string questionsFile = string.Empty;
		//Download the language file if it is neccessary
		switch (language)
		{
		case "es-SP":
			questionsFile = "1_esSP";
			break;
		case "en-UK":
			questionsFile = "1_enUK";
			break;
		default: 
			Debug.LogError ("Questions language selection error");
			break;
		}
		if (Resources.Load ("Questions/" + questionsFile) == null) {
			string questionsFilePath = Application.persistentDataPath + "/Questions/" + questionsFile + ".xml";
			if (!File.Exists (questionsFilePath)) {
				return true;
			} else return false;
		} else return false;
	}

	public void AcceptTheDownloadAndChange() {
		downloadingFrame.SetActive (false);
		GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (1);
		changeLanguage (language_selected);
	}


}
