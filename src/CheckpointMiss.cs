/*
 * Trigger that tells the gameplay manager the player flew past a checkpoint, then disables itself
 * so each checkpoint is only counted once.
 */
using UnityEngine;

public class CheckpointMiss : MonoBehaviour
{

    public GamePlayManager _GPM;
    public bool isLastCheckpoint;

    // Use this for initialization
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
            _GPM.checkpointMissed(isLastCheckpoint);
            this.gameObject.SetActive(false);
        }
    }
}
