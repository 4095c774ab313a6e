/*
 * Puts an MLabel's mesh in a chosen sorting layer and order once at start.
 */
using UnityEngine;

public class LabelUpUi : MLabel
{
    public string sortingLayerName;
    public int order = 3;
    public int layer = 3;

    private void Start()
    {
        GetComponent<MeshRenderer>().sortingOrder = order;
        GetComponent<MeshRenderer>().sortingLayerID = layer;
        // The name is assigned after the layer ID, so it is the last setting applied.
        GetComponent<MeshRenderer>().sortingLayerName = sortingLayerName;
    }

    private void Update()
    {
    }
}
