/*
 * Holds two integer damage values and has no behavior of its own.
 */
using UnityEngine;

public class EnemyMeleeDamage : MonoBehaviour
{
    public int PmeleeDamage;
    public int OmeleeDamage;

}
