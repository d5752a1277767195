/*
 * Letterboxes or pillarboxes the camera to 16:9 by shrinking its viewport rect once at start.
 */
using UnityEngine;

public class ControllingCameraAspectScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        float targetaspect = 16.0f / 9.0f;

        Camera camera = GetComponent<Camera>();

        float windowaspect = (float)Screen.width / Screen.height;

        float scaleheight = windowaspect / targetaspect;
        
        // A 4:3 window gives 1.333 / 1.778 = 0.75, so the height is 0.75 with bars of 0.125 above
        // and below; wider windows get side bars instead.
        if (scaleheight < 1.0f)
        {
            Rect rect = camera.rect;
            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;
            camera.rect = rect;
        }
        else
        {
            float scalewidth = 1.0f / scaleheight;
            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;
            camera.rect = rect;
        }
        
    }
}
