using UnityEngine;

/// <summary>
/// Background music, kept across scenes so it plays on without restarting.
/// </summary>
public class MMusic : MonoBehaviour
{
	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void play()
	{
		audio.Play();
	}
}
