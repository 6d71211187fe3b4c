using UnityEngine;

/// <summary>
/// Keeps each level's best score. The bare level name already marks a skipped level, so the best
/// score is kept under a key of its own, by the level's build index.
/// </summary>
public class ScoreKeeperScript : MonoBehaviour {

	string bestScoreKey(int level) {
		return "bestScore" + level;
	}

	public void saveScore(int score) {
		if (score > getScore()) {
			PlayerPrefs.SetInt (bestScoreKey(Application.loadedLevel), score);
		}
	}

	public int getScore() {
		return PlayerPrefs.GetInt (bestScoreKey(Application.loadedLevel), 0);
	}

	// Sum of every level's best; scene 0 is the main menu.
	public int getTotalScore() {
		int totalScore = 0;
		for (int level = 1; level < Application.levelCount; level++) {
			totalScore += PlayerPrefs.GetInt (bestScoreKey(level), 0);
		}
		return totalScore;
	}
}
