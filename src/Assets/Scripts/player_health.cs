    /*
     * Keeps the player's health, starting at 100; TakeDamage subtracts without any lower bound.
     */
    using UnityEngine;

public class player_health : MonoBehaviour {
    public float currentHealth = 100;

    public void TakeDamage(float amount)
    {
        currentHealth -= amount;
    }//TakeDamage end
}//class end
