/*
 * Gathers the game's locally stored settings, campaign progress, answer counters, high scores and
 * two purchase flags into one serializable object. It can turn that object into bytes and back,
 * and it can write the values into local storage again. Building an instance has a side effect:
 * the constructor first raises the stored configVersion counter by one and then copies every
 * value, so each new bundle carries a version one above what was stored before. ToByteArray and
 * FromByteArray move a bundle through BinaryFormatter, and on the reading side a private binder
 * limits which type may be created. LoadConfig reverses the constructor, but it writes the values
 * back only when the bundle's version is strictly higher than the stored one, so a bundle that has
 * been applied once is not applied again. When a read fails, FromByteArray returns null and also
 * changes the on-screen menu and error text.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml.Serialization;
using Stores;
using UnityEngine.UI;
using CompleteProject;

/// <summary>
/// Snapshot of the local settings, taken when the bundle is built. BinaryFormatter stores these
/// private fields by name, so renaming, removing or retyping one changes what older saved bytes map
/// to. Each field name also matches the settings key it is read from and written back to.
/// </summary>
[Serializable]
public class SaveDataBundle
{
	/// <summary>
	/// Version counter kept as a decimal string. LoadConfig parses it with int.Parse, so it must
	/// hold an integer or a load cannot get past the first comparison. Example: a bundle holding
	/// "7" is applied on a device whose stored value is "6". The same bundle is ignored where the
	/// stored value is "7" or higher.
	/// </summary>
	private string configVersion = String.Empty;
	/// <summary>
	/// Copied and restored as it stands, like every other field. The bundle does no validation or
	/// conversion of any value, so an empty or unexpected string is written back unchanged.
	/// </summary>
	private string language = String.Empty;
	/// <summary>
	/// Custom-game options start here. Each one pairs a field, a getConfig read in the constructor
	/// and a changeConfig write in LoadConfig, all under the same key. Adding a setting therefore
	/// needs all three. If the write is left out, the value is saved in the bundle but never
	/// restored.
	/// </summary>
	private string customGame_numberOfTeams = String.Empty;
	private string customGame_numberOfQuestions = String.Empty;
	private string customGame_timePerQuestion = String.Empty;
	private string customGame_numberOfAnswers = String.Empty;
	private string customGame_questionsDifficulty = String.Empty;
	/// <summary>
	/// The year range is carried as two plain strings. The bundle never checks that yearFrom comes
	/// before yearTo, or that either one is a number.
	/// </summary>
	private string customGame_yearFrom = String.Empty;
	private string customGame_yearTo = String.Empty;
	/// <summary>
	/// This lowercase key and customGame_History further down are separate fields and separate
	/// settings keys, because C# identifiers and string keys are case-sensitive. Merging or
	/// renaming either one changes which stored value each maps to.
	/// </summary>
	private string customGame_history = String.Empty;
	/// <summary>
	/// Likewise with customGame_Mythology further down: two keys that differ only in letter case,
	/// and both are copied and restored.
	/// </summary>
	private string customGame_mythology = String.Empty;
	/// <summary>
	/// There are four team-name slots and four wildcard slots. The bundle carries all four of each
	/// even when fewer teams are configured, because every slot is copied without a condition.
	/// </summary>
	private string customGame_nameTeam1 = String.Empty;
	private string customGame_nameTeam2 = String.Empty;
	private string customGame_nameTeam3 = String.Empty;
	private string customGame_nameTeam4 = String.Empty;
	private string customGame_wildcard1 = String.Empty;
	private string customGame_wildcard2 = String.Empty;
	private string customGame_wildcard3 = String.Empty;
	private string customGame_wildcard4 = String.Empty;
	/// <summary>
	/// Per-category switches for custom games begin here, one field per category. Each keeps the
	/// exact string the settings store returned.
	/// </summary>
	private string customGame_Videogames = String.Empty;
	private string customGame_Films = String.Empty;
	private string customGame_TV = String.Empty;
	private string customGame_Literature = String.Empty;
	private string customGame_Manga = String.Empty;
	private string customGame_Anime = String.Empty;
	private string customGame_Comic = String.Empty;
	private string customGame_Boardgames = String.Empty;
	private string customGame_Rol = String.Empty;
	private string customGame_GeneralKnowledge = String.Empty;
	private string customGame_Fantasy = String.Empty;
	private string customGame_SciFi = String.Empty;
	private string customGame_Terror = String.Empty;
	private string customGame_Fiction = String.Empty;
	private string customGame_Dystopia = String.Empty;
	private string customGame_Computers = String.Empty;
	private string customGame_Science = String.Empty;
	private string customGame_Tech = String.Empty;
	private string customGame_History  = String.Empty;
	private string customGame_Art  = String.Empty;
	private string customGame_Paleon  = String.Empty;
	private string customGame_Mythology  = String.Empty;
	private string customGame_Animation  = String.Empty;
	private string customGame_Music  = String.Empty;
	private string customGame_Sports  = String.Empty;
	/// <summary>
	/// Campaign progress for the easy level. The numbered entries run from 4 to 22, which is 19
	/// fields, while the score entries run from 1 to 22, which is 22 fields. Unlike medium and
	/// difficult, easy has no unsuffixed campaign_easy field.
	/// </summary>
	private string campaign_easy_4  = String.Empty;
	private string campaign_easy_5  = String.Empty;
	private string campaign_easy_6  = String.Empty;
	private string campaign_easy_7  = String.Empty;
	private string campaign_easy_8  = String.Empty;
	private string campaign_easy_9  = String.Empty;
	private string campaign_easy_10  = String.Empty;
	private string campaign_easy_11  = String.Empty;
	private string campaign_easy_12  = String.Empty;
	private string campaign_easy_13  = String.Empty;
	private string campaign_easy_14  = String.Empty;
	private string campaign_easy_15  = String.Empty;
	private string campaign_easy_16  = String.Empty;
	private string campaign_easy_17  = String.Empty;
	private string campaign_easy_18  = String.Empty;
	private string campaign_easy_19  = String.Empty;
	private string campaign_easy_20  = String.Empty;
	private string campaign_easy_21  = String.Empty;
	private string campaign_easy_22 = String.Empty;
	/// <summary>
	/// Easy campaign scores, indices 1 to 22, held as strings. Nothing in this class compares, sums
	/// or parses them.
	/// </summary>
	private string campaign_easy_score_1  = String.Empty;
	private string campaign_easy_score_2  = String.Empty;
	private string campaign_easy_score_3  = String.Empty;
	private string campaign_easy_score_4  = String.Empty;
	private string campaign_easy_score_5  = String.Empty;
	private string campaign_easy_score_6  = String.Empty;
	private string campaign_easy_score_7  = String.Empty;
	private string campaign_easy_score_8  = String.Empty;
	private string campaign_easy_score_9  = String.Empty;
	private string campaign_easy_score_10  = String.Empty;
	private string campaign_easy_score_11  = String.Empty;
	private string campaign_easy_score_12  = String.Empty;
	private string campaign_easy_score_13  = String.Empty;
	private string campaign_easy_score_14  = String.Empty;
	private string campaign_easy_score_15  = String.Empty;
	private string campaign_easy_score_16  = String.Empty;
	private string campaign_easy_score_17  = String.Empty;
	private string campaign_easy_score_18  = String.Empty;
	private string campaign_easy_score_19  = String.Empty;
	private string campaign_easy_score_20  = String.Empty;
	private string campaign_easy_score_21  = String.Empty;
	private string campaign_easy_score_22 = String.Empty;
	/// <summary>
	/// Unsuffixed medium entry. It is read and written under the key campaign_medium, next to the
	/// numbered entries 4 to 22 that follow it.
	/// </summary>
	private string campaign_medium  = String.Empty;
	private string campaign_medium_4  = String.Empty;
	private string campaign_medium_5  = String.Empty;
	private string campaign_medium_6  = String.Empty;
	private string campaign_medium_7  = String.Empty;
	private string campaign_medium_8  = String.Empty;
	private string campaign_medium_9  = String.Empty;
	private string campaign_medium_10  = String.Empty;
	private string campaign_medium_11  = String.Empty;
	private string campaign_medium_12  = String.Empty;
	private string campaign_medium_13  = String.Empty;
	private string campaign_medium_14  = String.Empty;
	private string campaign_medium_15  = String.Empty;
	private string campaign_medium_16  = String.Empty;
	private string campaign_medium_17  = String.Empty;
	private string campaign_medium_18  = String.Empty;
	private string campaign_medium_19  = String.Empty;
	private string campaign_medium_20  = String.Empty;
	private string campaign_medium_21  = String.Empty;
	private string campaign_medium_22 = String.Empty;
	/// <summary>
	/// Medium scores for indices 1 to 22, in the same pattern as the easy scores.
	/// </summary>
	private string campaign_medium_score_1  = String.Empty;
	private string campaign_medium_score_2  = String.Empty;
	private string campaign_medium_score_3  = String.Empty;
	private string campaign_medium_score_4  = String.Empty;
	private string campaign_medium_score_5  = String.Empty;
	private string campaign_medium_score_6  = String.Empty;
	private string campaign_medium_score_7  = String.Empty;
	private string campaign_medium_score_8  = String.Empty;
	private string campaign_medium_score_9  = String.Empty;
	private string campaign_medium_score_10  = String.Empty;
	private string campaign_medium_score_11  = String.Empty;
	private string campaign_medium_score_12  = String.Empty;
	private string campaign_medium_score_13  = String.Empty;
	private string campaign_medium_score_14  = String.Empty;
	private string campaign_medium_score_15  = String.Empty;
	private string campaign_medium_score_16  = String.Empty;
	private string campaign_medium_score_17  = String.Empty;
	private string campaign_medium_score_18  = String.Empty;
	private string campaign_medium_score_19  = String.Empty;
	private string campaign_medium_score_20  = String.Empty;
	private string campaign_medium_score_21  = String.Empty;
	private string campaign_medium_score_22 = String.Empty;
	/// <summary>
	/// The difficult block mirrors medium exactly: one unsuffixed key, numbered entries 4 to 22,
	/// then scores 1 to 22.
	/// </summary>
	private string campaign_difficult  = String.Empty;
	private string campaign_difficult_4  = String.Empty;
	private string campaign_difficult_5  = String.Empty;
	private string campaign_difficult_6  = String.Empty;
	private string campaign_difficult_7  = String.Empty;
	private string campaign_difficult_8  = String.Empty;
	private string campaign_difficult_9  = String.Empty;
	private string campaign_difficult_10  = String.Empty;
	private string campaign_difficult_11  = String.Empty;
	private string campaign_difficult_12  = String.Empty;
	private string campaign_difficult_13  = String.Empty;
	private string campaign_difficult_14  = String.Empty;
	private string campaign_difficult_15  = String.Empty;
	private string campaign_difficult_16  = String.Empty;
	private string campaign_difficult_17  = String.Empty;
	private string campaign_difficult_18  = String.Empty;
	private string campaign_difficult_19  = String.Empty;
	private string campaign_difficult_20  = String.Empty;
	private string campaign_difficult_21  = String.Empty;
	private string campaign_difficult_22 = String.Empty;
	private string campaign_difficult_score_1  = String.Empty;
	private string campaign_difficult_score_2  = String.Empty;
	private string campaign_difficult_score_3  = String.Empty;
	private string campaign_difficult_score_4  = String.Empty;
	private string campaign_difficult_score_5  = String.Empty;
	private string campaign_difficult_score_6  = String.Empty;
	private string campaign_difficult_score_7  = String.Empty;
	private string campaign_difficult_score_8  = String.Empty;
	private string campaign_difficult_score_9  = String.Empty;
	private string campaign_difficult_score_10  = String.Empty;
	private string campaign_difficult_score_11  = String.Empty;
	private string campaign_difficult_score_12  = String.Empty;
	private string campaign_difficult_score_13  = String.Empty;
	private string campaign_difficult_score_14  = String.Empty;
	private string campaign_difficult_score_15  = String.Empty;
	private string campaign_difficult_score_16  = String.Empty;
	private string campaign_difficult_score_17  = String.Empty;
	private string campaign_difficult_score_18  = String.Empty;
	private string campaign_difficult_score_19  = String.Empty;
	private string campaign_difficult_score_20  = String.Empty;
	private string campaign_difficult_score_21  = String.Empty;
	private string campaign_difficult_score_22 = String.Empty;
	/// <summary>
	/// Running totals and the last advice shown are carried as strings. Any arithmetic on them
	/// happens outside this class, so a non-numeric value here never makes the bundle fail.
	/// </summary>
	private string lastPersonalAdvice  = String.Empty;
	private string numberOfWrongAnswers  = String.Empty;
	private string numberOfRightAnswers  = String.Empty;
	private string numberOfTimeOuts  = String.Empty;
	/// <summary>
	/// LoadConfig restores this with everything else, so applying a bundle also overwrites the
	/// receiving device's own setting for it.
	/// </summary>
	private string cloudAutosave  = String.Empty;
	/// <summary>
	/// These entries are copied and restored under their own names like the settings above. This
	/// class gives them no further meaning.
	/// </summary>
	private string cog  = String.Empty;
	private string extraQ  = String.Empty;
	private string extraQTotal  = String.Empty;
	private string extraW1  = String.Empty;
	private string extraW2  = String.Empty;
	private string extraW3  = String.Empty;
	private string extraW4  = String.Empty;
	private string showExtraW  = String.Empty;
	private string firstEntry  = String.Empty;
	/// <summary>
	/// Question file version markers. The two suffixed variants that follow hold one value per
	/// locale and pack, and each one is restored under the same long key it was read from.
	/// </summary>
	private string questionsFileVersion  = String.Empty;
	private string questionsFileVersion_es_SP_com_unity3d_questionspack_packagesimpsons  = String.Empty;
	private string questionsFileVersion_en_UK_com_unity3d_questionspack_packagesimpsons  = String.Empty;
	/// <summary>
	/// High-score table of 20 ranks, each split into a score field and a name field. These use
	/// getScore and changeScore rather than getConfig and changeConfig, so any new entry must keep
	/// that pair matched.
	/// </summary>
	private string bestScore_1 = String.Empty;
	private string bestScore_1_name = String.Empty;
	private string bestScore_2 = String.Empty;
	private string bestScore_2_name = String.Empty;
	private string bestScore_3 = String.Empty;
	private string bestScore_3_name = String.Empty;
	private string bestScore_4 = String.Empty;
	private string bestScore_4_name = String.Empty;
	private string bestScore_5 = String.Empty;
	private string bestScore_5_name = String.Empty;
	private string bestScore_6 = String.Empty;
	private string bestScore_6_name = String.Empty;
	private string bestScore_7 = String.Empty;
	private string bestScore_7_name = String.Empty;
	private string bestScore_8 = String.Empty;
	private string bestScore_8_name = String.Empty;
	private string bestScore_9 = String.Empty;
	private string bestScore_9_name = String.Empty;
	private string bestScore_10 = String.Empty;
	private string bestScore_10_name = String.Empty;
	private string bestScore_11 = String.Empty;
	private string bestScore_11_name = String.Empty;
	private string bestScore_12 = String.Empty;
	private string bestScore_12_name = String.Empty;
	private string bestScore_13 = String.Empty;
	private string bestScore_13_name = String.Empty;
	private string bestScore_14 = String.Empty;
	private string bestScore_14_name = String.Empty;
	private string bestScore_15 = String.Empty;
	private string bestScore_15_name = String.Empty;
	private string bestScore_16 = String.Empty;
	private string bestScore_16_name = String.Empty;
	private string bestScore_17 = String.Empty;
	private string bestScore_17_name = String.Empty;
	private string bestScore_18 = String.Empty;
	private string bestScore_18_name = String.Empty;
	private string bestScore_19 = String.Empty;
	private string bestScore_19_name = String.Empty;
	private string bestScore_20 = String.Empty;
	/// <summary>
	/// This last name slot is also what GetParameter returns for the input "1".
	/// </summary>
	private string bestScore_20_name = String.Empty;
	//Purchases
	private string com_unity3d_questionspack_packagesimpsons	= String.Empty;
	/// <summary>
	/// Second purchase flag, handled like the first. A new product needs a field here plus matching
	/// getPurchase and changePurchase calls that use the same converted id.
	/// </summary>
	private string com_unity3d_questionspack_packagemarvel = String.Empty;
	
	/// <summary>
	/// Builds the snapshot from current local storage. Its first step raises the stored
	/// configVersion: reading "5", it writes "6", and the field then reads "6". Creating a bundle
	/// therefore changes local state even if the bundle is never saved. If the stored version is
	/// not an integer string, for example if it is empty, int.Parse throws and no bundle is made.
	/// In unchecked arithmetic a stored int.MaxValue plus one wraps to int.MinValue, and LoadConfig
	/// on another device would then treat this bundle as older than its own state.
	/// </summary>
	public SaveDataBundle()
	{
		
		/// Configy Game

		Configuracion.changeConfig("configVersion",(int.Parse(Configuracion.getConfig("configVersion"))+1).ToString());

		// This read comes after the bump, so it picks up the new value. LoadConfig compares
		// against it to decide whether to apply the bundle.
		configVersion  = (Configuracion.getConfig("configVersion"));
		// The reads follow the same order as the field declarations and as the writes in
		// LoadConfig. BinaryFormatter matches fields by name, so the order has no effect on the
		// bytes, but keeping the three lists aligned makes a missing read or write easy to spot.
		language  = (Configuracion.getConfig("language"));
		customGame_numberOfTeams  = (Configuracion.getConfig("customGame_numberOfTeams"));
		customGame_numberOfQuestions  = (Configuracion.getConfig("customGame_numberOfQuestions"));
		customGame_timePerQuestion  = (Configuracion.getConfig("customGame_timePerQuestion"));
		customGame_numberOfAnswers  = (Configuracion.getConfig("customGame_numberOfAnswers"));
		customGame_questionsDifficulty  = (Configuracion.getConfig("customGame_questionsDifficulty"));
		customGame_yearFrom  = (Configuracion.getConfig("customGame_yearFrom"));
		customGame_yearTo  = (Configuracion.getConfig("customGame_yearTo"));
		customGame_history  = (Configuracion.getConfig("customGame_history"));
		customGame_mythology  = (Configuracion.getConfig("customGame_mythology"));
		customGame_nameTeam1  = (Configuracion.getConfig("customGame_nameTeam1"));
		customGame_nameTeam2  = (Configuracion.getConfig("customGame_nameTeam2"));
		customGame_nameTeam3  = (Configuracion.getConfig("customGame_nameTeam3"));
		customGame_nameTeam4  = (Configuracion.getConfig("customGame_nameTeam4"));
		customGame_wildcard1  = (Configuracion.getConfig("customGame_wildcard1"));
		customGame_wildcard2  = (Configuracion.getConfig("customGame_wildcard2"));
		customGame_wildcard3  = (Configuracion.getConfig("customGame_wildcard3"));
		customGame_wildcard4  = (Configuracion.getConfig("customGame_wildcard4"));
		customGame_Videogames  = (Configuracion.getConfig("customGame_Videogames"));
		customGame_Films  = (Configuracion.getConfig("customGame_Films"));
		customGame_TV  = (Configuracion.getConfig("customGame_TV"));
		customGame_Literature  = (Configuracion.getConfig("customGame_Literature"));
		customGame_Manga  = (Configuracion.getConfig("customGame_Manga"));
		customGame_Anime  = (Configuracion.getConfig("customGame_Anime"));
		customGame_Comic  = (Configuracion.getConfig("customGame_Comic"));
		customGame_Boardgames  = (Configuracion.getConfig("customGame_Boardgames"));
		customGame_Rol  = (Configuracion.getConfig("customGame_Rol"));
		customGame_GeneralKnowledge  = (Configuracion.getConfig("customGame_GeneralKnowledge"));
		customGame_Fantasy  = (Configuracion.getConfig("customGame_Fantasy"));
		customGame_SciFi  = (Configuracion.getConfig("customGame_SciFi"));
		customGame_Terror  = (Configuracion.getConfig("customGame_Terror"));
		customGame_Fiction  = (Configuracion.getConfig("customGame_Fiction"));
		customGame_Dystopia  = (Configuracion.getConfig("customGame_Dystopia"));
		customGame_Computers  = (Configuracion.getConfig("customGame_Computers"));
		customGame_Science  = (Configuracion.getConfig("customGame_Science"));
		customGame_Tech  = (Configuracion.getConfig("customGame_Tech"));
		customGame_History   = (Configuracion.getConfig("customGame_History"));
		customGame_Art   = (Configuracion.getConfig("customGame_Art"));
		customGame_Paleon   = (Configuracion.getConfig("customGame_Paleon"));
		customGame_Mythology   = (Configuracion.getConfig("customGame_Mythology"));
		customGame_Animation   = (Configuracion.getConfig("customGame_Animation"));
		customGame_Music   = (Configuracion.getConfig("customGame_Music"));
		customGame_Sports   = (Configuracion.getConfig("customGame_Sports"));
		
		
		/// Campaign Game
		
		campaign_easy_4   = (Configuracion.getConfig("campaign_easy_4"));
		// Each campaign key is copied as it is. Whatever getConfig gives for a key is saved, then
		// later restored unchanged.
		campaign_easy_5   = (Configuracion.getConfig("campaign_easy_5"));
		campaign_easy_6   = (Configuracion.getConfig("campaign_easy_6"));
		campaign_easy_7   = (Configuracion.getConfig("campaign_easy_7"));
		campaign_easy_8   = (Configuracion.getConfig("campaign_easy_8"));
		campaign_easy_9   = (Configuracion.getConfig("campaign_easy_9"));
		campaign_easy_10   = (Configuracion.getConfig("campaign_easy_10"));
		campaign_easy_11   = (Configuracion.getConfig("campaign_easy_11"));
		campaign_easy_12   = (Configuracion.getConfig("campaign_easy_12"));
		campaign_easy_13   = (Configuracion.getConfig("campaign_easy_13"));
		campaign_easy_14   = (Configuracion.getConfig("campaign_easy_14"));
		campaign_easy_15   = (Configuracion.getConfig("campaign_easy_15"));
		campaign_easy_16   = (Configuracion.getConfig("campaign_easy_16"));
		campaign_easy_17   = (Configuracion.getConfig("campaign_easy_17"));
		campaign_easy_18   = (Configuracion.getConfig("campaign_easy_18"));
		campaign_easy_19   = (Configuracion.getConfig("campaign_easy_19"));
		campaign_easy_20   = (Configuracion.getConfig("campaign_easy_20"));
		campaign_easy_21   = (Configuracion.getConfig("campaign_easy_21"));
		campaign_easy_22  = (Configuracion.getConfig("campaign_easy_22"));
		campaign_easy_score_1   = (Configuracion.getConfig("campaign_easy_score_1"));
		campaign_easy_score_2   = (Configuracion.getConfig("campaign_easy_score_2"));
		campaign_easy_score_3   = (Configuracion.getConfig("campaign_easy_score_3"));
		campaign_easy_score_4   = (Configuracion.getConfig("campaign_easy_score_4"));
		campaign_easy_score_5   = (Configuracion.getConfig("campaign_easy_score_5"));
		campaign_easy_score_6   = (Configuracion.getConfig("campaign_easy_score_6"));
		campaign_easy_score_7   = (Configuracion.getConfig("campaign_easy_score_7"));
		campaign_easy_score_8   = (Configuracion.getConfig("campaign_easy_score_8"));
		campaign_easy_score_9   = (Configuracion.getConfig("campaign_easy_score_9"));
		campaign_easy_score_10   = (Configuracion.getConfig("campaign_easy_score_10"));
		campaign_easy_score_11   = (Configuracion.getConfig("campaign_easy_score_11"));
		campaign_easy_score_12   = (Configuracion.getConfig("campaign_easy_score_12"));
		campaign_easy_score_13   = (Configuracion.getConfig("campaign_easy_score_13"));
		campaign_easy_score_14   = (Configuracion.getConfig("campaign_easy_score_14"));
		campaign_easy_score_15   = (Configuracion.getConfig("campaign_easy_score_15"));
		campaign_easy_score_16   = (Configuracion.getConfig("campaign_easy_score_16"));
		campaign_easy_score_17   = (Configuracion.getConfig("campaign_easy_score_17"));
		campaign_easy_score_18   = (Configuracion.getConfig("campaign_easy_score_18"));
		campaign_easy_score_19   = (Configuracion.getConfig("campaign_easy_score_19"));
		campaign_easy_score_20   = (Configuracion.getConfig("campaign_easy_score_20"));
		campaign_easy_score_21   = (Configuracion.getConfig("campaign_easy_score_21"));
		campaign_easy_score_22  = (Configuracion.getConfig("campaign_easy_score_22"));
		// The unsuffixed medium key is read between the easy scores and the numbered medium
		// entries, the same place LoadConfig writes it.
		campaign_medium   = (Configuracion.getConfig("campaign_medium"));
		campaign_medium_4   = (Configuracion.getConfig("campaign_medium_4"));
		campaign_medium_5   = (Configuracion.getConfig("campaign_medium_5"));
		campaign_medium_6   = (Configuracion.getConfig("campaign_medium_6"));
		campaign_medium_7   = (Configuracion.getConfig("campaign_medium_7"));
		campaign_medium_8   = (Configuracion.getConfig("campaign_medium_8"));
		campaign_medium_9   = (Configuracion.getConfig("campaign_medium_9"));
		campaign_medium_10   = (Configuracion.getConfig("campaign_medium_10"));
		campaign_medium_11   = (Configuracion.getConfig("campaign_medium_11"));
		campaign_medium_12   = (Configuracion.getConfig("campaign_medium_12"));
		campaign_medium_13   = (Configuracion.getConfig("campaign_medium_13"));
		campaign_medium_14   = (Configuracion.getConfig("campaign_medium_14"));
		campaign_medium_15   = (Configuracion.getConfig("campaign_medium_15"));
		campaign_medium_16   = (Configuracion.getConfig("campaign_medium_16"));
		campaign_medium_17   = (Configuracion.getConfig("campaign_medium_17"));
		campaign_medium_18   = (Configuracion.getConfig("campaign_medium_18"));
		campaign_medium_19   = (Configuracion.getConfig("campaign_medium_19"));
		campaign_medium_20   = (Configuracion.getConfig("campaign_medium_20"));
		campaign_medium_21   = (Configuracion.getConfig("campaign_medium_21"));
		campaign_medium_22  = (Configuracion.getConfig("campaign_medium_22"));
		campaign_medium_score_1   = (Configuracion.getConfig("campaign_medium_score_1"));
		campaign_medium_score_2   = (Configuracion.getConfig("campaign_medium_score_2"));
		campaign_medium_score_3   = (Configuracion.getConfig("campaign_medium_score_3"));
		campaign_medium_score_4   = (Configuracion.getConfig("campaign_medium_score_4"));
		campaign_medium_score_5   = (Configuracion.getConfig("campaign_medium_score_5"));
		campaign_medium_score_6   = (Configuracion.getConfig("campaign_medium_score_6"));
		campaign_medium_score_7   = (Configuracion.getConfig("campaign_medium_score_7"));
		campaign_medium_score_8   = (Configuracion.getConfig("campaign_medium_score_8"));
		campaign_medium_score_9   = (Configuracion.getConfig("campaign_medium_score_9"));
		campaign_medium_score_10   = (Configuracion.getConfig("campaign_medium_score_10"));
		campaign_medium_score_11   = (Configuracion.getConfig("campaign_medium_score_11"));
		campaign_medium_score_12   = (Configuracion.getConfig("campaign_medium_score_12"));
		campaign_medium_score_13   = (Configuracion.getConfig("campaign_medium_score_13"));
		campaign_medium_score_14   = (Configuracion.getConfig("campaign_medium_score_14"));
		campaign_medium_score_15   = (Configuracion.getConfig("campaign_medium_score_15"));
		campaign_medium_score_16   = (Configuracion.getConfig("campaign_medium_score_16"));
		campaign_medium_score_17   = (Configuracion.getConfig("campaign_medium_score_17"));
		campaign_medium_score_18   = (Configuracion.getConfig("campaign_medium_score_18"));
		campaign_medium_score_19   = (Configuracion.getConfig("campaign_medium_score_19"));
		campaign_medium_score_20   = (Configuracion.getConfig("campaign_medium_score_20"));
		campaign_medium_score_21   = (Configuracion.getConfig("campaign_medium_score_21"));
		campaign_medium_score_22  = (Configuracion.getConfig("campaign_medium_score_22"));
		campaign_difficult   = (Configuracion.getConfig("campaign_difficult"));
		campaign_difficult_4   = (Configuracion.getConfig("campaign_difficult_4"));
		campaign_difficult_5   = (Configuracion.getConfig("campaign_difficult_5"));
		campaign_difficult_6   = (Configuracion.getConfig("campaign_difficult_6"));
		campaign_difficult_7   = (Configuracion.getConfig("campaign_difficult_7"));
		campaign_difficult_8   = (Configuracion.getConfig("campaign_difficult_8"));
		campaign_difficult_9   = (Configuracion.getConfig("campaign_difficult_9"));
		campaign_difficult_10   = (Configuracion.getConfig("campaign_difficult_10"));
		campaign_difficult_11   = (Configuracion.getConfig("campaign_difficult_11"));
		campaign_difficult_12   = (Configuracion.getConfig("campaign_difficult_12"));
		campaign_difficult_13   = (Configuracion.getConfig("campaign_difficult_13"));
		campaign_difficult_14   = (Configuracion.getConfig("campaign_difficult_14"));
		campaign_difficult_15   = (Configuracion.getConfig("campaign_difficult_15"));
		campaign_difficult_16   = (Configuracion.getConfig("campaign_difficult_16"));
		campaign_difficult_17   = (Configuracion.getConfig("campaign_difficult_17"));
		campaign_difficult_18   = (Configuracion.getConfig("campaign_difficult_18"));
		campaign_difficult_19   = (Configuracion.getConfig("campaign_difficult_19"));
		campaign_difficult_20   = (Configuracion.getConfig("campaign_difficult_20"));
		campaign_difficult_21   = (Configuracion.getConfig("campaign_difficult_21"));
		campaign_difficult_22  = (Configuracion.getConfig("campaign_difficult_22"));
		campaign_difficult_score_1   = (Configuracion.getConfig("campaign_difficult_score_1"));
		campaign_difficult_score_2   = (Configuracion.getConfig("campaign_difficult_score_2"));
		campaign_difficult_score_3   = (Configuracion.getConfig("campaign_difficult_score_3"));
		campaign_difficult_score_4   = (Configuracion.getConfig("campaign_difficult_score_4"));
		campaign_difficult_score_5   = (Configuracion.getConfig("campaign_difficult_score_5"));
		campaign_difficult_score_6   = (Configuracion.getConfig("campaign_difficult_score_6"));
		campaign_difficult_score_7   = (Configuracion.getConfig("campaign_difficult_score_7"));
		campaign_difficult_score_8   = (Configuracion.getConfig("campaign_difficult_score_8"));
		campaign_difficult_score_9   = (Configuracion.getConfig("campaign_difficult_score_9"));
		campaign_difficult_score_10   = (Configuracion.getConfig("campaign_difficult_score_10"));
		campaign_difficult_score_11   = (Configuracion.getConfig("campaign_difficult_score_11"));
		campaign_difficult_score_12   = (Configuracion.getConfig("campaign_difficult_score_12"));
		campaign_difficult_score_13   = (Configuracion.getConfig("campaign_difficult_score_13"));
		campaign_difficult_score_14   = (Configuracion.getConfig("campaign_difficult_score_14"));
		campaign_difficult_score_15   = (Configuracion.getConfig("campaign_difficult_score_15"));
		campaign_difficult_score_16   = (Configuracion.getConfig("campaign_difficult_score_16"));
		campaign_difficult_score_17   = (Configuracion.getConfig("campaign_difficult_score_17"));
		campaign_difficult_score_18   = (Configuracion.getConfig("campaign_difficult_score_18"));
		campaign_difficult_score_19   = (Configuracion.getConfig("campaign_difficult_score_19"));
		campaign_difficult_score_20   = (Configuracion.getConfig("campaign_difficult_score_20"));
		campaign_difficult_score_21   = (Configuracion.getConfig("campaign_difficult_score_21"));
		campaign_difficult_score_22  = (Configuracion.getConfig("campaign_difficult_score_22"));
		
		
		/// Curr Values Game
		
		lastPersonalAdvice   = (Configuracion.getConfig("lastPersonalAdvice"));
		// The counters are copied without parsing, so the bundle holds the totals as they stood at
		// construction. Later play is not reflected until a new bundle is built, and building one
		// raises the version again.
		numberOfWrongAnswers   = (Configuracion.getConfig("numberOfWrongAnswers"));
		numberOfRightAnswers   = (Configuracion.getConfig("numberOfRightAnswers"));
		numberOfTimeOuts   = (Configuracion.getConfig("numberOfTimeOuts"));
		cloudAutosave   = (Configuracion.getConfig("cloudAutosave"));
		
		// cog and the entries after it follow the same copy pattern, and nothing in this class
		// depends on their content.
		cog   = (Configuracion.getConfig("cog"));
		extraQ   = (Configuracion.getConfig("extraQ"));
		extraQTotal   = (Configuracion.getConfig("extraQTotal"));
		extraW1   = (Configuracion.getConfig("extraW1"));
		extraW2   = (Configuracion.getConfig("extraW2"));
		extraW3   = (Configuracion.getConfig("extraW3"));
		extraW4   = (Configuracion.getConfig("extraW4"));
		showExtraW   = (Configuracion.getConfig("showExtraW"));
		firstEntry   = (Configuracion.getConfig("firstEntry"));
		
		// The pack-specific keys carry the locale and product id in their names, and each is
		// copied under that full key.
		questionsFileVersion   = (Configuracion.getConfig("questionsFileVersion"));
		questionsFileVersion_es_SP_com_unity3d_questionspack_packagesimpsons   = (Configuracion.getConfig("questionsFileVersion_es_SP_com_unity3d_questionspack_packagesimpsons"));
		questionsFileVersion_en_UK_com_unity3d_questionspack_packagesimpsons   = (Configuracion.getConfig("questionsFileVersion_en_UK_com_unity3d_questionspack_packagesimpsons"));
		
		
		/// HighScores
		
		bestScore_1   = (Configuracion.getScore("bestScore_1"));
		// Each rank adds two getScore reads, one for the score and one for the name, so the 20
		// ranks make 40 reads in all.
		bestScore_1_name   = (Configuracion.getScore("bestScore_1_name"));
		bestScore_2   = (Configuracion.getScore("bestScore_2"));
		bestScore_2_name   = (Configuracion.getScore("bestScore_2_name"));
		bestScore_3   = (Configuracion.getScore("bestScore_3"));
		bestScore_3_name   = (Configuracion.getScore("bestScore_3_name"));
		bestScore_4   = (Configuracion.getScore("bestScore_4"));
		bestScore_4_name   = (Configuracion.getScore("bestScore_4_name"));
		bestScore_5   = (Configuracion.getScore("bestScore_5"));
		bestScore_5_name   = (Configuracion.getScore("bestScore_5_name"));
		bestScore_6   = (Configuracion.getScore("bestScore_6"));
		bestScore_6_name   = (Configuracion.getScore("bestScore_6_name"));
		bestScore_7   = (Configuracion.getScore("bestScore_7"));
		bestScore_7_name   = (Configuracion.getScore("bestScore_7_name"));
		bestScore_8   = (Configuracion.getScore("bestScore_8"));
		bestScore_8_name   = (Configuracion.getScore("bestScore_8_name"));
		bestScore_9   = (Configuracion.getScore("bestScore_9"));
		bestScore_9_name   = (Configuracion.getScore("bestScore_9_name"));
		bestScore_10   = (Configuracion.getScore("bestScore_10"));
		bestScore_10_name   = (Configuracion.getScore("bestScore_10_name"));
		bestScore_11   = (Configuracion.getScore("bestScore_11"));
		bestScore_11_name   = (Configuracion.getScore("bestScore_11_name"));
		bestScore_12   = (Configuracion.getScore("bestScore_12"));
		bestScore_12_name   = (Configuracion.getScore("bestScore_12_name"));
		bestScore_13   = (Configuracion.getScore("bestScore_13"));
		bestScore_13_name   = (Configuracion.getScore("bestScore_13_name"));
		bestScore_14   = (Configuracion.getScore("bestScore_14"));
		bestScore_14_name   = (Configuracion.getScore("bestScore_14_name"));
		bestScore_15   = (Configuracion.getScore("bestScore_15"));
		bestScore_15_name   = (Configuracion.getScore("bestScore_15_name"));
		bestScore_16   = (Configuracion.getScore("bestScore_16"));
		bestScore_16_name   = (Configuracion.getScore("bestScore_16_name"));
		bestScore_17   = (Configuracion.getScore("bestScore_17"));
		bestScore_17_name   = (Configuracion.getScore("bestScore_17_name"));
		bestScore_18   = (Configuracion.getScore("bestScore_18"));
		bestScore_18_name   = (Configuracion.getScore("bestScore_18_name"));
		bestScore_19   = (Configuracion.getScore("bestScore_19"));
		bestScore_19_name   = (Configuracion.getScore("bestScore_19_name"));
		bestScore_20   = (Configuracion.getScore("bestScore_20"));
		bestScore_20_name   = (Configuracion.getScore("bestScore_20_name"));
		
		/// Purchases
		com_unity3d_questionspack_packagesimpsons   = (Configuracion.getPurchase(PurchaserController.GetProductIDWithValidConfigCharacters("com.unity3d.questionspack.packagesimpsons")));

		// Same conversion as the flag before it. getPurchase receives the converted id, not the
		// field name, so this key has to stay in step with the changePurchase call in LoadConfig.
		com_unity3d_questionspack_packagemarvel = (Configuracion.getPurchase (PurchaserController.GetProductIDWithValidConfigCharacters ("com.unity3d.questionspack.packagemarvel")));
	}
	
	/// <summary>
	/// Only "1" is recognised. Any other input, including null, returns an empty string.
	/// </summary>
	public string GetParameter(string parameter)
	{
		// Only this exact string matches. String equality here is ordinal and case-sensitive, so "
		// 1" or "01" fall through. On a match the method returns the name stored for the twentieth
		// high-score rank.
		if (parameter == "1")
			return bestScore_20_name;
		
		// The result is never null, so callers can concatenate it or check its Length without a
		// null test.
		return String.Empty;
	}
	
	///////////////////////////////////////
	/// BINARY SERIALIZE / DESERIALIZE
	///////////////////////////////////////
	/// 
	public static SaveDataBundle FromByteArray(byte[] array)
	{
		// This guard runs before any stream is created. Null and a zero-length array both log a
		// warning and return null, which is also what a failed read below returns, so a null
		// result does not tell the caller which case happened.
		if (array == null || array.Length == 0)
		{		
			Debug.LogWarning("Serialization of zero sized array!");
			return null;
		}
		
		// The stream wraps the caller's array and is disposed on every path out of this block.
		using (MemoryStream memStream = new MemoryStream(array))
		{
			// Everything that can throw while reading is inside this try: a type rejected by the
			// binder, truncated or corrupted bytes, and the cast to the bundle type. Each of these
			// reaches the catch.
			try
			{
				// A new formatter is created for each call, with default settings apart from the
				// binder assigned next, so no state is shared between reads.
				BinaryFormatter binForm = new BinaryFormatter();
				// The binder limits the types the formatter will create while reading.
				binForm.Binder = new SaveDataBundleBinder();
				// If the bytes hold a different root type, the binder throws. The exception is
				// caught below, like any other read error.
				SaveDataBundle loadedData = (SaveDataBundle)binForm.Deserialize(memStream);
				// The bundle returned here has not been applied yet. The caller must call
				// LoadConfig on it to write its values into local storage, and that only happens
				// when its version is higher than the stored one.
				return loadedData;
			}
			
			catch (Exception e)
			{
				// On failure this switches the menu to index 0 and shows the exception text. Both
				// lookups need objects named "_Manager" and "ErrorText" in the scene, or they
				// throw from inside this catch.
				GameObject.Find("_Manager").GetComponent<MenuWindowManager>().ChangeMenu(0);
				// This message includes the whole exception text (type, message and stack trace),
				// while the log call below uses only e.Message. If either Find returns null, a
				// NullReferenceException leaves the catch. The using block still disposes the
				// stream, but the caller then gets that exception instead of null.
				GameObject.Find("ErrorText").GetComponent<Text>().text = "Error when reading stream: (" + e + ")";

				// This log call comes after the UI updates, so if those lookups throw, the error
				// is never logged.
				Debug.LogError("Error when reading stream: " + e.Message );
			}
		}
		
		// Reached only after the catch, so any failed read gives null.
		return null;
	}
	
	/// <summary>
	/// Writes every field of the bundle with BinaryFormatter. FromByteArray expects exactly this
	/// format.
	/// </summary>
	public static byte[] ToByteArray(SaveDataBundle bundle)
	{
		// No binder is set when writing, since a binder here only affects reading. A null bundle
		// makes Serialize throw, and nothing in this method catches it.
		BinaryFormatter binForm = new BinaryFormatter();
		using (MemoryStream memStream = new MemoryStream())
		{	
			binForm.Serialize(memStream, bundle);
			// ToArray copies out only the bytes that were written, not the stream's whole internal
			// buffer, so the array length is the exact serialized size. It is read before the
			// using block disposes the stream.
			return memStream.ToArray();
		}
	}

	///////////////////////////////////////
	/// CARGAR
	/// //////////////////////////////////
	public void LoadConfig()
	{
		// Both versions are parsed on every call. An empty or non-numeric version in the bundle,
		// or in storage, throws FormatException before anything is written. The comparison is
		// strict: a bundle at 8 against a stored 7 is applied, while 7 against 7 or 8 against 9 is
		// skipped and nothing changes. Building a new bundle on this device raises the stored
		// value, which can make a bundle received earlier count as older.
		if (int.Parse(configVersion) > int.Parse(Configuracion.getConfig("configVersion")))
		{

			// The version is stored first, so after a full apply the local counter equals the
			// bundle's. Loading the same bundle again is then skipped.
			Configuracion.changeConfig("configVersion",configVersion);
			// From here each value is written in turn, with no rollback. If a write throws partway
			// through, configVersion has already been raised to the bundle's value, so a later
			// call with the same bundle is skipped and the remaining keys keep their local values.
			Configuracion.changeConfig("language",language);
			
			// Custom-game settings are overwritten outright with the bundle's strings, empty ones
			// included. Any local change made after the bundle was built is replaced.
			Configuracion.changeConfig("customGame_numberOfTeams",customGame_numberOfTeams);
			Configuracion.changeConfig("customGame_numberOfQuestions",customGame_numberOfQuestions);
			Configuracion.changeConfig("customGame_timePerQuestion",customGame_timePerQuestion);
			Configuracion.changeConfig("customGame_numberOfAnswers",customGame_numberOfAnswers);
			Configuracion.changeConfig("customGame_questionsDifficulty",customGame_questionsDifficulty);
			Configuracion.changeConfig("customGame_yearFrom",customGame_yearFrom);
			Configuracion.changeConfig("customGame_yearTo",customGame_yearTo);
			// Lowercase key. Its capitalised namesake is written further down, and the two remain
			// separate entries.
			Configuracion.changeConfig("customGame_history",customGame_history);
			Configuracion.changeConfig("customGame_mythology",customGame_mythology);
			Configuracion.changeConfig("customGame_nameTeam1",customGame_nameTeam1);
			Configuracion.changeConfig("customGame_nameTeam2",customGame_nameTeam2);
			Configuracion.changeConfig("customGame_nameTeam3",customGame_nameTeam3);
			Configuracion.changeConfig("customGame_nameTeam4",customGame_nameTeam4);
			Configuracion.changeConfig("customGame_wildcard1",customGame_wildcard1);
			Configuracion.changeConfig("customGame_wildcard2",customGame_wildcard2);
			Configuracion.changeConfig("customGame_wildcard3",customGame_wildcard3);
			Configuracion.changeConfig("customGame_wildcard4",customGame_wildcard4);
			Configuracion.changeConfig("customGame_Videogames",customGame_Videogames);
			Configuracion.changeConfig("customGame_Films",customGame_Films);
			Configuracion.changeConfig("customGame_TV",customGame_TV);
			Configuracion.changeConfig("customGame_Literature",customGame_Literature);
			Configuracion.changeConfig("customGame_Manga",customGame_Manga);
			Configuracion.changeConfig("customGame_Anime",customGame_Anime);
			Configuracion.changeConfig("customGame_Comic",customGame_Comic);
			Configuracion.changeConfig("customGame_Boardgames",customGame_Boardgames);
			Configuracion.changeConfig("customGame_Rol",customGame_Rol);
			Configuracion.changeConfig("customGame_GeneralKnowledge",customGame_GeneralKnowledge);
			Configuracion.changeConfig("customGame_Fantasy",customGame_Fantasy);
			Configuracion.changeConfig("customGame_SciFi",customGame_SciFi);
			Configuracion.changeConfig("customGame_Terror",customGame_Terror);
			Configuracion.changeConfig("customGame_Fiction",customGame_Fiction);
			Configuracion.changeConfig("customGame_Dystopia",customGame_Dystopia);
			Configuracion.changeConfig("customGame_Computers",customGame_Computers);
			Configuracion.changeConfig("customGame_Science",customGame_Science);
			Configuracion.changeConfig("customGame_Tech",customGame_Tech);
			Configuracion.changeConfig("customGame_History",customGame_History);
			Configuracion.changeConfig("customGame_Art",customGame_Art);
			Configuracion.changeConfig("customGame_Paleon",customGame_Paleon);
			Configuracion.changeConfig("customGame_Mythology",customGame_Mythology);
			Configuracion.changeConfig("customGame_Animation",customGame_Animation);
			Configuracion.changeConfig("customGame_Music",customGame_Music);
			Configuracion.changeConfig("customGame_Sports",customGame_Sports);
			// Campaign entries are restored in the same groups the constructor read them in: easy
			// 4 to 22, then easy scores 1 to 22, then medium and difficult, each starting with its
			// unsuffixed key.
			Configuracion.changeConfig("campaign_easy_4",campaign_easy_4);
			Configuracion.changeConfig("campaign_easy_5",campaign_easy_5);
			Configuracion.changeConfig("campaign_easy_6",campaign_easy_6);
			Configuracion.changeConfig("campaign_easy_7",campaign_easy_7);
			Configuracion.changeConfig("campaign_easy_8",campaign_easy_8);
			Configuracion.changeConfig("campaign_easy_9",campaign_easy_9);
			Configuracion.changeConfig("campaign_easy_10",campaign_easy_10);
			Configuracion.changeConfig("campaign_easy_11",campaign_easy_11);
			Configuracion.changeConfig("campaign_easy_12",campaign_easy_12);
			Configuracion.changeConfig("campaign_easy_13",campaign_easy_13);
			Configuracion.changeConfig("campaign_easy_14",campaign_easy_14);
			Configuracion.changeConfig("campaign_easy_15",campaign_easy_15);
			Configuracion.changeConfig("campaign_easy_16",campaign_easy_16);
			Configuracion.changeConfig("campaign_easy_17",campaign_easy_17);
			Configuracion.changeConfig("campaign_easy_18",campaign_easy_18);
			Configuracion.changeConfig("campaign_easy_19",campaign_easy_19);
			Configuracion.changeConfig("campaign_easy_20",campaign_easy_20);
			Configuracion.changeConfig("campaign_easy_21",campaign_easy_21);
			Configuracion.changeConfig("campaign_easy_22",campaign_easy_22);
			Configuracion.changeConfig("campaign_easy_score_1",campaign_easy_score_1);
			Configuracion.changeConfig("campaign_easy_score_2",campaign_easy_score_2);
			Configuracion.changeConfig("campaign_easy_score_3",campaign_easy_score_3);
			Configuracion.changeConfig("campaign_easy_score_4",campaign_easy_score_4);
			Configuracion.changeConfig("campaign_easy_score_5",campaign_easy_score_5);
			Configuracion.changeConfig("campaign_easy_score_6",campaign_easy_score_6);
			Configuracion.changeConfig("campaign_easy_score_7",campaign_easy_score_7);
			Configuracion.changeConfig("campaign_easy_score_8",campaign_easy_score_8);
			Configuracion.changeConfig("campaign_easy_score_9",campaign_easy_score_9);
			Configuracion.changeConfig("campaign_easy_score_10",campaign_easy_score_10);
			Configuracion.changeConfig("campaign_easy_score_11",campaign_easy_score_11);
			Configuracion.changeConfig("campaign_easy_score_12",campaign_easy_score_12);
			Configuracion.changeConfig("campaign_easy_score_13",campaign_easy_score_13);
			Configuracion.changeConfig("campaign_easy_score_14",campaign_easy_score_14);
			Configuracion.changeConfig("campaign_easy_score_15",campaign_easy_score_15);
			Configuracion.changeConfig("campaign_easy_score_16",campaign_easy_score_16);
			Configuracion.changeConfig("campaign_easy_score_17",campaign_easy_score_17);
			Configuracion.changeConfig("campaign_easy_score_18",campaign_easy_score_18);
			Configuracion.changeConfig("campaign_easy_score_19",campaign_easy_score_19);
			Configuracion.changeConfig("campaign_easy_score_20",campaign_easy_score_20);
			Configuracion.changeConfig("campaign_easy_score_21",campaign_easy_score_21);
			Configuracion.changeConfig("campaign_easy_score_22",campaign_easy_score_22);
			// Each write targets a separate key, so the order of these writes does not change the
			// final stored values.
			Configuracion.changeConfig("campaign_medium",campaign_medium);
			Configuracion.changeConfig("campaign_medium_4",campaign_medium_4);
			Configuracion.changeConfig("campaign_medium_5",campaign_medium_5);
			Configuracion.changeConfig("campaign_medium_6",campaign_medium_6);
			Configuracion.changeConfig("campaign_medium_7",campaign_medium_7);
			Configuracion.changeConfig("campaign_medium_8",campaign_medium_8);
			Configuracion.changeConfig("campaign_medium_9",campaign_medium_9);
			Configuracion.changeConfig("campaign_medium_10",campaign_medium_10);
			Configuracion.changeConfig("campaign_medium_11",campaign_medium_11);
			Configuracion.changeConfig("campaign_medium_12",campaign_medium_12);
			Configuracion.changeConfig("campaign_medium_13",campaign_medium_13);
			Configuracion.changeConfig("campaign_medium_14",campaign_medium_14);
			Configuracion.changeConfig("campaign_medium_15",campaign_medium_15);
			Configuracion.changeConfig("campaign_medium_16",campaign_medium_16);
			Configuracion.changeConfig("campaign_medium_17",campaign_medium_17);
			Configuracion.changeConfig("campaign_medium_18",campaign_medium_18);
			Configuracion.changeConfig("campaign_medium_19",campaign_medium_19);
			Configuracion.changeConfig("campaign_medium_20",campaign_medium_20);
			Configuracion.changeConfig("campaign_medium_21",campaign_medium_21);
			Configuracion.changeConfig("campaign_medium_22",campaign_medium_22);
			Configuracion.changeConfig("campaign_medium_score_1",campaign_medium_score_1);
			Configuracion.changeConfig("campaign_medium_score_2",campaign_medium_score_2);
			Configuracion.changeConfig("campaign_medium_score_3",campaign_medium_score_3);
			Configuracion.changeConfig("campaign_medium_score_4",campaign_medium_score_4);
			Configuracion.changeConfig("campaign_medium_score_5",campaign_medium_score_5);
			Configuracion.changeConfig("campaign_medium_score_6",campaign_medium_score_6);
			Configuracion.changeConfig("campaign_medium_score_7",campaign_medium_score_7);
			Configuracion.changeConfig("campaign_medium_score_8",campaign_medium_score_8);
			Configuracion.changeConfig("campaign_medium_score_9",campaign_medium_score_9);
			Configuracion.changeConfig("campaign_medium_score_10",campaign_medium_score_10);
			Configuracion.changeConfig("campaign_medium_score_11",campaign_medium_score_11);
			Configuracion.changeConfig("campaign_medium_score_12",campaign_medium_score_12);
			Configuracion.changeConfig("campaign_medium_score_13",campaign_medium_score_13);
			Configuracion.changeConfig("campaign_medium_score_14",campaign_medium_score_14);
			Configuracion.changeConfig("campaign_medium_score_15",campaign_medium_score_15);
			Configuracion.changeConfig("campaign_medium_score_16",campaign_medium_score_16);
			Configuracion.changeConfig("campaign_medium_score_17",campaign_medium_score_17);
			Configuracion.changeConfig("campaign_medium_score_18",campaign_medium_score_18);
			Configuracion.changeConfig("campaign_medium_score_19",campaign_medium_score_19);
			Configuracion.changeConfig("campaign_medium_score_20",campaign_medium_score_20);
			Configuracion.changeConfig("campaign_medium_score_21",campaign_medium_score_21);
			Configuracion.changeConfig("campaign_medium_score_22",campaign_medium_score_22);
			Configuracion.changeConfig("campaign_difficult",campaign_difficult);
			Configuracion.changeConfig("campaign_difficult_4",campaign_difficult_4);
			Configuracion.changeConfig("campaign_difficult_5",campaign_difficult_5);
			Configuracion.changeConfig("campaign_difficult_6",campaign_difficult_6);
			Configuracion.changeConfig("campaign_difficult_7",campaign_difficult_7);
			Configuracion.changeConfig("campaign_difficult_8",campaign_difficult_8);
			Configuracion.changeConfig("campaign_difficult_9",campaign_difficult_9);
			Configuracion.changeConfig("campaign_difficult_10",campaign_difficult_10);
			Configuracion.changeConfig("campaign_difficult_11",campaign_difficult_11);
			Configuracion.changeConfig("campaign_difficult_12",campaign_difficult_12);
			Configuracion.changeConfig("campaign_difficult_13",campaign_difficult_13);
			Configuracion.changeConfig("campaign_difficult_14",campaign_difficult_14);
			Configuracion.changeConfig("campaign_difficult_15",campaign_difficult_15);
			Configuracion.changeConfig("campaign_difficult_16",campaign_difficult_16);
			Configuracion.changeConfig("campaign_difficult_17",campaign_difficult_17);
			Configuracion.changeConfig("campaign_difficult_18",campaign_difficult_18);
			Configuracion.changeConfig("campaign_difficult_19",campaign_difficult_19);
			Configuracion.changeConfig("campaign_difficult_20",campaign_difficult_20);
			Configuracion.changeConfig("campaign_difficult_21",campaign_difficult_21);
			Configuracion.changeConfig("campaign_difficult_22",campaign_difficult_22);
			Configuracion.changeConfig("campaign_difficult_score_1",campaign_difficult_score_1);
			Configuracion.changeConfig("campaign_difficult_score_2",campaign_difficult_score_2);
			Configuracion.changeConfig("campaign_difficult_score_3",campaign_difficult_score_3);
			Configuracion.changeConfig("campaign_difficult_score_4",campaign_difficult_score_4);
			Configuracion.changeConfig("campaign_difficult_score_5",campaign_difficult_score_5);
			Configuracion.changeConfig("campaign_difficult_score_6",campaign_difficult_score_6);
			Configuracion.changeConfig("campaign_difficult_score_7",campaign_difficult_score_7);
			Configuracion.changeConfig("campaign_difficult_score_8",campaign_difficult_score_8);
			Configuracion.changeConfig("campaign_difficult_score_9",campaign_difficult_score_9);
			Configuracion.changeConfig("campaign_difficult_score_10",campaign_difficult_score_10);
			Configuracion.changeConfig("campaign_difficult_score_11",campaign_difficult_score_11);
			Configuracion.changeConfig("campaign_difficult_score_12",campaign_difficult_score_12);
			Configuracion.changeConfig("campaign_difficult_score_13",campaign_difficult_score_13);
			Configuracion.changeConfig("campaign_difficult_score_14",campaign_difficult_score_14);
			Configuracion.changeConfig("campaign_difficult_score_15",campaign_difficult_score_15);
			Configuracion.changeConfig("campaign_difficult_score_16",campaign_difficult_score_16);
			Configuracion.changeConfig("campaign_difficult_score_17",campaign_difficult_score_17);
			Configuracion.changeConfig("campaign_difficult_score_18",campaign_difficult_score_18);
			Configuracion.changeConfig("campaign_difficult_score_19",campaign_difficult_score_19);
			Configuracion.changeConfig("campaign_difficult_score_20",campaign_difficult_score_20);
			Configuracion.changeConfig("campaign_difficult_score_21",campaign_difficult_score_21);
			Configuracion.changeConfig("campaign_difficult_score_22",campaign_difficult_score_22);
			// Counters are replaced, not added to, so after applying a bundle the totals equal the
			// bundle's values and are not combined with the local ones.
			Configuracion.changeConfig("lastPersonalAdvice",lastPersonalAdvice);
			Configuracion.changeConfig("numberOfWrongAnswers",numberOfWrongAnswers);
			Configuracion.changeConfig("numberOfRightAnswers",numberOfRightAnswers);
			Configuracion.changeConfig("numberOfTimeOuts",numberOfTimeOuts);
			// The receiving device takes the bundle's cloudAutosave value and loses its own
			// setting for it.
			Configuracion.changeConfig("cloudAutosave",cloudAutosave);
			
			// These are written back under their own names, with no interpretation.
			Configuracion.changeConfig("cog",cog);
			Configuracion.changeConfig("extraQ",extraQ);
			Configuracion.changeConfig("extraQTotal",extraQTotal);
			Configuracion.changeConfig("extraW1",extraW1);
			Configuracion.changeConfig("extraW2",extraW2);
			Configuracion.changeConfig("extraW3",extraW3);
			Configuracion.changeConfig("extraW4",extraW4);
			Configuracion.changeConfig("showExtraW",showExtraW);
			Configuracion.changeConfig("firstEntry",firstEntry);
			
			// Question file version keys are restored exactly as the bundle recorded them,
			// including the per-locale pack entries.
			Configuracion.changeConfig("questionsFileVersion",questionsFileVersion);
			Configuracion.changeConfig("questionsFileVersion_es_SP_com_unity3d_questionspack_packagesimpsons",
			                           questionsFileVersion_es_SP_com_unity3d_questionspack_packagesimpsons);
			Configuracion.changeConfig("questionsFileVersion_en_UK_com_unity3d_questionspack_packagesimpsons",
			                           questionsFileVersion_en_UK_com_unity3d_questionspack_packagesimpsons);
			
			// Scores go back through changeScore, matching the getScore reads in the constructor.
			Configuracion.changeScore("bestScore_1",bestScore_1);
			// Each rank restores its score and name together, so ranks 1 to 20 come back exactly
			// as captured. No merge with the local high scores takes place.
			Configuracion.changeScore("bestScore_1_name",bestScore_1_name);
			Configuracion.changeScore("bestScore_2",bestScore_2);
			Configuracion.changeScore("bestScore_2_name",bestScore_2_name);
			Configuracion.changeScore("bestScore_3",bestScore_3);
			Configuracion.changeScore("bestScore_3_name",bestScore_3_name);
			Configuracion.changeScore("bestScore_4",bestScore_4);
			Configuracion.changeScore("bestScore_4_name",bestScore_4_name);
			Configuracion.changeScore("bestScore_5",bestScore_5);
			Configuracion.changeScore("bestScore_5_name",bestScore_5_name);
			Configuracion.changeScore("bestScore_6",bestScore_6);
			Configuracion.changeScore("bestScore_6_name",bestScore_6_name);
			Configuracion.changeScore("bestScore_7",bestScore_7);
			Configuracion.changeScore("bestScore_7_name",bestScore_7_name);
			Configuracion.changeScore("bestScore_8",bestScore_8);
			Configuracion.changeScore("bestScore_8_name",bestScore_8_name);
			Configuracion.changeScore("bestScore_9",bestScore_9);
			Configuracion.changeScore("bestScore_9_name",bestScore_9_name);
			Configuracion.changeScore("bestScore_10",bestScore_10);
			Configuracion.changeScore("bestScore_10_name",bestScore_10_name);
			Configuracion.changeScore("bestScore_11",bestScore_11);
			Configuracion.changeScore("bestScore_11_name",bestScore_11_name);
			Configuracion.changeScore("bestScore_12",bestScore_12);
			Configuracion.changeScore("bestScore_12_name",bestScore_12_name);
			Configuracion.changeScore("bestScore_13",bestScore_13);
			Configuracion.changeScore("bestScore_13_name",bestScore_13_name);
			Configuracion.changeScore("bestScore_14",bestScore_14);
			Configuracion.changeScore("bestScore_14_name",bestScore_14_name);
			Configuracion.changeScore("bestScore_15",bestScore_15);
			Configuracion.changeScore("bestScore_15_name",bestScore_15_name);
			Configuracion.changeScore("bestScore_16",bestScore_16);
			Configuracion.changeScore("bestScore_16_name",bestScore_16_name);
			Configuracion.changeScore("bestScore_17",bestScore_17);
			Configuracion.changeScore("bestScore_17_name",bestScore_17_name);
			Configuracion.changeScore("bestScore_18",bestScore_18);
			Configuracion.changeScore("bestScore_18_name",bestScore_18_name);
			Configuracion.changeScore("bestScore_19",bestScore_19);
			Configuracion.changeScore("bestScore_19_name",bestScore_19_name);
			Configuracion.changeScore("bestScore_20",bestScore_20);
			Configuracion.changeScore("bestScore_20_name",bestScore_20_name);
			
			// Purchase flags are restored under the same converted product ids that the
			// constructor read them from.
			Configuracion.changePurchase(PurchaserController.GetProductIDWithValidConfigCharacters("com.unity3d.questionspack.packagesimpsons"),com_unity3d_questionspack_packagesimpsons);
			// Restored like the first flag. The purchase flags are written last, so if any earlier
			// write throws, both flags keep their local values.
			Configuracion.changePurchase(PurchaserController.GetProductIDWithValidConfigCharacters("com.unity3d.questionspack.packagemarvel"),com_unity3d_questionspack_packagemarvel);
			
		}
		
	}

	// Only lets the bundle type itself be created when reading a save stream.
	private sealed class SaveDataBundleBinder : SerializationBinder
	{
		/// <summary>
		/// The formatter calls this for type names it finds in the stream, before it creates an
		/// object of that type. The full name of SaveDataBundle maps to that type. Any other name
		/// throws SerializationException, which the catch in FromByteArray handles.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			// Only typeName is compared and assemblyName is ignored, so a bundle written from
			// another assembly still binds when the type name matches.
			if (typeName == typeof(SaveDataBundle).FullName)
				return typeof(SaveDataBundle);

			// Throwing stops the read at once. If this method returned null instead, the formatter
			// would go back to resolving the type name by its own default rules.
			throw new SerializationException("Unexpected type in save data: " + typeName);
		}
	}
}
