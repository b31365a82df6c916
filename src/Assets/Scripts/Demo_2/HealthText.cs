/*
 * Copies the player's health, crystals and ammo and the objective's health into HUD text every
 * frame. It also switches the banner to game over or mission complete and returns to the main menu
 * 4 seconds later.
 */
using UnityEngine;
using TMPro;

public class HealthText : MonoBehaviour
{
    public TextMeshProUGUI healthText;
    public int currentHealth;
    public MainMenu mainMenu;
    public TextMeshProUGUI crystalsText;
    public int currentCrystals;
    public DemoPlayer2 player;
    public ObjectiveHealthManager obj;

    public Shooting gun;
    public TextMeshProUGUI ammoText;
    public TextMeshProUGUI gameOver;
    public TextMeshProUGUI ObjectiveHealth;
    public int currentAmmo;
    public int fullAmmo;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        currentHealth = player.health;
        healthText.text = "Health: " + currentHealth.ToString();
        currentCrystals = player.CrystalCount;
        crystalsText.text = "Crystals: " + currentCrystals.ToString();
        ObjectiveHealth.text = "Stone Heart:" + obj.health.ToString();
        currentAmmo = gun.ammo;
        // DemoPlayer2 sets ammo to 0 when a reload starts, so zero is shown as reloading rather
        // than as an empty magazine.
        if (currentAmmo == 0)
        {
            ammoText.text = "Reloading...";
        }
        if(currentAmmo != 0)
        {
            ammoText.text = "Ammo : " + gun.ammo.ToString() + "/" + gun.startammo.ToString();
        }

        if(player.alive == true)
        {
            gameOver.text = "";
        }

        // ObjectiveHealthManager clamps health at 0, so this equality catches any lethal hit.
        if(player.alive == false || obj.health == 0)
        {
            gameOver.text = "Game Over!";
            Invoke("backToMenu", 4);
        }

        // Checked last, so the text for a boss kill replaces any text set above in the same frame.
        if(player.bossDefeated == true)
        {
            gameOver.text = "Mission Complete";
            Invoke("backToMenu", 4);
        }
    }
    

    public void backToMenu()
    {
        mainMenu.backToMain();
    }
    
}
