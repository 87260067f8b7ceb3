/*
 * Scores a finished round and reads a twenty-entry high-score table kept through Configuracion
 * under the keys bestScore_N and bestScore_N_name. ScoreCalculation turns time, difficulty,
 * category count, hit streak and wildcard use into points. It keeps the streak bonus in a field,
 * which IsStreakBonus later returns. IsThisATopScore compares a score with the stored entries to
 * find its rank, and ShowBestScores writes the whole table into a UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestScoresManager : MonoBehaviour 
{
	public Text Text_BestScoresShown;
	/// <summary>
	/// Holds the streak bonus from the most recent ScoreCalculation. It is 0 until that method
	/// first runs.
	/// </summary>
	private int hitStreakBonus;

	/// <summary>
	/// Builds one line per rank 1..20 as "NN - score: name", each ending in a newline, and replaces
	/// the whole text at once. The values are printed as stored, without parsing.
	/// </summary>
	public void ShowBestScores()
	{
		string text = string.Empty;

		text += "01 - " + Configuracion.getScore ("bestScore_1") + ": " + Configuracion.getScore ("bestScore_1_name");
			text += "\n";
		text += "02 - " + Configuracion.getScore ("bestScore_2") + ": " + Configuracion.getScore ("bestScore_2_name");
			text += "\n";
		text += "03 - " + Configuracion.getScore ("bestScore_3") + ": " + Configuracion.getScore ("bestScore_3_name");
			text += "\n";
		text += "04 - " + Configuracion.getScore ("bestScore_4") + ": " + Configuracion.getScore ("bestScore_4_name");
			text += "\n";
		text += "05 - " + Configuracion.getScore ("bestScore_5") + ": " + Configuracion.getScore ("bestScore_5_name");
			text += "\n";
		text += "06 - " + Configuracion.getScore ("bestScore_6") + ": " + Configuracion.getScore ("bestScore_6_name");
			text += "\n";
		text += "07 - " + Configuracion.getScore ("bestScore_7") + ": " + Configuracion.getScore ("bestScore_7_name");
			text += "\n";
		text += "08 - " + Configuracion.getScore ("bestScore_8") + ": " + Configuracion.getScore ("bestScore_8_name");
			text += "\n";
		text += "09 - " + Configuracion.getScore ("bestScore_9") + ": " + Configuracion.getScore ("bestScore_9_name");
			text += "\n";
		text += "10 - " + Configuracion.getScore ("bestScore_10") + ": " + Configuracion.getScore ("bestScore_10_name");
			text += "\n";
		text += "11 - " + Configuracion.getScore ("bestScore_11") + ": " + Configuracion.getScore ("bestScore_11_name");
			text += "\n";
		text += "12 - " + Configuracion.getScore ("bestScore_12") + ": " + Configuracion.getScore ("bestScore_12_name");
			text += "\n";
		text += "13 - " + Configuracion.getScore ("bestScore_13") + ": " + Configuracion.getScore ("bestScore_13_name");
			text += "\n";
		text += "14 - " + Configuracion.getScore ("bestScore_14") + ": " + Configuracion.getScore ("bestScore_14_name");
			text += "\n";
		text += "15 - " + Configuracion.getScore ("bestScore_15") + ": " + Configuracion.getScore ("bestScore_15_name");
			text += "\n";
		text += "16 - " + Configuracion.getScore ("bestScore_16") + ": " + Configuracion.getScore ("bestScore_16_name");
			text += "\n";
		text += "17 - " + Configuracion.getScore ("bestScore_17") + ": " + Configuracion.getScore ("bestScore_17_name");
			text += "\n";
		text += "18 - " + Configuracion.getScore ("bestScore_18") + ": " + Configuracion.getScore ("bestScore_18_name");
			text += "\n";
		text += "19 - " + Configuracion.getScore ("bestScore_19") + ": " + Configuracion.getScore ("bestScore_19_name");
			text += "\n";
		text += "20 - " + Configuracion.getScore ("bestScore_20") + ": " + Configuracion.getScore ("bestScore_20_name");
			text += "\n";

		Text_BestScoresShown.text = text;
	}


	/// <summary>
	/// Adds five parts: the time, multiplied by 1.5 and truncated toward zero when _bonusTime is
	/// set; 10 per difficulty level; 2 per category; a stepped streak bonus; and 5 when no wildcard
	/// was used. Example: 12 s with bonus, difficulty 3, 4 categories, a streak of 25 and no
	/// wildcard give 18 + 30 + 8 + 20 + 5 = 81. With 7 s and bonus, the time part is (int)10.5 =
	/// 10.
	/// </summary>
	public int ScoreCalculation (int _remainingTime, bool _bonusTime, int _questionDifficulty, int _numberOfCategories, int _hitStreak, bool _wildcardUsed)
	{
		// Streaks below 100 earn 10 points per full ten, so 47 gives 40. A streak of 100 to 249
		// gives 100, 250 to 499 gives 200, and 500 or more gives 777.
		if (_hitStreak < 10) {
			hitStreakBonus = 0;
		} else if (_hitStreak < 20) {
			hitStreakBonus = 10;
		} else if (_hitStreak < 30) {
			hitStreakBonus = 20;
		} else if (_hitStreak < 40) {
			hitStreakBonus = 30;
		} else if (_hitStreak < 50) {
			hitStreakBonus = 40;
		} else if (_hitStreak < 60) {
			hitStreakBonus = 50;
		} else if (_hitStreak < 70) {
			hitStreakBonus = 60;
		} else if (_hitStreak < 80) {
			hitStreakBonus = 70;
		} else if (_hitStreak < 90) {
			hitStreakBonus = 80;
		} else if (_hitStreak < 100) {
			hitStreakBonus = 90;
		} else if (_hitStreak < 250) {
			hitStreakBonus = 100;
		} else if (_hitStreak < 500) {
			hitStreakBonus = 200;
		} else {
			hitStreakBonus = 777;
		}


		int wildCardperformanceBonus;
		if (_wildcardUsed) {
			wildCardperformanceBonus = 0;
		} else {
			wildCardperformanceBonus = 5;
		}


		// The log is built after both bonuses are fixed, so it shows the bonus values that go into
		// the sum.
		string message = string.Empty;
		message += "Score calculation:";

			message += "\n";
		message += "Remaning time: " + _remainingTime;
			message += "\n";
		message += "Bonus time: " + _bonusTime;
			message += "\n";
		message += "Question Difficulty: " + _questionDifficulty;
			message += "\n";
		message += "Number of Categories: " + _numberOfCategories;
			message += "\n";
		message += "Hit Streak: " + hitStreakBonus;
			message += "\n";
		message += "Not used wildcard bonus: " + wildCardperformanceBonus;


		Debug.Log (message);


		if (_bonusTime) {
			return (int)(_remainingTime * 1.5) + (10 * _questionDifficulty) + (2 * _numberOfCategories) + hitStreakBonus + wildCardperformanceBonus;
		} else {
			return _remainingTime + (10 * _questionDifficulty) + (2 * _numberOfCategories) + hitStreakBonus + wildCardperformanceBonus;
		}

	}


	/// <summary>
	/// Returns the bonus stored by the last ScoreCalculation rather than computing a new one, so it
	/// is only meaningful after a round has been scored.
	/// </summary>
	public int IsStreakBonus()
	{
		return hitStreakBonus;
	}


	/// <summary>
	/// Returns the first rank, 1 to 20, whose stored score is strictly lower than _score, or 0 when
	/// there is none. A tie with an entry places the score below that entry. Example: with stored
	/// scores 500, 420 and 300, a score of 420 returns 3. The result is the insertion slot only
	/// when stored scores fall from rank 1 down to rank 20. Each comparison reads and parses the
	/// stored text again, and int.Parse throws FormatException if a stored score is not integer
	/// text.
	/// </summary>
	public int IsThisATopScore (int _score)
	{

		if (_score > int.Parse (Configuracion.getScore ("bestScore_1"))) {
			return 1;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_2"))) {
			return 2;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_3"))) {
			return 3;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_4"))) {
			return 4;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_5"))) {
			return 5;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_6"))) {
			return 6;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_7"))) {
			return 7;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_8"))) {
			return 8;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_9"))) {
			return 9;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_10"))) {
			return 10;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_11"))) {
			return 11;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_12"))) {
			return 12;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_13"))) {
			return 13;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_14"))) {
			return 14;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_15"))) {
			return 15;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_16"))) {
			return 16;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_17"))) {
			return 17;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_18"))) {
			return 18;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_19"))) {
			return 19;
		} else if (_score > int.Parse (Configuracion.getScore ("bestScore_20"))) {
			return 20;
		} else {			
			return 0;
		}
	}
}
