/*
 * Builds the level-select grid. showBtns clones the tile template into a cols by raws grid below
 * the back button, unlocks tiles whose index is below profile.levels, and stores them in btns in
 * row-major order. OnResize reapplies the same layout to btns, and a tile click stores its index
 * as currentLevel and loads Game.
 */
using UnityEngine;
using System.Collections.Generic;

public class Levels: MScene
{

	public GameObject tile;
	public int cols = 4;
	public int raws = 4;

	/// <summary>
	/// Tiles in row-major order, at index i*cols+j; OnResize and the click handler depend on that
	/// order.
	/// </summary>
	private List<GameObject> btns;
	
	protected override void InitGui()
	{
		base.InitGui();
		getButton ("BackBtn").onClick = delegate(MButton a) {
			getSound("UpSnd").play();
			Application.LoadLevel("Menu");
		};
		getButton ("BackBtn").onDown = delegate(MButton a) {
			getSound("DownSnd").play();
		};

		showBtns ();
	}
	
	void showBtns ()
	{
		btns = new List<GameObject>();
		// Space at the top is reserved for the back button, 1.1 times its height, and the rest is
		// split into equal cells. E.g. width 8 with 4 cols gives w 2 and x centres at x+1, 3, 5
		// and 7.
		float delta = getButton ("BackBtn").height * 1.1f;
		float w = MApplication.instance.worldViewArea.width / cols; 
		float h = (MApplication.instance.worldViewArea.height - delta) / raws; 
		
		
		for (int i = 0; i < raws; i++)
		{
			for (int j = 0; j < cols; j++)
			{
				float x = MApplication.instance.worldViewArea.x + w * (j + .5f);
				// Positions fill each cell centre top-down from yMax minus that space, 0.1 higher;
				// OnResize keeps the same layout.
				float y = MApplication.instance.worldViewArea.yMax - delta - h * (i + .5f) + .1f;
				
				
				
				
				GameObject panel = (GameObject)Instantiate(tile, new Vector3(x, y, 0), Quaternion.identity);
				MLevelButton btn = panel.GetComponent<MLevelButton>();
				btn.scaleX *= GameObject.Find("Back").GetComponent<MSprite>().scaleX * 0.8f;
				btn.scaleY *= GameObject.Find("Back").GetComponent<MSprite>().scaleY * 0.8f;
				int stars = MApplication.instance.profile.getStars(i * cols + j);
				int curLvl = MApplication.instance.profile.levels;
				// Only indices below profile.levels open; e.g. levels 2 opens the first two tiles.
				// Locked tiles get no click handler and are disabled.
				if(i * cols + j < curLvl){
					btn.SetStars(stars);
				btn.onClick = delegate (MButton target)
				{
					getSound("UpSnd").play();
					// IndexOf matches i*cols+j because tiles are added in the same loop order.
					MApplication.instance.currentLevel = btns.IndexOf(target.gameObject);
					Application.LoadLevel ("Game");
				};
				btn.onDown = delegate(MButton a) {
					getSound("DownSnd").play();
				};
				} else btn.enable = false;
				MLabel label = panel.GetComponentInChildren<MLabel>();
				// Labels are 1-based, while the stored index is 0-based.
				label.text = (i* cols + j + 1).ToString();
				
				
				
				btns.Add(panel);
			}
		}
	
		// The template is removed once cloned, so it doesn't stay in the scene as an extra tile.
		Destroy (tile);
	}
	
	protected override void OnResize()
	{
		base.OnResize();
		float delta = getButton ("BackBtn").height * 1.1f;
		float w = MApplication.instance.worldViewArea.width / cols; 
		float h = (MApplication.instance.worldViewArea.height - delta) / raws; 
		
		
		for (int i = 0; i < raws; i++)
		{
			for (int j = 0; j < cols; j++)
			{
				// Relies on showBtns having filled btns with cols*raws tiles.
				GameObject panel = btns[i * cols + j];
				MButton btn = panel.GetComponent<MButton>();
				btn.x = MApplication.instance.worldViewArea.x + w * (j + .5f);
				btn.y = MApplication.instance.worldViewArea.yMax - delta - h * (i + .5f) + .1f;
				
			}
		}
	}

	protected override void OnBackClick() {
		base.OnBackClick();
		Application.LoadLevel("Menu");
	}
}
