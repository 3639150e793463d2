/*
 * Each frame eases the camera toward the point 15 units back along the target's local z axis,
 * using SmoothDamp with roughly smoothTime seconds of lag.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public float smoothTime = .3f;
    /// <summary>
    /// SmoothDamp's running velocity, carried between frames.
    /// </summary>
    Vector3 velocity = Vector3.zero;
    public Transform target;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        CameraFollowPlayer();
    }

    public void CameraFollowPlayer()
    {
        Vector3 pos = target.TransformPoint(new Vector3(0, 0, -15));
        transform.position = Vector3.SmoothDamp(transform.position, pos, ref velocity, smoothTime);
    }
}
