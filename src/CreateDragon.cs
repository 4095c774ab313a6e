/*
 * Lets the player build a dragon from five parts, each with one of three sprite variants, before
 * the game starts. Left and right, from buttons or arrow keys, move curBodyToChange across
 * bodiesToChange, and changeBodyToChange reloads curBody from bodies[] for the chosen part. Up and
 * down then step curBody, and changeBody swaps the scene sprites and writes the variant back into
 * bodies[]. bodies[] and bodiesToChange share indexes, so both arrays must keep the same order.
 * ReadyBtn copies bodies[] into the profile, resets the dragon's stats and loads the Game scene.
 */
using UnityEngine;

public class CreateDragon : MScene
{
    /// <summary>
    /// Index into bodiesToChange and bodies of the part being edited, kept in 0..4; it starts at 0,
    /// the head.
    /// </summary>
    private int curBodyToChange;
    public GameObject exitContainer;
    /// <summary>
    /// Variant of the part being changed; switching parts loads that part's own from bodies[].
    /// </summary>
    private int curBody = 1;
    /// <summary>
    /// These names are used both as scene object names and as the start of sprite resource names,
    /// so they must match both.
    /// </summary>
    private string[] bodiesToChange = new string[] { "head", "hands", "legs", "bodies", "tail" };
    /// <summary>
    /// Chosen variant for each part, 1..3, in the same order as bodiesToChange; every part starts
    /// at variant 1.
    /// </summary>
    private int[] bodies = new int[] { 1, 1, 1, 1, 1 };

    protected override void InitGui()
    {
        base.InitGui();
        // Writes the variants into the profile in bodiesToChange order, then starts a level-1
        // dragon with 7200 seconds to the next level and every care timer at zero before loading
        // Game.
        getButton("ReadyBtn").onClick = (MButton btn) =>
        {
            MApplication.instance.profile.head = bodies[0];
            MApplication.instance.profile.hands = bodies[1];
            MApplication.instance.profile.legs = bodies[2];
            MApplication.instance.profile.bodies = bodies[3];
            MApplication.instance.profile.tail = bodies[4];
            MApplication.instance.profile.dragonLevel = 1;
            MApplication.instance.profile.timeToNextLevel = 7200f;
            MApplication.instance.profile.eatTime = 0f;
            MApplication.instance.profile.playTime = 0f;
            MApplication.instance.profile.pillsTime = 0f;
            MApplication.instance.profile.sleepTime = 0f;
            MApplication.instance.profile.hasDragon = 1;
            Application.LoadLevel("Game");
        };
        getButton("RightBtn").onClick = (MButton btn) =>
        {
            changeBodyToChange("right");
        };
        getButton("LeftBtn").onClick = (MButton btn) =>
        {
            changeBodyToChange("left");
        };
        getButton("UpBtn").onClick = (MButton btn) =>
        {
            changeBody("up");
        };
        getButton("DownBtn").onClick = (MButton btn) =>
        {
            changeBody("down");
        };
        getButton("BackBtn").onClick = (MButton btn) =>
        {
            Application.LoadLevel("Menu");
        };
        // Sets the clip and starts music only when a Music object exists and is silent, so a track
        // already playing is left alone.
        if (GameObject.Find("Music") != null && !GameObject.Find("Music").GetComponent<MMusic>().audio.isPlaying)
        {
            GameObject.Find("Music").GetComponent<MMusic>().audio.clip = Resources.Load("path") as AudioClip;
            GameObject.Find("Music").GetComponent<MMusic>().play();
        }
        if (GameObject.Find("Music") != null)
        {
            GameObject.Find("Music").transform.position = Camera.main.transform.position;
        }
    }

    protected override void OnBackClick()
    {
        base.OnBackClick();
        // Goes to the same scene as BackBtn.
        Application.LoadLevel("Menu");
    }

    /// <summary>
    /// Steps curBody within 1..3 with wrap-around, e.g. 3 with "up" becomes 4 and wraps to 1, and 1
    /// with "down" becomes 0 and wraps to 3. Any other string leaves curBody as it is but still
    /// reapplies the sprite.
    /// </summary>
    public void changeBody(string vector)
    {
        if (vector.Equals("up"))
        {
            curBody++;
            if (curBody == 4)
            {
                curBody = 1;
            }
        }
        if (vector.Equals("down"))
        {
            curBody--;
            if (curBody == 0)
            {
                curBody = 3;
            }
        }
        // Legs and hands come in pairs, so two objects, e.g. "legs1" and "legs2", get sprites
        // name+"10"+curBody and name+"20"+curBody; with curBody 2 these are "legs102" and
        // "legs202".
        if (bodiesToChange[curBodyToChange] == "legs" || bodiesToChange[curBodyToChange] == "hands")
        {
            GameObject.Find(bodiesToChange[curBodyToChange] + "1").GetComponent<SpriteRenderer>().sprite = Resources.Load("art1/1 stage/" + bodiesToChange[curBodyToChange] + "10" + curBody, typeof(Sprite)) as Sprite;
            GameObject.Find(bodiesToChange[curBodyToChange] + "2").GetComponent<SpriteRenderer>().sprite = Resources.Load("art1/1 stage/" + bodiesToChange[curBodyToChange] + "20" + curBody, typeof(Sprite)) as Sprite;
        }
        else
        {
            // A single part loads name+"0"+curBody, so the tail at variant 3 loads "art1/1
            // stage/tail03".
            GameObject.Find(bodiesToChange[curBodyToChange]).GetComponent<SpriteRenderer>().sprite = Resources.Load("art1/1 stage/" + bodiesToChange[curBodyToChange] + "0" + curBody, typeof(Sprite)) as Sprite;
        }
        // Storing the variant lets changeBodyToChange restore it when the player comes back to
        // this part.
        if (bodiesToChange[curBodyToChange] == "head")
        {
            bodies[0] = curBody;
        }
        if (bodiesToChange[curBodyToChange] == "hands")
        {
            bodies[1] = curBody;
        }
        if (bodiesToChange[curBodyToChange] == "legs")
        {
            bodies[2] = curBody;
        }
        if (bodiesToChange[curBodyToChange] == "bodies")
        {
            bodies[3] = curBody;
        }
        if (bodiesToChange[curBodyToChange] == "tail")
        {
            bodies[4] = curBody;
        }
    }

    protected override void OnUpdate()
    {
        // GetKeyDown is true only on the frame a key goes down, so one press steps once.
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            changeBodyToChange("right");
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            changeBodyToChange("left");
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            changeBody("up");
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            changeBody("down");
        }
    }

    /// <summary>
    /// Cycles the part index through 0..4 with wrap-around, takes that part's variant as curBody
    /// and shows its button icon.
    /// </summary>
    public void changeBodyToChange(string vector)
    {
        if (vector.Equals("right"))
        {
            curBodyToChange++;
            if (curBodyToChange == 5)
            {
                curBodyToChange = 0;
            }
        }
        if (vector.Equals("left"))
        {
            curBodyToChange--;
            if (curBodyToChange == -1)
            {
                curBodyToChange = 4;
            }
        }
        // Because curBody is reloaded here, the next up or down starts from this part's stored
        // variant, not the previous part's.
        curBody = bodies[curBodyToChange];
        GameObject.Find("Body").GetComponent<SpriteRenderer>().sprite = Resources.Load("art/buttons/button_" + bodiesToChange[curBodyToChange], typeof(Sprite)) as Sprite;
    }

    public void saveData()
    {
    }
}
