using UnityEngine;

/// <summary>
/// Trigger volume of a checkpoint ring. The player flying through it scores by its distance from
/// the ring's centre, and the checkpoint, with the miss volume under it, switches itself off.
/// </summary>
public class Checkpoint : MonoBehaviour
{

    public GamePlayManager _GPM;
    public bool isLastCheckpoint;

    void Start()
    {
        if (!_GPM)
        {
            _GPM = GameObject.Find("GameManager").GetComponent<GamePlayManager>();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _GPM.AddScore(Vector3.Distance(other.transform.position, transform.position), isLastCheckpoint);
            this.gameObject.SetActive(false);
        }
    }
}
