using UnityEngine;

public class ObjectiveHealthManager : MonoBehaviour
{
    public int health;


    // Update is called once per frame
    void Update()
    {
    }
    public void takeDamage(int damage)
    {
        health -= damage;
        if(health <= 0)
        {
            health = 0;
        }
    }
}
