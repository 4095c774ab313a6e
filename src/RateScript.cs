/*
 * Rating panel with five star buttons backed by the profile's rating. Start shrinks the panel to
 * at most 70% of the world view width and runs init 0.1 s later. init fills the first rating stars
 * and turns off their buttons, then gives each star a click handler that sets the rating to its
 * position and reruns init. The fifth star also opens the URL read from the AppURL text resource.
 */
using UnityEngine;

public class RateScript : MUIComponent
{
    public GameObject[] stars;
    public MLabel rateLabel;

    private void Start()
    {
        if (width > MApplication.instance.worldViewArea.width * 0.7f)
        {
            // Example: a view 10 wide and a panel 8 wide give a limit of 7, so scale 7/8 = 0.875.
            scaleX = scaleY = MApplication.instance.worldViewArea.width * 0.7f / width;
        }
        Invoke("init", 0.1f);
    }

    private void init()
    {
        if (MApplication.instance.profile.rating > 0)
        {
            // Fills stars[0] through stars[rating-1]; rating 3 fills three stars and leaves only
            // stars[3] and stars[4] clickable.
            for (int i = 0; i < MApplication.instance.profile.rating; i++)
            {
                stars[i].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                stars[i].GetComponent<MButton>().collider2D.enabled = false;
            }
        }
        // Only a full five-star rating changes the label; lower ratings leave its text as it was.
        if (MApplication.instance.profile.rating == 5)
        {
            rateLabel.text = "Your Rating:";
        }
        // Each click reruns init, which redoes the fill for the new rating and assigns these same
        // handlers again.
        stars[0].GetComponent<MButton>().onClick = (MButton btn) =>
        {
            MApplication.instance.profile.rating = 1;
            init();
        };
        stars[1].GetComponent<MButton>().onClick = (MButton btn) =>
        {
            MApplication.instance.profile.rating = 2;
            init();
        };
        stars[2].GetComponent<MButton>().onClick = (MButton btn) =>
        {
            MApplication.instance.profile.rating = 3;
            init();
        };
        stars[3].GetComponent<MButton>().onClick = (MButton btn) =>
        {
            MApplication.instance.profile.rating = 4;
            init();
        };
        stars[4].GetComponent<MButton>().onClick = (MButton btn) =>
        {
            MApplication.instance.profile.rating = 5;
            init();
            TextAsset appUrl = Resources.Load("AppURL") as TextAsset;
            Application.OpenURL(appUrl.text);
        };
    }

    private void Update()
    {
    }
}
