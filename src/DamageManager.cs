using UnityEngine;

/// <summary>
/// On the player plane. Hitting anything solid ends the plane and tells the GamePlayManager of the
/// crash.
/// </summary>
public class DamageManager : MonoBehaviour
{
    GamePlayManager _GPM;

    void Start()
    {
        _GPM = GameObject.Find("GameManager").GetComponent<GamePlayManager>();
    }

    void OnCollisionEnter(Collision collision)
    {
        Dead();
        _GPM.planeCrashed();
    }

    public void Dead()
    {
        // The tag is what Restart looks for to remove the wreck.
        gameObject.tag = "DeadPlayer";
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        _GPM._soundmanager.PlayCrash();
    }
}
