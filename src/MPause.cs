/*
 * Pause popup over the game. InitGui, also reachable through init, wires the menu, replay and
 * resume buttons, moves them and a localized "pause" label into the popup layer and centers a
 * half-transparent back at the origin. The static shown flag is true from InitGui until the popup
 * is destroyed, so other code can check whether it is open. Menu saves through the Game component
 * before loading Menu; replay loads CreateDragon; resume hides the popup and clears pause without
 * loading a scene.
 */
using UnityEngine;

public class MPause : MScene
{
    public MLabel label;
    public MButton menuBtn;
    public MButton resumeBtn;
    public MButton replayBtn;

    public static bool shown = false;

    /// <summary>
    /// Public wrapper so other code can run the protected InitGui.
    /// </summary>
    public void init()
    {
        InitGui();
    }

    protected override void InitGui()
    {
        base.InitGui();
        shown = true;
        menuBtn.onDown = (MButton btn) =>
        {
            getSound("DownSnd").play();
        };
        menuBtn.onClick = (MButton btn) =>
        {
            // Needs a "Main Camera" object carrying a Game component, or the save before leaving
            // fails.
            GameObject.Find("Main Camera").GetComponent<Game>().saveData();
            getSound("UpSnd").play();
            Application.LoadLevel("Menu");
        };
        replayBtn.onDown = (MButton btn) =>
        {
            getSound("DownSnd").play();
        };
        replayBtn.onClick = (MButton btn) =>
        {
            getSound("UpSnd").play();
            Application.LoadLevel("CreateDragon");
        };
        resumeBtn.onDown = (MButton btn) =>
        {
            getSound("DownSnd").play();
        };
        resumeBtn.onClick = (MButton btn) =>
        {
            getSound("UpSnd").play();
            active = false;
            // Turns PauseBtn's collider on so that button takes clicks again.
            getButton("PauseBtn").collider2D.enabled = true;
            MApplication.instance.pause = false;
        };
        label.text = Localization.getText("pause");
        back.renderer.sortingLayerName = "popup";
        label.renderer.sortingLayerName = back.renderer.sortingLayerName;
        label.renderer.sortingOrder = back.renderer.sortingOrder + 1;
        menuBtn.renderer.sortingLayerName = "popup";
        resumeBtn.renderer.sortingLayerName = "popup";
        replayBtn.renderer.sortingLayerName = "popup";
        MSprite backSprite = back.GetComponent<MSprite>();
        backSprite.scaleX = backSprite.scaleY = 1f;
        Vector3 position = transform.position;
        position.x = 0f;
        position.y = 0f;
        transform.position = position;
        backSprite.alpha = 0.5f;
    }

    /// <summary>
    /// Resetting both flags here covers leaving through a scene load from menu or replay, not just
    /// resume.
    /// </summary>
    private void OnDestroy()
    {
        shown = false;
        MApplication.instance.pause = false;
    }
}
