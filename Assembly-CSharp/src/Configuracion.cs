/*
 * Keeps three XML-backed key/value stores in static memory: basic settings, scores and purchase
 * records. Each is loaded from a file path supplied by Install into a Hashtable, and the
 * XmlDocument it came from is kept alongside it. Every read goes to the Hashtable; every change
 * updates the Hashtable and, when one exists, the matching Item element, then rewrites the whole
 * file. The static constructor runs on first use of any member and loads settings, then purchases,
 * then scores, so all three are ready before any getter returns. The purchase file is written
 * through HexaParser, while settings and scores are plain UTF-8 XML.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections;
using UnityEngine;
using SaveFilesManager;
using CompleteProject;
using System.Collections.Generic;

public static class Configuracion
{
	/// <summary>
	/// Path of the settings file, fetched again from Install on every load.
	/// </summary>
	static string fich_config;
	/// <summary>
	/// Setting name to text value; values stay strings and callers convert them.
	/// </summary>
	static Hashtable config;
	/// <summary>
	/// Parsed settings document kept alive so changes can be written back into its Item elements
	/// and the whole document saved.
	/// </summary>
	static XmlDocument xml;

	static Configuracion (){
		fich_config = Install.getFichConfig ();
		// Set before StartPurchases below, which creates the HexaParser instances that decode the
		// purchase file.
		HexaParser.EncryptionOffest = 5;
		xml = new XmlDocument ();
		// A failed load is logged and retried once with the same read; a second failure escapes
		// the static constructor as a TypeInitializationException, and every later access to the
		// class throws too.
		try {
			xml.LoadXml (File.ReadAllText (fich_config, System.Text.Encoding.UTF8));
		} catch (Exception e) {
			Debug.Log ("Configuracion.Configuracion error=" + e.ToString());
			xml.LoadXml (File.ReadAllText (fich_config, System.Text.Encoding.UTF8));
		}
		// Only the direct ConfBasica child of the document element is read; if it is absent the
		// table stays empty and getConfig falls back to its defaults.
		XmlElement root = xml.DocumentElement ["ConfBasica"];
		config = new Hashtable ();

		if (root != null) {
			
			IEnumerator ienum = root.GetEnumerator ();
			while (ienum.MoveNext()) {

				// Each child must be an element, because the cast fails on comments or text nodes,
				// and a repeated name attribute makes Hashtable.Add throw.
				XmlElement item = (XmlElement) ienum.Current;
				config.Add (item.GetAttribute ("name"), item.InnerText);
			}
		} else
			Debug.LogError ("El fichero "+fich_config+" esta corrupto");
		// Purchases are loaded before scores; forceStartConfiguration reloads neither.
		StartPurchases ();
		StartScores ();
	}

	/// <summary>
	/// Rebuilds only the settings table from disk; scores, purchases and the HexaParser offset are
	/// left as they were.
	/// </summary>
	public static void forceStartConfiguration () {
		fich_config = Install.getFichConfig ();
		xml = new XmlDocument ();
		try {
			xml.LoadXml (File.ReadAllText (fich_config, System.Text.Encoding.UTF8));
		} catch (Exception e) {
			Debug.Log ("Configuracion.forceStartConfiguration error=" + e.ToString());
			xml.LoadXml (File.ReadAllText (fich_config, System.Text.Encoding.UTF8));
		}
		XmlElement root = xml.DocumentElement ["ConfBasica"];
		// A fresh table replaces the old one, so values changed in memory without a matching Item
		// element are dropped here.
		config = new Hashtable ();

		if (root != null) {
			
			IEnumerator ienum = root.GetEnumerator ();
			while (ienum.MoveNext()) {

				XmlElement item = (XmlElement) ienum.Current;
				config.Add (item.GetAttribute ("name"), item.InnerText);
			}
		} else
			Debug.LogError ("El fichero "+fich_config+" esta corrupto");
	}

	/// <summary>
	/// For a missing name, each recognised name is added with its default through addConfig, which
	/// also saves it to the file, and the recursive call then finds it present. For example, a
	/// missing "cog" is stored as "4" and "4" is returned; later calls read it directly without the
	/// warning. Any other missing name returns String.Empty without being stored.
	/// </summary>
	public static string getConfig(string name){
		if (!config.ContainsKey (name)) {
			if (name == "cloudAutosave") {
				Debug.LogWarning ("cloudAutosave added by patch!!");
				addConfig (name, "1");
				return getConfig (name);
			}
			if (name == "configVersion") {
				Debug.LogWarning ("configVersion added by patch!!");
				addConfig (name, "0");
				return getConfig (name);
			}
			if (name == "customGame_Art") {
				Debug.LogWarning ("customGame_Art added by patch!!");
				addConfig (name, "1");
				return getConfig (name);
			}
			if (name == "customGame_Animation") {
				Debug.LogWarning ("customGame_Animation added by patch!!");
				addConfig (name, "1");
				return getConfig (name);
			}
			if (name == "customGame_Music") {
				Debug.LogWarning ("customGame_Music added by patch!!");
				addConfig (name, "1");
				return getConfig (name);
			}
			if (name == "customGame_Sports") {
				Debug.LogWarning ("customGame_Sports added by patch!!");
				addConfig (name, "1");
				return getConfig (name);
			}
			if (name == "cog") {
				Debug.LogWarning ("cog added by patch!!");
				addConfig (name, "4");
				return getConfig (name);
			}
			if (name == "extraQ") {
				Debug.LogWarning ("extraQ added by patch!!");
				addConfig (name, "0");
				return getConfig (name);
			}
			if (name == "extraQTotal") {
				Debug.LogWarning ("extraQTotal added by patch!!");
				addConfig (name, "100");
				return getConfig (name);
			}
			if (name == "extraW1") {
				Debug.LogWarning ("extraW1 added by patch!!");
				addConfig (name, "0");
				return getConfig (name);
			}
			if (name == "extraW2") {
				Debug.LogWarning ("extraW2 added by patch!!");
				addConfig (name, "0");
				return getConfig (name);
			}
			if (name == "extraW3") {
				Debug.LogWarning ("extraW3 added by patch!!");
				addConfig (name, "0");
				return getConfig (name);
			}
			if (name == "extraW4") {
				Debug.LogWarning ("extraW4 added by patch!!");
				addConfig (name, "0");
				return getConfig (name);
			}
			if (name == "showExtraW") {
				Debug.LogWarning ("showExtraW added by patch!!");
				addConfig (name, "0");
				return getConfig (name);
			}
			if (name == "customGame_Otaku") {
				Debug.LogWarning ("customGame_Otaku added by patch!!");
				addConfig (name, "1");
				return getConfig (name);
			}
			if (name == "customGame_TheSimpsons") {
				Debug.LogWarning ("customGame_TheSimpsons added by patch!!");
				addConfig (name, "0");
				return getConfig (name);
			}
			if (name == "customGame_Marvel") {
				Debug.LogWarning ("customGame_Marvel added by patch!!");
				addConfig (name, "0");
				return getConfig (name);
			}
			if (name == "numberOfWrongAnswers") {
				Debug.LogWarning ("numberOfWrongAnswers added by patch!!");
				addConfig (name, "0");
				return getConfig (name);
			}
			if (name == "numberOfRightAnswers") {
				Debug.LogWarning ("numberOfRightAnswers added by patch!!");
				addConfig (name, "0");
				return getConfig (name);
			}
			if (name == "numberOfTimeOuts") {
				Debug.LogWarning ("numberOfTimeOuts added by patch!!");
				addConfig (name, "0");
				return getConfig (name);
			}
			if (name == "questionsFileVersion") {
				Debug.LogWarning ("questionsFileVersion added by patch!!");
				addConfig (name, "1");
				return getConfig (name);
			}
			// These four keys are built at call time from two product IDs passed through
			// PurchaserController.GetProductIDWithValidConfigCharacters, so they only match a name
			// built with the same helper and locale prefix.
			if (name == "questionsFileVersion_es_SP_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagesimpsons")) {
				Debug.LogWarning ("questionsFileVersion_es_SP_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagesimpsons") + " added by patch!!");
				addConfig (name, "1");
				return getConfig (name);
			}
			if (name == "questionsFileVersion_en_UK_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagesimpsons")) {
				Debug.LogWarning ("questionsFileVersion_en_UK_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagesimpsons") + " added by patch!!");
				addConfig (name, "1");
				return getConfig (name);
			}
			if (name == "questionsFileVersion_es_SP_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagemarvel")) {
				Debug.LogWarning ("questionsFileVersion_es_SP_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagemarvel") + " added by patch!!");
				addConfig (name, "1");
				return getConfig (name);
			}
			if (name == "questionsFileVersion_en_UK_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagemarvel")) {
				Debug.LogWarning ("questionsFileVersion_en_UK_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagemarvel") + " added by patch!!");
				addConfig (name, "1");
				return getConfig (name);
			}
			if (name == "firstEntry") {
				Debug.LogWarning ("firstEntry added by patch!!");
				addConfig (name, "0");
				return getConfig (name);
			}
			return String.Empty;
			
		}
		return (string)config [name];
	}

	/// <summary>
	/// Sets a setting and persists it. For a missing name the error is logged first, and a
	/// recognised name is then added with the given value through addConfig, which saves it. The
	/// chain has an else only on its last test, so every recognised name except firstEntry returns
	/// right after being added. firstEntry continues to the update below and rewrites its fresh
	/// node with the same value. Unrecognised missing names return with nothing changed.
	/// </summary>
	public static void changeConfig(string name, string value){
		if (!config.ContainsKey (name)) {
			Debug.LogError ("The specified config does not exist: " + name);
			if (name == "cloudAutosave") {
				Debug.LogWarning ("cloudAutosave added by patch!!");
				addConfig (name, value);
			}
			if (name == "configVersion") {
				Debug.LogWarning ("configVersion added by patch!!");
				addConfig (name, value);
			}
			if (name == "customGame_Art") {
				Debug.LogWarning ("customGame_Art added by patch!!");
				addConfig (name, value);
			}
			if (name == "customGame_Animation") {
				Debug.LogWarning ("customGame_Animation added by patch!!");
				addConfig (name, value);
			}
			if (name == "customGame_Music") {
				Debug.LogWarning ("customGame_Music added by patch!!");
				addConfig (name, value);
			}
			if (name == "customGame_Sports") {
				Debug.LogWarning ("customGame_Sports added by patch!!");
				addConfig (name, value);
			}
			if (name == "cog") {
				Debug.LogWarning ("cog added by patch!!");
				addConfig (name, value);
			}
			if (name == "extraQ") {
				Debug.LogWarning ("extraQ added by patch!!");
				addConfig (name, value);
			}
			if (name == "extraQTotal") {
				Debug.LogWarning ("extraQTotal added by patch!!");
				addConfig (name, value);
			}
			if (name == "extraW1") {
				Debug.LogWarning ("extraW1 added by patch!!");
				addConfig (name, value);
			}
			if (name == "extraW2") {
				Debug.LogWarning ("extraW2 added by patch!!");
				addConfig (name, value);
			}
			if (name == "extraW3") {
				Debug.LogWarning ("extraW3 added by patch!!");
				addConfig (name, value);
			}
			if (name == "extraW4") {
				Debug.LogWarning ("extraW4 added by patch!!");
				addConfig (name, value);
			}
			if (name == "showExtraW") {
				Debug.LogWarning ("showExtraW added by patch!!");
				addConfig (name, value);
			}
			if (name == "customGame_Otaku") {
				Debug.LogWarning ("customGame_Otaku added by patch!!");
				addConfig (name, value);
			}
			if (name == "customGame_TheSimpsons") {
				Debug.LogWarning ("customGame_TheSimpsons added by patch!!");
				addConfig (name, value);
			}
			if (name == "customGame_Marvel") {
				Debug.LogWarning ("customGame_Marvel added by patch!!");
				addConfig (name, value);
			}
			if (name == "numberOfWrongAnswers") {
				Debug.LogWarning ("numberOfWrongAnswers added by patch!!");
				addConfig (name, value);
			}
			if (name == "numberOfRightAnswers") {
				Debug.LogWarning ("numberOfRightAnswers added by patch!!");
				addConfig (name, value);
			}
			if (name == "numberOfTimeOuts") {
				Debug.LogWarning ("numberOfTimeOuts added by patch!!");
				addConfig (name, value);
			}
			if (name == "questionsFileVersion") {
				Debug.LogWarning ("questionsFileVersion added by patch!!");
				addConfig (name, value);
			}
			if (name == "questionsFileVersion_es_SP_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagesimpsons")) {
				Debug.LogWarning ("questionsFileVersion_es_SP_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagesimpsons") + " added by patch!!");
				addConfig (name, value);
			}
			if (name == "questionsFileVersion_en_UK_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagesimpsons")) {
				Debug.LogWarning ("questionsFileVersion_en_UK_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagesimpsons") + " added by patch!!");
				addConfig (name, value);
			}
			if (name == "questionsFileVersion_es_SP_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagemarvel")) {
				Debug.LogWarning ("questionsFileVersion_es_SP_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagemarvel") + " added by patch!!");
				addConfig (name, value);
			}
			if (name == "questionsFileVersion_en_UK_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagemarvel")) {
				Debug.LogWarning ("questionsFileVersion_en_UK_" + PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagemarvel") + " added by patch!!");
				addConfig (name, value);
			}
			if (name == "firstEntry") {
				Debug.LogWarning ("firstEntry added by patch!!");
				addConfig (name, value);
			} else {
				return;
			}
		}
		// The table is updated even when no Item node matches below; the change then lives only in
		// memory until the next load.
		config [name] = value;

		// Searches the whole document by the name attribute, so the first Item with that name
		// anywhere is the one changed.
		XmlNode node = xml.SelectSingleNode ("//Item[@name='" + name + "']");
		
		if (node != null) {
			// InnerXml parses the value as markup, so it must be valid XML content; plain numbers
			// and words pass through unchanged.
			node.InnerXml = value;
			// The whole document is rewritten on each change.
			File.WriteAllText(fich_config, xml.OuterXml, System.Text.Encoding.UTF8);
		}
	}

	/// <summary>
	/// Adds a new setting to the table and as a new Item element under the first ConfBasica
	/// element, then saves the file; an existing name is logged and left unchanged.
	/// </summary>
	public static void addConfig(string name, string value){
		if (config.ContainsKey (name)) {
			Debug.LogError ("The specified config does already exist: " + name);
			return;
		}
		config.Add(name, value);
		// Creating the element in the document element's namespace keeps it in the same namespace
		// as the root when serialized.
		string namespaceURI = xml.DocumentElement.NamespaceURI;
		XmlNode node = xml.CreateNode(XmlNodeType.Element, "Item", namespaceURI);
		
		if (node != null) {
			node.InnerXml = value;
			XmlAttribute xmlAttribute = xml.CreateAttribute ("name");
			xmlAttribute.Value = name;
			node.Attributes.Append (xmlAttribute);
			// Looked up by tag name rather than through the root used at load time; both reach the
			// same element when the file has a single ConfBasica.
			XmlNode confBasicaNode = xml.GetElementsByTagName("ConfBasica").Item(0);
			confBasicaNode.AppendChild(node);
			File.WriteAllText(fich_config, xml.OuterXml, System.Text.Encoding.UTF8);
		} else {
			Debug.LogError ("Empty node");
		}
	}


	/// <summary>
	/// Scores mirror the settings store with their own file, table and document, loaded once from
	/// the static constructor.
	/// </summary>
	static string fich_sco;
	static Hashtable sco;
	static XmlDocument xml_sco;
	// Use this for initialization
	public static void StartScores ()
	{
		// There is no retry here: a read or parse failure throws straight out, which during the
		// static constructor stops the class from initializing.
		fich_sco = Install.getFichScores ();
		xml_sco = new XmlDocument ();
		xml_sco.LoadXml (File.ReadAllText (fich_sco, System.Text.Encoding.UTF8));
		XmlElement root = xml_sco.DocumentElement ["Scores"];
		sco = new Hashtable ();
		if (root != null) {
			
			IEnumerator ienum = root.GetEnumerator ();
			while (ienum.MoveNext()) {

				XmlElement item = (XmlElement) ienum.Current;
				sco.Add (item.GetAttribute ("name"), item.InnerText);
			}
		} else
			Debug.LogError ("El fichero "+fich_sco+" esta corrupto");

	}

	/// <summary>
	/// Unlike getConfig there are no defaults: a missing score is logged and returns String.Empty.
	/// </summary>
	public static string getScore(string name){
		if (!sco.ContainsKey (name)) {
			Debug.LogError ("The specified config does not exist: " + name);
			return String.Empty;
		}
		return (string)sco [name];
	}

	/// <summary>
	/// Missing names are logged and ignored, never created.
	/// </summary>
	public static void changeScore(string name, string value){
		if (!sco.ContainsKey (name)) {
			Debug.LogError ("The specified config does not exist: " + name);
			return;
		}
		sco [name] = value;

		XmlNode node = xml_sco.SelectSingleNode ("//Item[@name='" + name + "']");
		
		if (node != null) {
			node.InnerXml = value;
			File.WriteAllText(fich_sco, xml_sco.OuterXml, Encoding.UTF8);
		}
	}

	/// <summary>
	/// Shifts a numbered series one slot up from the given number and puts value there. Each level
	/// first moves its old value into number+1 by recursing, so the deepest slot is written first
	/// and nothing is overwritten before it is copied. Example with name "score" and number 18:
	/// score20 gets the old score19, score19 gets the old score18, then score18 gets value; the old
	/// score20 is discarded.
	/// </summary>
	public static void changeScoreRecursively(string name, int number, string value){
		// If a key in the chain is missing, that level logs and returns, so the shift stops there
		// while lower slots are still written; the file is saved once per level.
		if (!sco.ContainsKey (name+number.ToString())) {
			Debug.LogError ("The specified config does not exist: " + name);
			return;
		}
		// Slot 20 does not recurse, so its old value is the one dropped; a starting number of 20
		// or more just overwrites that one slot.
		if(number<20)
			changeScoreRecursively(name, number+1, getScore(name+number.ToString()));
		sco [name+number.ToString()] = value;

		XmlNode node = xml_sco.SelectSingleNode ("//Item[@name='" + name + number.ToString() + "']");
		
		if (node != null) {
			node.InnerXml = value;
			File.WriteAllText(fich_sco, xml_sco.OuterXml, Encoding.UTF8);
		}
	}

	/// <summary>
	/// Same shift for keys with a suffix after the number, such as name + "3" + name2; the error
	/// message shows only the prefix.
	/// </summary>
	public static void changeScoreRecursively(string name, int number, string name2, string value){
		if (!sco.ContainsKey (name+number.ToString()+name2)) {
			Debug.LogError ("The specified config does not exist: " + name);
			return;
		}
		if(number<20)
			changeScoreRecursively(name, number+1, name2, getScore(name+number.ToString()+name2));
		sco [name+number.ToString()+name2] = value;

		XmlNode node = xml_sco.SelectSingleNode ("//Item[@name='" + name + number.ToString() + name2 + "']");
		
		if (node != null) {
			node.InnerXml = value;
			File.WriteAllText(fich_sco, xml_sco.OuterXml, Encoding.UTF8);
		}
	}





	/// <summary>
	/// Purchase records map a product ID to a text value.
	/// </summary>
	static string fich_purchases;
	static Hashtable purchases;
	static XmlDocument xml_purch;
	// Use this for initialization
	public static void StartPurchases ()
	{
		fich_purchases = Install.getFichPurchases ();
		xml_purch = new XmlDocument ();
		// The file is first decoded with HexaParser and then parsed. If that throws, the file is
		// read again as plain XML, so an unencoded file still loads; the next change rewrites it
		// in encoded form.
		try {
				xml_purch.LoadXml (new HexaParser().HexaTextToString(File.ReadAllText (fich_purchases, System.Text.Encoding.UTF8)));
			}
		catch (Exception e) {
			Debug.Log ("Configuracion.StartPurchases error=" + e.ToString());
			xml_purch.LoadXml (File.ReadAllText (fich_purchases, System.Text.Encoding.UTF8));
		}
		XmlElement root = xml_purch.DocumentElement ["Purchases"];
		purchases = new Hashtable ();
		if (root != null) {

			IEnumerator ienum = root.GetEnumerator ();
			while (ienum.MoveNext()) {

				XmlElement item = (XmlElement) ienum.Current;
				purchases.Add (item.GetAttribute ("name"), item.InnerText);
			}
		} else
			Debug.LogError ("El fichero "+fich_purchases+" esta corrupto");

	}

	/// <summary>
	/// A missing product ID returns String.Empty and is logged only at Log level, unlike the score
	/// lookup.
	/// </summary>
	public static string getPurchase(string productID){
		if (!purchases.ContainsKey (productID)) {
			Debug.Log ("The specified purchase record does not exist: " + productID);
			return String.Empty;
		}
		// ToString is used here, where the other getters cast the stored value to string.
		return purchases [productID].ToString();
	}

	/// <summary>
	/// A missing product ID is added with the value instead of being rejected; the method then
	/// returns, since addPurchase already saves.
	/// </summary>
	public static void changePurchase(string productID, string value){
		if (!purchases.ContainsKey (productID)) {
			Debug.Log ("The specified productID record does not exist: " + productID);
			Debug.LogWarning (productID + " added by patch!!");
			addPurchase (productID, value);
			return;
		}
		purchases [productID] = value;

		XmlNode node = xml_purch.SelectSingleNode ("//Item[@name='" + productID + "']");

		if (node != null) {
			node.InnerXml = value;
			// Writes pass through StringTextToHexa, matching the decode in StartPurchases.
			File.WriteAllText(fich_purchases, new HexaParser().StringTextToHexa(xml_purch.OuterXml), Encoding.UTF8);
		}
	}

	/// <summary>
	/// Mirrors addConfig for the purchase document: the new Item goes under the first Purchases
	/// element and the file is saved in encoded form.
	/// </summary>
	public static void addPurchase(string productID, string value){

		if (purchases.ContainsKey (productID)) {
			Debug.Log ("The specified purchase record does already exist: " + productID);
			return;
		}



		purchases.Add(productID, value);
		string namespaceURI = xml_purch.DocumentElement.NamespaceURI;
		XmlNode node = xml_purch.CreateNode(XmlNodeType.Element, "Item", namespaceURI);

		if (node != null) {
			node.InnerXml = value;
			XmlAttribute xmlAttribute = xml_purch.CreateAttribute ("name");
			xmlAttribute.Value = productID;
			node.Attributes.Append (xmlAttribute);
			XmlNode photoItemListNode = xml_purch.GetElementsByTagName("Purchases").Item(0);
			photoItemListNode.AppendChild(node);
			File.WriteAllText(fich_purchases, new HexaParser().StringTextToHexa(xml_purch.OuterXml), Encoding.UTF8);
		} else {
			Debug.LogError ("Empty node");
		}
	}

}
