/*
 * Makes a particle effect draw in the popup sorting layer and lets it be started on demand. Start
 * puts its own renderer and those of its direct children in layer "popup" at order 6. play starts
 * the ParticleSystem on the object and on each direct child that has one. Neither method reaches
 * grandchildren.
 */
using UnityEngine;

public class MyCfxScrip : MonoBehaviour
{
    private void Start()
    {
        renderer.sortingLayerID = 6;
        renderer.sortingOrder = 6;
        renderer.sortingLayerName = "popup";
        for (int i = 0; i < transform.GetChildCount(); i++)
        {
            if (transform.GetChild(i).renderer != null)
            {
                transform.GetChild(i).renderer.sortingLayerID = 6;
                transform.GetChild(i).renderer.sortingOrder = 6;
                transform.GetChild(i).renderer.sortingLayerName = "popup";
            }
        }
    }

    public void play()
    {
        if (GetComponent<ParticleSystem>() != null)
        {
            GetComponent<ParticleSystem>().Play();
        }
        for (int i = 0; i < transform.GetChildCount(); i++)
        {
            if (transform.GetChild(i).GetComponent<ParticleSystem>() != null)
            {
                transform.GetChild(i).GetComponent<ParticleSystem>().Play();
            }
        }
    }

    private void Update()
    {
    }
}
