/*
 * Scrolls the renderer's main texture without end by setting its offset each frame to elapsed game
 * time times the speed on each axis.
 */
using UnityEngine;

public class ScrollUV : MonoBehaviour
{
    public float scrollSpeed_X = 0.5f;
    public float scrollSpeed_Y = 0.5f;

    public void Main()
    {

    }

    // Update is called once per frame
    public void Update()
    {
        float offset_X = Time.time * scrollSpeed_X;
        float offset_Y = Time.time * scrollSpeed_Y;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset_X, offset_Y);

    }
}
