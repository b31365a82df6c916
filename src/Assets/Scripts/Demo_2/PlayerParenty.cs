using UnityEngine;

public class PlayerParenty : MonoBehaviour
{
    public Transform player;

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = player.position;

        pos.y += 16.1f;

        transform.position = pos;
    }
}
