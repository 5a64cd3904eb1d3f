using UnityEngine;

// The player's car in the race: the results that the race's end reads.
public class carControlls : MonoBehaviour
{
	public static carControlls mee;
	public int levelScore;
	public int LevelDistance;
	public int CloseOverTakes;

	void Awake()
	{
		mee = this;
	}
}
