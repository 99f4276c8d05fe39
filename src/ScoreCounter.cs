/*
 * Handles trigger contacts: an object named "coin" is reported to the Scorer manager, a clip
 * plays, and the coin is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreCounter : MonoBehaviour {


    public ManagerScript Scorer;
    public AudioClip Clip;
    private AudioSource audio;


    // Use this for initialization
    void Start () {
        audio = GetComponent<AudioSource> ();
    }
    
    // Update is called once per frame
    void Update () {

    }

    void OnTriggerEnter(Collider other){
        // Only an exact name match counts, so instantiated copies named "coin(Clone)" would not
        // score.
        if (other.gameObject.name == "coin") {
            Scorer.Score ();
            Scorer.CoinCounter ();
            audio.PlayOneShot (Clip, 0.7F);
            Destroy (other.gameObject);
        }
    }
}
