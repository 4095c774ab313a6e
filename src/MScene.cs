using UnityEngine;

/// <summary>
/// Base of the scene and popup scripts: builds the GUI on Start, then each frame handles Escape,
/// runs OnUpdate unless the game is paused, and OnResize when the screen size changes.
/// </summary>
public class MScene : MonoBehaviour
{
	/// <summary>
	/// The popup backdrop.
	/// </summary>
	public GameObject back;
	private int screenWidth = Screen.width;
	private int screenHeight = Screen.height;

	private void Start()
	{
		InitGui();
		OnStart();
	}

	private void LateUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			OnBackClick();
		if (!MApplication.instance.pause)
			OnUpdate();
		if (screenWidth != Screen.width || screenHeight != Screen.height)
		{
			screenWidth = Screen.width;
			screenHeight = Screen.height;
			OnResize();
		}
	}

	public MButton getButton(string name)
	{
		return GameObject.Find(name).GetComponent(typeof(MButton)) as MButton;
	}

	public MSound getSound(string name)
	{
		return GameObject.Find(name).GetComponent<MSound>();
	}

	protected virtual void InitGui() { }
	protected virtual void OnStart() { }
	protected virtual void OnUpdate() { }
	protected virtual void OnBackClick() { }
	protected virtual void OnResize() { }
}
