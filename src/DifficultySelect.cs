using UnityEngine;

/// <summary>
/// Sets maxHealth on the current player; it must run before the player's Start to change starting
/// health.
/// </summary>
public class DifficultySelect : MonoBehaviour
{
    public void setEasy() 
    {
        CharController.instance.setHealth(100);
    }

    public void setMedium()
    {
        CharController.instance.setHealth(50);
    }

    public void setHard()
    {
        CharController.instance.setHealth(25);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
