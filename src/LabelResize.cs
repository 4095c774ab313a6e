/*
 * Keeps a label placed right of its parent by a distance that grows with its MLabel text: x =
 * parent x + 0.6 + 0.15 per character, so 10 characters give parent x + 2.1.
 */
using UnityEngine;

public class LabelResize : MonoBehaviour
{
    private int size;

    private void Start()
    {
        if (size != GetComponent<MLabel>().text.Length)
        {
            size = GetComponent<MLabel>().text.Length;
            Vector3 position = transform.position;
            position.x = 0.15f * size + transform.parent.position.x + 0.6f;
            transform.position = position;
        }
    }

    /// <summary>
    /// Recomputes only when the text length changes; y and z are kept.
    /// </summary>
    private void Update()
    {
        Vector3 position = transform.position;
        if (size != GetComponent<MLabel>().text.Length)
        {
            size = GetComponent<MLabel>().text.Length;
            position.x = 0.15f * size + transform.parent.position.x + 0.6f;
            transform.position = position;
        }
    }
}
