/*
 * Shifts the camera from its starting position along its own axes, per axis by ZoomFactor, in
 * proportion to how far the screen's aspect ratio differs from the reference one.
 */
using UnityEngine;

public class CameraAspectRatioScaler : MonoBehaviour
{
    public Vector2 ReferenceResolution = new Vector2(1920, 1080);
    public Vector3 ZoomFactor = Vector3.one;
    [HideInInspector] public Vector3 OriginPosition;
    // Use this for initialization
    void Start()
    {
        OriginPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (ReferenceResolution.y == 0 || ReferenceResolution.x == 0)
        {
            return;
        }
        float aspectRatio = ReferenceResolution.x / ReferenceResolution.y;
        float current = (float)Screen.width / Screen.height;
        // For a 1920x1080 reference on a 4:3 screen, 1 - 1.778/1.333 = -0.333, so the camera moves
        // back a third of ZoomFactor.z.
        transform.position = OriginPosition + transform.forward * (1 - (aspectRatio / current)) * ZoomFactor.z + transform.right * (1 - (aspectRatio / current)) * ZoomFactor.x + transform.up * (1 - (aspectRatio / current)) * ZoomFactor.y;

    }
}
