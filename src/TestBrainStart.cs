using UnityEngine;

public class TestBrainStart : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Lets physics act on the body 2.5 seconds after start.
        Invoke("StartBrain", 2.5f);
    }

    // Update is called once per frame
    void Update()
    {
    
    }

    void StartBrain()
    {
      this.rigidbody2D.isKinematic = false;
    }
}
