/*
 * End-of-round popup: a half-transparent back, a localized "finish" label, a menu button and a
 * resume button, all moved into the "popup" sorting layer and centered at the world origin.
 * showStar(count) makes stars appear one second apart, each one lighting the next fillStars entry
 * and playing the matching flash effect. Resuming or destroying the popup clears the application's
 * pause flag.
 */
using UnityEngine;

public class MFinish : MPopup
{
    public MLabel label;
    public MButton menuBtn;
    public MButton resumeBtn;
    public GameObject[] fillStars;
    public MyCfxScrip[] flashs;
    private int indexStar;

    protected override void InitGui()
    {
        base.InitGui();
        menuBtn.onDown = (MButton btn) =>
        {
            getSound("DownSnd").play();
        };
        menuBtn.onClick = (MButton btn) =>
        {
            getSound("UpSnd").play();
            Application.LoadLevel("Menu");
        };
        resumeBtn.onDown = (MButton btn) =>
        {
            getSound("DownSnd").play();
        };
        resumeBtn.onClick = (MButton btn) =>
        {
            getSound("UpSnd").play();
            MApplication.instance.pause = false;
            // Resume clears pause and loads CreateDragon instead of going back into the current
            // game.
            Application.LoadLevel("CreateDragon");
        };
        label.text = Localization.getText("finish");
        back.renderer.sortingLayerName = "popup";
        label.renderer.sortingLayerName = back.renderer.sortingLayerName;
        // One above the back's order, so the label draws over it.
        label.renderer.sortingOrder = back.renderer.sortingOrder + 1;
        label.transform.position = new Vector2(-2.445623f, 1.967623f);
        menuBtn.renderer.sortingLayerName = "popup";
        resumeBtn.renderer.sortingLayerName = "popup";
        MSprite backSprite = back.GetComponent<MSprite>();
        backSprite.scaleX = backSprite.scaleY = 1f;
        Vector3 position = transform.position;
        position.x = 0f;
        position.y = 0f;
        transform.position = position;
        backSprite.alpha = 0.5f;
    }

    /// <summary>
    /// Schedules count calls at 1, 2, ... count seconds; with count 3, stars appear after 1 s, 2 s
    /// and 3 s.
    /// </summary>
    public void showStar(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Invoke("showStar", i + 1);
        }
    }

    /// <summary>
    /// indexStar rises by one per call, so stars fill in array order; fillStars and flashs share
    /// indexes.
    /// </summary>
    private void showStar()
    {
        fillStars[indexStar].SetActive(true);
        flashs[indexStar].play();
        indexStar++;
    }

    private void OnDestroy()
    {
        MApplication.instance.pause = false;
    }
}
