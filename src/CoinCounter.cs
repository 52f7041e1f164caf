/*
 * Shows the coin count as "Coins: N". IncreaseCoins adds to currentCoins and rewrites the text,
 * and Awake stores the latest instance in the static field.
 */
using UnityEngine;
using TMPro;

public class CoinCounter : MonoBehaviour
{

    public static CoinCounter instance;

    public TMP_Text CoinCollection;

    int coins;

    public int currentCoins;

    // Start is called before the first frame update
    void Start()
    {
        CoinCollection.text = ("Coins: " + currentCoins.ToString());
    }

    public void IncreaseCoins(int v)
    {
        currentCoins += v;
        CoinCollection.text = ("Coins: " + currentCoins.ToString());
    }

    void Update()
    {
        

    }

    private void Awake()
    {
        instance = this;
    }
}
