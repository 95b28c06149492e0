/*
 * Fills a TextMesh with a score chosen by whichOne: 0 is the live score that changeScore updates
 * and deleteMe removes, 2 and 5 show the stored best, and 3 shows the score as it is at Start.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using System;
using UnityEngine;

[Serializable]
public class Score : MonoBehaviour
{
	public TextMesh tm;

	public int whichOne;

	public virtual void Start()
	{
		tm = gameObject.GetComponent<TextMesh>();
		if (whichOne == 2)
		{
			tm.text = "High Score: " + ObscuredPrefs.GetInt("HighScore");
		}
		if (whichOne == 3)
		{
			tm.text = MainScript.score.ToString();
		}
		if (whichOne == 5)
		{
			tm.text = "High Score: " + ObscuredPrefs.GetInt("HighScore");
		}
	}

	public virtual void changeScore()
	{
		if (whichOne == 0)
		{
			// During a run the number pops from scale 0.06 back to 0.1 over 0.1 s; otherwise it is
			// labelled as the last run's score.
			if (MainScript.movementOn)
			{
				tm.text = MainScript.score.ToString();
				transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);
				transform.DOScale(new Vector3(0.1f, 0.1f, 0.1f), 0.1f).SetEase(Ease.OutQuad);
			}
			else
			{
				tm.text = "Last Score: " + MainScript.score.ToString();
			}
		}
	}

	public virtual void deleteMe()
	{
		// Only the live score object is destroyed, so loser's broadcast leaves the other displays
		// in place.
		if (whichOne == 0)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
