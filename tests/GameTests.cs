/*
 * These xUnit tests drive the example's scenes through Host.Run with a string of input lines, one
 * frame per line. They then read the printed output: "load" lines, sound lines and each frame's
 * screen line of "name#id" entries with what each entry's components show. The tests in this class
 * share static state: the host's lists, script statics, Time.timeScale and the PlayerPrefs file.
 * They rely on xUnit running the tests of one class one after another.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Feeds lines to the example's scenes, as a player types them, and reads the printed screen.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Host.scenes is static and AddScene only appends, so the scenes are registered once for the
    /// whole class.
    /// </summary>
    static GameTests()
    {
        Program.AddScenes();
    }

    /// <summary>A new start of the program from GameStart; returns every printed line.</summary>
    static List<string> Run(params string[] lines)
    {
        // Host.Run clears its own lists but not the scripts' static fields, so these two are reset
        // to give each test a fresh start.
        PauseMenu.GameIsPaused = false;
        CharController.setHealth(100);
        StringWriter output = new StringWriter();
        Host.Run(new StringReader(string.Concat(lines.Select(l => l + "\n"))), output);
        // WriteLine may end lines with \r\n, so the \r is trimmed before lines are compared.
        return output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).ToList();
    }

    /// <summary>Plays into level1: the given lines are frames 3 on.</summary>
    static List<string> Level(params string[] lines)
    {
        // Frame 1 clicks Play, and level1 is built at that frame's end. Frame 2 runs the level's
        // Start, so the caller's lines begin at frame 3.
        return Run(new[] { "click=Play", "" }.Concat(lines).ToArray());
    }

    static string Screen(List<string> output, int frame)
    {
        return output.Single(l => l.StartsWith($"frame {frame} "));
    }

    /// <summary>What the object shows on that frame's screen; null where it is not there.</summary>
    static string Shown(List<string> output, int frame, string name)
    {
        // The text is what follows "name#id" up to the next "|". Null means the object is absent
        // or inactive, because the screen lists only active objects, and "" means it shows
        // nothing.
        Match match = Regex.Match(Screen(output, frame), $@"\| {name}#\d+([^|]*)");
        return match.Success ? match.Groups[1].Value.Trim() : null;
    }

    [Fact]
    public void MenuButtonsLoadTheirScenes()
    {
        // By the last frame level1 is loaded with its pause menu hidden, so the Resume button is
        // inactive and the click is refused.
        List<string> output = Run("click=Difficulty", "click=Back", "click=Settings", "click=Back", "click=Play", "click=Resume");
        Assert.Equal(new[] { "load GameStart", "load difficultySelect", "load GameStart", "load Settings", "load GameStart", "load level1" },
            output.Where(l => l.StartsWith("load ")));
        Assert.Contains("can't use click=Resume: no active Resume with a Button", output);
    }

    [Fact]
    public void ChosenDifficultySetsTheStartingHealthThroughDeath()
    {
        Assert.Equal("50/50", Shown(Run("click=Difficulty", "click=Medium", ""), 3, "HealthBar"));
        // The death barrier touch in frame 4 reloads level1, and frame 5 still shows 25/25, so the
        // chosen difficulty outlasts the reload.
        List<string> output = Run("click=Difficulty", "click=Hard", "", "touch=Player:DeathBarrier", "");
        Assert.Equal("25/25", Shown(output, 3, "HealthBar"));
        Assert.Equal("25/25", Shown(output, 5, "HealthBar"));
    }

    [Fact]
    public void VolumeIsShownSavedAndLoadedByANewRun()
    {
        // No saved file is left, so the first run shows the starting volume text of "100".
        File.Delete("PlayerPrefs.txt");
        List<string> output = Run("click=Settings", "", "slide=Volume:0.456");
        Assert.Equal("\"100\"", Shown(output, 2, "VolumeText"));
        Assert.Equal("\"46\"", Shown(output, 3, "VolumeText"));
        Assert.Contains("volume 0.456", output);

        // The second run reads the file written by the first, so the slider starts at 0.456.
        output = Run("click=Settings", "");
        Assert.Equal("0.456/1", Shown(output, 2, "Volume"));
        Assert.Equal("\"46\"", Shown(output, 2, "VolumeText"));
    }

    [Fact]
    public void WalkingFacesTheWayOfTravel()
    {
        List<string> output = Level("Horizontal=-1", "Horizontal=-1", "Horizontal=1");
        Assert.Equal("scale=(-1, 1, 1) v=(-5, 0) g=3", Shown(output, 3, "Player"));
        Assert.Equal("scale=(-1, 1, 1) v=(-5, 0) g=3 Run", Shown(output, 4, "Player"));
        Assert.Equal("v=(5, 0) g=3 Run", Shown(output, 5, "Player"));
    }

    [Fact]
    public void JumpOnlyFromTheGround()
    {
        // The Jump in frame 5 has no ground touch. The stub body keeps its set velocity, so 20
        // stays.
        List<string> output = Level("Jump", "touch=Player:Ground Jump", "Jump");
        Assert.Equal("v=(0, 0) g=3", Shown(output, 3, "Player"));
        Assert.Equal("v=(0, 20) g=3 Jump", Shown(output, 4, "Player"));
        Assert.Equal("v=(0, 20) g=3 Jump", Shown(output, 5, "Player"));
    }

    [Fact]
    public void ClimbingALadderLiftsWithoutGravity()
    {
        List<string> output = Level("touch=Player:Ladder Vertical=1", "");
        Assert.Equal("v=(0, 5) g=0 Climb", Shown(output, 3, "Player"));
        Assert.Equal("v=(0, 5) g=3", Shown(output, 4, "Player"));
    }

    [Fact]
    public void AttackCostsHealthAndShieldAndBlockShows()
    {
        List<string> output = Level("Attack", "Block");
        Assert.Equal("v=(0, 0) g=3 Attack", Shown(output, 3, "Player"));
        Assert.Equal("75/100", Shown(output, 3, "HealthBar"));
        Assert.Equal("35/100", Shown(output, 3, "ShieldBar"));
        Assert.Equal("v=(0, 0) g=3 Block", Shown(output, 4, "Player"));
    }

    [Fact]
    public void HazardEnemyAndDeathBarrierHurtUntilDeathReloadsTheLevel()
    {
        // The lines checked after the frame 4 screen are printed during frame 5. The death sound
        // and the load come before frame 5's screen.
        List<string> output = Level("touch=Player:Hazard", "touch=Player:Enemy", "touch=Player:DeathBarrier touch=Player:Hazard", "");
        Assert.Equal("80/100", Shown(output, 3, "HealthBar"));
        Assert.Equal("35/100", Shown(output, 3, "ShieldBar"));
        Assert.Equal("60/100", Shown(output, 4, "HealthBar"));
        Assert.Equal("0/100", Shown(output, 4, "ShieldBar"));
        Assert.Equal(new[] { "sound death at (0, 0, 0)", "load level1" }, output.SkipWhile(l => !l.StartsWith("frame 4 ")).Skip(1).Take(2));
        Assert.Equal("100/100", Shown(output, 6, "HealthBar"));
    }

    [Fact]
    public void PotionsHealToTheCapRefillAnEmptyShieldAndSpeedUp()
    {
        // All three potions are triggered in frame 4. A destroy takes effect at frame end, before
        // the screen is printed, so HealthPotion is already gone on frame 4's screen.
        List<string> output = Level("touch=Player:Enemy", "trigger=Player:HealthPotion trigger=Player:ShieldPotion trigger=Player:SpeedPotion", "Horizontal=1");
        Assert.Equal("80/100", Shown(output, 3, "HealthBar"));
        Assert.Equal("100/100", Shown(output, 4, "HealthBar"));
        Assert.Equal("5/100", Shown(output, 4, "ShieldBar"));
        Assert.Null(Shown(output, 4, "HealthPotion"));
        Assert.Equal("v=(6, 0) g=3", Shown(output, 5, "Player"));
    }

    [Fact]
    public void OnlyThePlayerPicksUpCoins()
    {
        // The Knight's trigger leaves Coin2 in place, showing nothing.
        List<string> output = Level("trigger=Player:Coin1", "trigger=Knight:Coin2");
        Assert.Contains("sound coin at (0, 0, 0)", output);
        Assert.Null(Shown(output, 3, "Coin1"));
        Assert.Equal("\"Coins: 1\"", Shown(output, 4, "Coins"));
        Assert.Equal("", Shown(output, 4, "Coin2"));
    }

    [Fact]
    public void PickedUpArtifactsAreCounted()
    {
        List<string> output = Level("trigger=Player:Artifact1 trigger=Player:Artifact2");
        Assert.Equal("\"Artifacts: 2\"", Shown(output, 3, "PauseMenu"));
        Assert.Null(Shown(output, 3, "Artifact1"));
    }

    [Fact]
    public void EnemiesTurnAtATriggerAndDieInACollision()
    {
        // Coin2 is only something for the enemies to trigger on. Turning flips the sign of the x
        // scale, giving -1 and -3.
        List<string> output = Level("trigger=Horse:Coin2 trigger=Knight:Coin2", "collide=Player:Horse");
        Assert.Equal("scale=(-1, 1, 1) v=(-3, 0) g=1", Shown(output, 3, "Horse"));
        Assert.Equal("scale=(-3, 3, 3) v=(-2, 0) g=1", Shown(output, 3, "Knight"));
        Assert.Null(Shown(output, 4, "Horse"));
    }

    [Fact]
    public void LevelEndLoadsTheNextLevelAfterOneSecond()
    {
        // With 100 ms a frame, a one-second wait begun in frame 3 (clock 300) ends at clock 1300,
        // which is frame 13. A load asked for then is done before that frame's screen is printed.
        List<string> output = Level(new[] { "trigger=Player:LevelEnd" }.Concat(Enumerable.Repeat("", 10)).ToArray());
        Assert.StartsWith("frame 12 level1 ", Screen(output, 12));
        Assert.StartsWith("frame 13 level2 ", Screen(output, 13));
    }

    [Fact]
    public void EscapePausesResumeHidesTheMenuAndQuitGoesToGameStart()
    {
        // Quit in frame 6 loads GameStart before frame 6's screen. Time.timeScale is static, so
        // the value left by the final Escape is still visible after the run.
        List<string> output = Level("Escape", "click=Resume", "Escape", "click=Quit", "click=Play", "", "Escape");
        Assert.Equal("", Shown(output, 3, "Resume"));
        Assert.Null(Shown(output, 4, "PauseMenuUI"));
        Assert.Equal("", Shown(output, 5, "Quit"));
        Assert.StartsWith("frame 6 GameStart ", Screen(output, 6));
        Assert.Equal("", Shown(output, 9, "Resume"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void SceneInfoIsKeptThroughAReloadAndGoneOnLeaving()
    {
        List<string> output = Level("touch=Player:DeathBarrier", "", "Escape", "click=Quit", "");
        string kept = Regex.Match(Screen(output, 2), @"SceneInfo#\d+").Value;
        // Ids are never reused, so a single match with the frame 2 id shows that the same
        // SceneInfo object came through the reload.
        Assert.Equal(new[] { kept }, Regex.Matches(Screen(output, 4), @"SceneInfo#\d+").Select(m => m.Value));
        Assert.Null(Shown(output, 7, "SceneInfo"));
    }

    [Fact]
    public void ResetStartsLevel1OverWithANewSceneInfo()
    {
        List<string> output = Level("trigger=Player:Coin1", "Escape", "click=Reset", "");
        string first = Regex.Match(Screen(output, 2), @"SceneInfo#\d+").Value;
        // The load line is printed just before frame 5's screen, so Reset loads level1 in the
        // frame it is clicked.
        Assert.Equal("load level1", output[output.IndexOf(Screen(output, 5)) - 1]);
        Assert.Single(Regex.Matches(Screen(output, 6), @"SceneInfo#\d+"), m => m.Value != first);
        Assert.Equal("\"Coins: 0\"", Shown(output, 6, "Coins"));
    }
}
