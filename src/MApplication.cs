using UnityEngine;

/// <summary>
/// Game-wide state shared by every scene; made on first use.
/// </summary>
public class MApplication
{
	private static MApplication _instance;

	public static MApplication instance
	{
		get
		{
			if (_instance == null)
				_instance = new MApplication();
			return _instance;
		}
	}

	public BaseProfile profile = new BaseProfile();
	/// <summary>
	/// While true the scenes skip OnUpdate.
	/// </summary>
	public bool pause;
	/// <summary>
	/// Index of the level tile last opened.
	/// </summary>
	public int currentLevel;

	/// <summary>
	/// The world rectangle the main camera shows.
	/// </summary>
	public Rect worldViewArea
	{
		get
		{
			Camera camera = Camera.main;
			float height = camera.orthographicSize * 2;
			float width = height * Screen.width / Screen.height;
			Vector3 center = camera.transform.position;
			return new Rect(center.x - width / 2, center.y - height / 2, width, height);
		}
	}
}
