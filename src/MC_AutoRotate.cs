using UnityEngine;

/// <summary>
/// Rotate the Earth model
/// </summary>
/// <remarks>
/// Rotate the Earth model iaccording to a given speed
/// </remarks>
public class MC_AutoRotate : MonoBehaviour
{
    /// <summary>
    /// The speed of rotation
    /// </summary>
    public Vector3 rotation;

    /// <summary>
    /// Updates once per frame
    /// </summary>
    /// <remarks>
    /// Each Update, rotate the Earth model
    /// </remarks>
    private void Update()
    {
        // Scaling by deltaTime makes rotation degrees per second per axis, e.g. (0, 10, 0) turns
        // 10° a second at any frame rate.
        transform.Rotate(rotation * Time.deltaTime);
    }

}
