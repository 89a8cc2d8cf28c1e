using UnityEngine;

/// <summary>
/// On the main camera: follows Target, the player plane, from behind and above.
/// </summary>
public class FlightView : MonoBehaviour
{
    public GameObject Target;
    Vector3 offset = new Vector3(0, 5, -20);

    void LateUpdate()
    {
        if (Target)
        {
            transform.position = Target.transform.position + offset;
        }
    }
}
