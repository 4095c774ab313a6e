/*
 * Each property hands its own name to one of the four private helpers through CallerMemberName,
 * and the helper uses that name as the PlayerPrefs key. Nothing is cached, so every get or set
 * goes straight to PlayerPrefs. Star counts use a key built from the level number instead.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// The player's saved state: each property is kept in PlayerPrefs under its own name.
/// </summary>
public class BaseProfile
{
	/// <summary>
	/// Defaults to 1 when nothing is saved. Renaming a property changes its key, so values saved
	/// under the old name are no longer read.
	/// </summary>
	public int head { get { return getInt(1); } set { setInt(value); } }
	public int hands { get { return getInt(1); } set { setInt(value); } }
	public int legs { get { return getInt(1); } set { setInt(value); } }
	public int bodies { get { return getInt(1); } set { setInt(value); } }
	public int tail { get { return getInt(1); } set { setInt(value); } }
	public int dragonLevel { get { return getInt(1); } set { setInt(value); } }
	public int hasDragon { get { return getInt(0); } set { setInt(value); } }
	public int isSleeping { get { return getInt(0); } set { setInt(value); } }
	public int rating { get { return getInt(0); } set { setInt(value); } }
	/// <summary>
	/// Level tiles with an index below this are open.
	/// </summary>
	public int levels { get { return getInt(1); } set { setInt(value); } }
	/// <summary>
	/// Starts at 7200 when nothing is saved.
	/// </summary>
	public float timeToNextLevel { get { return getFloat(7200); } set { setFloat(value); } }
	public float eatTime { get { return getFloat(0); } set { setFloat(value); } }
	public float playTime { get { return getFloat(0); } set { setFloat(value); } }
	public float pillsTime { get { return getFloat(0); } set { setFloat(value); } }
	public float sleepTime { get { return getFloat(0); } set { setFloat(value); } }

	/// <summary>
	/// Level 3 uses the key "stars3", and a level that was never given stars reads 0.
	/// </summary>
	public int getStars(int level)
	{
		return PlayerPrefs.GetInt("stars" + level, 0);
	}

	public void setStars(int level, int stars)
	{
		PlayerPrefs.SetInt("stars" + level, stars);
	}

	/// <summary>
	/// Callers leave key out so that the compiler fills in the calling property's name.
	/// </summary>
	private int getInt(int defaultValue, [CallerMemberName] string key = null)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	private void setInt(int value, [CallerMemberName] string key = null)
	{
		PlayerPrefs.SetInt(key, value);
	}

	private float getFloat(float defaultValue, [CallerMemberName] string key = null)
	{
		return PlayerPrefs.GetFloat(key, defaultValue);
	}

	private void setFloat(float value, [CallerMemberName] string key = null)
	{
		PlayerPrefs.SetFloat(key, value);
	}
}
