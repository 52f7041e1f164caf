using UnityEngine;

/// <summary>
/// Sets the static maxHealth that the next level's player starts with.
/// </summary>
public class DifficultySelect : MonoBehaviour
{
    public void setEasy() 
    {
        CharController.setHealth(100);
    }

    public void setMedium()
    {
        CharController.setHealth(50);
    }

    public void setHard()
    {
        CharController.setHealth(25);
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
