/*
 * Sets up the game's files under the persistent data path when the static class is first used. The
 * static constructor checks config.xml, QNS.xml, config2.bin and sco.xml in that order and stops
 * at the first one missing. If any is missing, it rewrites files from bundled resources and starts
 * the matching Configuracion sections. In every case it then configures ads. Each step catches its
 * own failure, switches the menu to window 0 and writes the exception into ErrorText, so the later
 * steps still run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using SaveFilesManager;

public static class Install {
	private static string fich_config;
	private static string fich_purchases;
	private static string fich_sco;
	private static string fich_qns;
	private static string folder_lang;
	private static string fich_dp;
	/// <summary>
	/// Stays 1 while every check finds its file and becomes 0 at the first missing one; once it is
	/// 0, the later checks are skipped.
	/// </summary>
	private static int installed;
	/// <summary>
	/// Kept apart from installed so the reinstall below can tell whether config.xml itself was
	/// found.
	/// </summary>
	private static int configInstalled;
	/// <summary>
	/// Only the config2.bin check sets this, and that check runs only if config.xml and QNS.xml
	/// were found; otherwise it stays 0 and config2.bin is rewritten even if it exists.
	/// </summary>
	private static int purchasesInstalled;

	static Install () {
		fich_config = Application.persistentDataPath + "/GameConfig/config.xml";
		fich_purchases = Application.persistentDataPath + "/GameConfig/config2.bin";
		fich_sco = Application.persistentDataPath + "/GameConfig/sco.xml";
		fich_qns = Application.persistentDataPath + "/QNS.xml";
		folder_lang = Application.persistentDataPath + "/localization";
		fich_dp = Application.persistentDataPath + "/PD.xml";

		installed = 0;
		configInstalled = 0;
		purchasesInstalled = 0;

		Debug.Log("Starting file checking...");

		// Set before any HexaParser is created below, so installPurchases encodes with this
		// offset.
		HexaParser.EncryptionOffest = 5;

		// Comienzan las comprobaciones de seguridad de archivos instalados.
		try {
			// Both fields get the result: 1 when GameConfig holds config.xml, 0 when the file or
			// the folder is missing.
			configInstalled = installed = CheckFileExistence (Application.persistentDataPath + "/GameConfig", "config.xml");
		} catch (System.Exception e) { 
			GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
			GameObject.Find ("ErrorText").GetComponent<Text> ().text = "Error (" + e + ") checking File existence in the address: " + Application.persistentDataPath + "/GameConfig";
			Debug.Log ("Error (" + e + ") checking File existence in the address: " + Application.persistentDataPath + "/GameConfig");
		}

		if (installed == 1) {
			try {
					installed = CheckFileExistence (Application.persistentDataPath, "QNS.xml");
			} catch (System.Exception e) {
				GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
				GameObject.Find ("ErrorText").GetComponent<Text> ().text = "Error (" + e + ") checking File existence in the address: " + Application.persistentDataPath + "QNS.xml";
				Debug.Log ("Error (" + e + ") checking File existence in the address: " + Application.persistentDataPath + "QNS.xml");
			}
		}

		if (installed == 1) {
			try {
				installed = purchasesInstalled = CheckFileExistence (Application.persistentDataPath + "/GameConfig", "config2.bin");
			} catch (System.Exception e) {
				GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
				GameObject.Find ("ErrorText").GetComponent<Text> ().text = "Error (" + e + ") checking File existence in the address: " + Application.persistentDataPath + "config2.bin";
				Debug.Log ("Error (" + e + ") checking File existence in the address: " + Application.persistentDataPath + "config2.bin");
			}
		}

		if (installed == 1) {
			try {
					installed = CheckFileExistence (Application.persistentDataPath + "/GameConfig", "sco.xml");
			} catch (System.Exception e) {
				GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
				GameObject.Find ("ErrorText").GetComponent<Text> ().text = "Error (" + e + ") checking File existence in the address: " + Application.persistentDataPath + "sco.xml";
				Debug.Log ("Error (" + e + ") checking File existence in the address: " + Application.persistentDataPath + "sco.xml");
			}
		}

		// Si algo ha fallado en la comprobacion de archivos, reinstlamos.
		if (installed == 0) {
			Debug.Log ("Files corrupted or uninstalled. Installing: ");
				
			// config.xml is rewritten only if it was missing; either way Configuracion is started
			// after the file exists.
			if (configInstalled == 0) {
				try {
					Debug.Log ("Installing Configuration...");
					installConfig ();
					// Runs after installConfig so it loads the file just written; if installConfig
					// throws, this call is skipped.
					Configuracion.forceStartConfiguration();
					Debug.Log ("The language in configuration is: " + Configuracion.getConfig("language"));
				} catch (Exception e) {
					GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
					GameObject.Find ("ErrorText").GetComponent<Text> ().text = "Error (" + e + ") installing config.";
					Debug.Log ("Error (" + e + ") installing config.");
				}
			} else {
				// If the config is installed, we have to start up the Configuracion to setup the language, and such things.
				Configuracion.forceStartConfiguration ();
			}

			// Same pattern for purchases: StartPurchases follows the write, or runs alone when
			// config2.bin was kept.
			if (purchasesInstalled == 0) {
				try {
					Debug.Log("Installing Purchases config2...");
						installPurchases();
					Configuracion.StartPurchases();
					Debug.Log ("The language in configuration is: " + Configuracion.getConfig("language"));
				} catch (Exception e) {
					GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
					GameObject.Find ("ErrorText").GetComponent<Text> ().text = "Error (" + e + ") installing purchases config.";
					Debug.Log ("Error (" + e + ") installing purchases config.");
				}
			} else {
				Configuracion.StartPurchases();
			}

			try {
				Debug.Log ("Installing questions algorithm files...");
				// Like the scores and player data below, existing seen-counts are kept: only a
				// missing file is installed.
				if (!File.Exists (fich_qns))
					installQNS();
			} catch (Exception e) {
				GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
				GameObject.Find ("ErrorText").GetComponent<Text>().text = "Error (" + e + ") installing QNS.";
				Debug.Log ("Error (" + e + ") installing QNS.");
			}

			try {
				Debug.Log("Installing Scores...");
				if (!File.Exists (fich_sco))
					installSco();
				// Called whether sco.xml was just written or was already there.
				Configuracion.StartScores();
			} catch (Exception e) {
				GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
				GameObject.Find ("ErrorText").GetComponent<Text>().text = "Error (" + e + ") installing sco.";
				Debug.Log ("Error (" + e + ") installing sco.");
			}

			try {
				Debug.Log ("Installing special test files...");
				// Runs on every reinstall; installPD itself keeps an existing PD.xml.
				installPD();
			} catch (Exception e) {
				GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
				GameObject.Find ("ErrorText").GetComponent<Text>().text = "Error (" + e + ") installing PD.";
				Debug.Log ("Error (" + e + ") installing PD.");
			}
				
			// Marked installed even when a step above failed; such a failure only shows through
			// the error text.
			installed = 1;
		}
			
		Debug.Log ("Starting Social Networks Init...");
		// Inicio la configuracion de las redes sociales
		InitSocialNetworks ();

		// Inicio los anuncios y poprs.
		Debug.Log("Starting Ads...");
		// Ads are configured whenever the class is first used, whether or not files were
		// reinstalled.
		InitAds ();
	}

	private static void installConfig() {
		// CreateDirectory does nothing if GameConfig exists. The later writes to config2.bin and
		// sco.xml don't create the folder, so they rely on this call or on the folder the checks
		// found.
		Directory.CreateDirectory(Application.persistentDataPath + "/GameConfig");
		TextAsset textAsset = (TextAsset) Resources.Load ("config", typeof(TextAsset));

		File.WriteAllText (fich_config, textAsset.text, System.Text.Encoding.UTF8);
	}

	private static void installPurchases() {
		TextAsset textAsset = (TextAsset) Resources.Load ("config2", typeof(TextAsset));
		// Unlike the other files, the resource text is stored after HexaParser converts it, not as
		// it was read.
		File.WriteAllText (fich_purchases, new HexaParser().StringTextToHexa(textAsset.text), System.Text.Encoding.UTF8);
	}

	// En un primer momento, lo que se instala es el fichero con las puntuaciones vacio.
	// Para generar los actuales.
	private static void installSco() {
		TextAsset textAsset = (TextAsset) Resources.Load ("sco", typeof(TextAsset));
		File.WriteAllText (fich_sco, textAsset.text, System.Text.Encoding.UTF8);
	}

	public static void installQNS() {
		// Overwrites QNS.xml with the bundled resource before QuestionsNumberSeen.CreateQNSFile
		// works on that path; a failure there is reported without undoing the write.
		TextAsset textAsset = (TextAsset) Resources.Load ("Questions/QNS", typeof(TextAsset));
		File.WriteAllText (fich_qns, textAsset.text, System.Text.Encoding.UTF8);
		try {
			QuestionsNumberSeen.CreateQNSFile(fich_qns);
		} catch (Exception e) {
			GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
			GameObject.Find ("ErrorText").GetComponent<Text>().text = "Error (" + e + ") creating QNS.";
			Debug.Log ("Error (" + e + ") creating QNS.");
		}
	}

	public static void installPD() {
		TextAsset textAsset = (TextAsset) Resources.Load ("PD", typeof(TextAsset));
		// An existing file keeps its entries: CreatePDFile only adds the header to an empty one.
		if (!File.Exists (fich_dp))
			File.WriteAllText (fich_dp, textAsset.text, System.Text.Encoding.UTF8);
		try {
			// Called even for an existing file; a failure is reported through the menu and
			// ErrorText, like the install steps.
			PlayerData.CreatePDFile(fich_dp);
		} catch (Exception e) {
			GameObject.Find ("_Manager").GetComponent<MenuWindowManager> ().ChangeMenu (0);
			GameObject.Find ("ErrorText").GetComponent<Text>().text = "Error (" + e + ") creating PD.";
			Debug.Log ("Error (" + e + ") creating PD.");
		}
	}

	private static void installQuestions() {
		return;
	}

	/// <summary>
	/// These getters return paths fixed by the static constructor, so calling one first runs the
	/// whole check and install.
	/// </summary>
	public static string getFichConfig() {
		return fich_config;
	}

	public static string getFichPurchases() {
		return fich_purchases;
	}

	public static string getFichScores() {
		return fich_sco;
	}

	public static string getFichQuestionsNumberSeen() {
		return fich_qns;
	}

	public static string getFolderLang() {
		return folder_lang;
	}

	public static void uninstall() {
		PlayerPrefs.SetInt ("installed", 0);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Returns 1 if _pathDir lists a file whose name equals _pathFile exactly, case included, and 0
	/// otherwise; a missing folder also gives 0. For example, a GameConfig folder holding
	/// Config.xml gives 0 for config.xml.
	/// </summary>
	public static int CheckFileExistence(string _pathDir, string _pathFile) {
		if (Directory.Exists (_pathDir)) {
			DirectoryInfo directoryInfo = new DirectoryInfo (_pathDir);
			FileInfo[] fi = directoryInfo.GetFiles ("*.*");
			foreach (FileInfo f in fi) {
				if (f.Name == _pathFile)
					return 1;
			}
			return 0;
		} else
			return 0;
	}

	private static void InitSocialNetworks () {
		return;
	}

	private static void InitAds() {
		Debug.Log ("Starting Ad Colony");
		AdColony.Configure("version:1.0,store:google", "YOUR_ADCOLONY_APP_ID", new string[] { "YOUR_ADCOLONY_ZONE_ID" });
		Debug.Log ("Ad Colony start ended.");
	}

}
