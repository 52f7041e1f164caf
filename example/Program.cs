/*
 * Builds each scene of the game as a function that creates objects, adds their components and
 * links them, then registers those functions with Host in build order so that a scene load can
 * rebuild them. Main registers the scenes before Host.Run, because Run builds the scene at index 0
 * at once and then plays one frame for each input line. Buttons get their actions as onClick
 * listeners. Private serialized fields are filled by reflection through Set, by field name.
 */
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The program's start: puts together the objects of each scene in build order, as Unity's scenes
/// would hold them, and runs them one frame for each line of standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        AddScenes();
        Host.Run(Console.In, Console.Out);
    }

    public static void AddScenes()
    {
        // Build indices follow the call order: GameStart 0, difficultySelect 1, Settings 2, level1
        // 3, level2 4. LoadScene by name looks the name up in this list.
        Host.AddScene("GameStart", GameStart);
        Host.AddScene("difficultySelect", DifficultyScene);
        Host.AddScene("Settings", Settings);
        // Both levels share one builder, so level2 is a fresh copy of the same objects.
        Host.AddScene("level1", Level);
        Host.AddScene("level2", Level);
    }

    static void GameStart()
    {
        SceneChanger changer = new GameObject("Canvas").AddComponent<SceneChanger>();
        AddButton("Play", changer.level1);
        AddButton("Difficulty", changer.difSelect);
        AddButton("Settings", changer.settings);
    }

    static void DifficultyScene()
    {
        GameObject canvas = new GameObject("Canvas");
        SceneChanger changer = canvas.AddComponent<SceneChanger>();
        DifficultySelect difficulty = canvas.AddComponent<DifficultySelect>();
        // Each difficulty button gets two listeners, which run in the order added. The difficulty
        // is set first, and level1 is only loaded at the end of the frame.
        AddButton("Easy", difficulty.setEasy, changer.level1);
        AddButton("Medium", difficulty.setMedium, changer.level1);
        AddButton("Hard", difficulty.setHard, changer.level1);
        AddButton("Back", changer.back);
    }

    static void Settings()
    {
        GameObject canvas = new GameObject("Canvas");
        MenuScript menu = canvas.AddComponent<MenuScript>();
        Slider volume = new GameObject("Volume").AddComponent<Slider>();
        // The listener drops the new value and calls changeVolume with no argument.
        volume.onValueChanged.AddListener(value => menu.changeVolume());
        // GetField returns null for a misspelled or missing name, and SetValue on that null throws
        // a NullReferenceException.
        Set(menu, "volumeSlider", volume);
        Set(menu, "volumeTxt", new GameObject("VolumeText").AddComponent<TMP_Text>());
        AddButton("Back", canvas.AddComponent<SceneChanger>().back);
    }

    /// <summary>level1 and level2.</summary>
    static void Level()
    {
        // The MainCamera tag is what Camera.main looks for.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();

        GameObject player = new GameObject("Player") { tag = "Player" };
        CharController controller = player.AddComponent<CharController>();
        // The printed screen shows this as g=3. The enemies' bodies keep the default of 1.
        player.AddComponent<Rigidbody2D>().gravityScale = 3f;
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        controller.healthBar = new GameObject("HealthBar").AddComponent<HealthBar>();
        controller.healthBar.slider = controller.healthBar.gameObject.AddComponent<Slider>();
        controller.shieldBar = new GameObject("ShieldBar").AddComponent<ShieldBar>();
        controller.shieldBar.slider = controller.shieldBar.gameObject.AddComponent<Slider>();
        // Only the shield's maximum is set here. The health slider keeps Slider's default maximum
        // of 1.
        controller.shieldBar.slider.maxValue = 100;
        // The clip name is what the printed line shows, for example "sound death at (0, 0, 0)".
        Set(controller, "onDeathSound", new AudioClip { name = "death" });

        GameObject coins = new GameObject("Coins");
        coins.AddComponent<CoinCounter>().CoinCollection = coins.AddComponent<TMP_Text>();
        new GameObject("GameManager").AddComponent<GameManager>();

        GameObject pause = new GameObject("PauseMenu");
        PauseMenu pauseMenu = pause.AddComponent<PauseMenu>();
        Set(pauseMenu, "artifactCollection", pause.AddComponent<TMP_Text>());
        pauseMenu.pauseMenuUI = new GameObject("PauseMenuUI");
        SceneChanger changer = pause.AddComponent<SceneChanger>();
        // Parenting under PauseMenuUI makes these buttons inactive while it is hidden. Host only
        // finds active objects, so a click on them fails until the menu shows.
        AddButton("Resume", pauseMenu.Resume).transform.parent = pauseMenu.pauseMenuUI.transform;
        AddButton("Quit", pauseMenu.quitGame).transform.parent = pauseMenu.pauseMenuUI.transform;
        AddButton("Reset", changer.resetGame).transform.parent = pauseMenu.pauseMenuUI.transform;
        pauseMenu.pauseMenuUI.SetActive(false);

        // This makes Coin1, Coin2, Artifact1 and Artifact2, the names that input words and tests
        // refer to.
        for (int i = 1; i <= 2; i++)
        {
            CoinCollection coin = Add<CoinCollection>("Coin" + i);
            coin.value = 1;
            Set(coin, "pickUpSound", new AudioClip { name = "coin" });
            Add<ArtifactCollection>("Artifact" + i).value = 1;
        }
        Add<HealthPotion>("HealthPotion");
        Add<ShieldPotion>("ShieldPotion");
        Add<SpeedPotion>("SpeedPotion");

        horseEnemy horse = Add<horseEnemy>("Horse");
        horse.speed = 3;
        horse.gameObject.AddComponent<Rigidbody2D>();
        KnightEnemy knight = Add<KnightEnemy>("Knight");
        knight.speed = 2;
        knight.gameObject.AddComponent<Rigidbody2D>();
        knight.transform.localScale = new Vector3(3f, 3f, 3f);
        Add<LevelEnd>("LevelEnd");
        new GameObject("SceneInfo").AddComponent<SceneInfo>();
    }

    /// <summary>An object with a collider and the script.</summary>
    static T Add<T>(string name) where T : MonoBehaviour, new()
    {
        // Trigger and collide words look up a Collider2D by object name, so every object made here
        // needs one to be reachable.
        GameObject o = new GameObject(name);
        o.AddComponent<Collider2D>();
        return o.AddComponent<T>();
    }

    /// <summary>
    /// Because of params, a button can get zero or more listeners. The GameObject is returned so
    /// that the caller can parent it.
    /// </summary>
    static GameObject AddButton(string name, params UnityAction[] calls)
    {
        GameObject o = new GameObject(name);
        Button button = o.AddComponent<Button>();
        foreach (UnityAction call in calls)
        {
            button.onClick.AddListener(call);
        }
        return o;
    }

    /// <summary>Fills a [SerializeField] private field, as Unity does from the scene.</summary>
    static void Set(object script, string field, object value)
    {
        // Only instance non-public fields are searched, so a public field of that name would not
        // be found.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
