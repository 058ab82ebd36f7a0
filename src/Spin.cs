/*
 * Turns its object around the world up axis at a set speed.
 */
using UnityEngine;

public class Spin : MonoBehaviour
  {
    public float degreesperSecond;
    void Start()
    {
    }

    void Update()
    {
        // Scaling by frame time keeps speed per second independent of frame rate.
        this.transform.Rotate(Vector3.up * Time.deltaTime * degreesperSecond);
    }
}
