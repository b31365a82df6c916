using UnityEngine;

public class Wall : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Receives collisions but currently takes no action on them.
    /// </summary>
    private void OnCollisionEnter(Collision other)
    {
    }
}
