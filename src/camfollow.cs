using UnityEngine;

// The race camera: what the race's end reads of it.
public class camfollow : MonoBehaviour
{
	public static camfollow mee;
	public bool stopthiscamera;
	public static int displayMinutes;
	public static int displaySeconds;
	public static bool fromIngame;

	void Awake()
	{
		mee = this;
	}
}
