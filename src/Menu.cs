/*
 * Main menu scene: wires Play and Settings, starts the music object if it is present and idle, and
 * quits on Back. Play goes to dragon creation while the profile has no dragon.
 */
using UnityEngine;

public class Menu : MScene
{
	string lang;
	
	public GameObject exitContainer;
	
	protected override void InitGui()
	{
		base.InitGui();
		getButton ("PlayBtn").onClick = delegate(MButton a) {
			// hasDragon 0, which Game.Complete sets after a finish, sends the player to
			// CreateDragon.
			if(MApplication.instance.profile.hasDragon == 0)
				Application.LoadLevel("CreateDragon");
			else
				Application.LoadLevel("Game");
		};
		getButton ("SettingsBtn").onClick = delegate(MButton a) {
			Application.LoadLevel("Settings");
		};
		
		// Music is started only when it isn't already playing, so returning to the menu doesn't
		// restart it.
		if (GameObject.Find ("Music")!= null && !GameObject.Find ("Music").GetComponent<MMusic>().audio.isPlaying)
		{
			GameObject.Find("Music").GetComponent<MMusic>().audio.clip = Resources.Load("path") as AudioClip;
			GameObject.Find("Music").GetComponent<MMusic>().play();
		}
		if(GameObject.Find("Music") != null){
		GameObject.Find("Music").transform.position = Camera.main.transform.position;
		}
	}
	protected override void OnStart()
	{
		base.OnStart();
	}
	
	public void PlayClick()
	{
		// Loads by build index 1, not by name.
		Application.LoadLevel(1);
	}

	public void SettingClick()
	{
		Application.LoadLevel("Settings");
	}
	
	protected override void OnBackClick()
	{
		base.OnBackClick();
		Application.Quit();

	}
	
}
