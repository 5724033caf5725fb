/*
 * Drives game scripts through Program.Main words against the stub engine, then checks the static
 * state they leave: the loaded scene, Time.timeScale, PlayerPrefs, the ad counter, objects' active
 * flags and the loaded script's fields. Because all that state is static, parallel runs are turned
 * off and the constructor clears the scene and restarts time before each test. PlayerPrefs and
 * Advertisement.shown carry over, so tests set the keys they read and compare ads as a difference.
 * Play<T> loads a script under a name, Play goes on with the current subject, and Field and Body
 * read objects back by name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// LoadScene empties the object list and drops started scripts and waiting coroutines;
    /// Time.frameCount keeps counting across tests.
    /// </summary>
    public GameTests()
    {
        SceneManager.LoadScene("test");
        Time.timeScale = 1;
    }

    /// <summary>
    /// The word is Type:name, so the object takes the given name and shares GameObject fields with
    /// any object that already has those names.
    /// </summary>
    static T Play<T>(string name, params string[] words) where T : MonoBehaviour
    {
        Program.Main(new[] { typeof(T).Name + ":" + name }.Concat(words).ToArray());
        return (T)Program.script;
    }

    /// <summary>
    /// The words go to whatever subject and script the last load left.
    /// </summary>
    static void Play(params string[] words)
    {
        Program.Main(words);
    }

    /// <summary>
    /// Reads a GameObject field of the current script by reflection; a field of any other type
    /// fails the cast.
    /// </summary>
    static GameObject Field(string name)
    {
        return (GameObject)Program.script.GetType().GetField(name).GetValue(Program.script);
    }

    /// <summary>
    /// Returns the first scene object with that name, so each player in a test needs a name of its
    /// own.
    /// </summary>
    static Rigidbody2D Body(string name)
    {
        return SceneManager.objects.First(o => o.name == name).GetComponent<Rigidbody2D>();
    }

    [Theory]
    [InlineData("1player", "lvl", false)]
    [InlineData("2player", "lvl1", false)]
    [InlineData("info", "info", false)]
    [InlineData("magaz", "shop", false)]
    [InlineData("12", "menu", false)]
    [InlineData("mis1", "mis1", false)]
    [InlineData("mis2", "mis2", false)]
    [InlineData("mis3", "mis3", false)]
    [InlineData("mis4", "mis4", false)]
    [InlineData("mis5", "mis5", false)]
    [InlineData("mis6", "mis6", false)]
    [InlineData("restart", "lvl", true)]
    [InlineData("restart1", "mis1", true)]
    [InlineData("restart2", "mis2", true)]
    [InlineData("restic", "mis3", true)]
    [InlineData("restart34", "mis4", false)]
    [InlineData("restart19", "mis5", false)]
    [InlineData("restart193", "mis6", false)]
    [InlineData("restart13", "lvl1", true)]
    [InlineData("home", "menu", true)]
    public void TapOnAMenuButtonLoadsItsScene(string button, string scene, bool timeRuns)
    {
        // The load runs one frame. MenuItem1 is then hidden and time stopped, so the asserts show
        // only what the tap itself turns on and restarts.
        Buttons buttons = Play<Buttons>(button);
        buttons.MenuItem1.SetActive(false);
        Time.timeScale = 0;
        Play("tap");
        Assert.Equal(scene, SceneManager.loadedScene);
        Assert.Equal(timeRuns ? 1 : 0, Time.timeScale);
        // Only home is expected to bring MenuItem1 back; MenuItem4 is expected active for every
        // other button and inactive for home.
        Assert.Equal(button == "home", buttons.MenuItem1.activeSelf);
        Assert.Equal(button != "home", buttons.MenuItem4.activeSelf);
    }

    [Fact]
    public void SoundSwitchFlipsTheSavedChoiceAndItsObjects()
    {
        PlayerPrefs.SetString("zvuk", "yes");
        Buttons sound = Play<Buttons>("zvuk");
        // With zvuk saved as yes, m_off starts hidden. Each tap flips the saved word and swaps
        // m_off against the five sound objects.
        Assert.False(sound.m_off.activeSelf);
        Play("tap");
        Assert.Equal("no", PlayerPrefs.GetString("zvuk"));
        Assert.True(sound.m_off.activeSelf);
        Assert.False(sound.SoundOnButton.activeSelf || sound.audio.activeSelf || sound.neaudio.activeSelf || sound.nopa.activeSelf || sound.nopik.activeSelf);
        Play("tap");
        Assert.Equal("yes", PlayerPrefs.GetString("zvuk"));
        Assert.False(sound.m_off.activeSelf);
        Assert.True(sound.SoundOnButton.activeSelf && sound.audio.activeSelf && sound.neaudio.activeSelf && sound.nopa.activeSelf && sound.nopik.activeSelf);
    }

    [Fact]
    public void SoundSavedAsNoStaysOffAtStart()
    {
        PlayerPrefs.SetString("zvuk", "no");
        Buttons sound = Play<Buttons>("zvuk");
        Assert.False(sound.SoundOnButton.activeSelf || sound.audio.activeSelf || sound.nopik.activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndPause1BringsTheGameBack()
    {
        Time.timeScale = 0;
        Buttons resume = Play<Buttons>("pause1", "tap");
        Assert.Equal(1, Time.timeScale);
        Assert.False(resume.panelka.activeSelf || resume.pause1.activeSelf || resume.MenuItem4.activeSelf || resume.MenuItem12.activeSelf);
        // The second load's fields resolve to the same named objects, so resume's fields show what
        // the pause tap did.
        Play<Buttons>("pause", "tap");
        Assert.Equal(0, Time.timeScale);
        Assert.True(resume.panelka.activeSelf && resume.pause1.activeSelf && resume.MenuItem4.activeSelf && resume.MenuItem12.activeSelf);
        Assert.False(resume.pause.activeSelf || resume.MenuItem1.activeSelf || resume.MenuItem9.activeSelf);
    }

    [Fact]
    public void StopeddAndStopeeLetTimeRun()
    {
        Time.timeScale = 0;
        Buttons overlay = Play<Buttons>("stopedd");
        // pause is hidden first, so its return shows that the tap itself made it visible.
        overlay.pause.SetActive(false);
        Play("tap");
        Assert.Equal(1, Time.timeScale);
        Assert.True(overlay.pause.activeSelf);
        Assert.False(overlay.ResumeOverlay.activeSelf);
        Time.timeScale = 0;
        Play<Buttons>("stopee", "tap");
        Assert.Equal(1, Time.timeScale);
        Assert.False(overlay.panelka1.activeSelf);
    }

    [Fact]
    public void PanelButtonsShowAndHidePanels()
    {
        // The three loads share panelka, the NoticeItem objects and ShopPanel by name.
        Buttons panels = Play<Buttons>("stop", "tap");
        Assert.False(panels.panelka.activeSelf);
        Play<Buttons>("mission", "tap");
        Assert.True(panels.panelka.activeSelf);
        Assert.False(panels.NoticeItem1.activeSelf || panels.NoticeItem2.activeSelf || panels.NoticeItem3.activeSelf || panels.NoticeItem4.activeSelf || panels.NoticeItem5.activeSelf);
        Play<Buttons>("stope", "tap");
        Assert.False(panels.ShopPanel.activeSelf);
    }

    [Theory]
    [InlineData("ozenka", "https://play.google.com/store/apps/details?id=com.DraviLio.DodgeDangers")]
    [InlineData("vk", "https://vk.com/sample_developer")]
    public void LinkButtonsOpenTheirPages(string button, string url)
    {
        // Application.openedURL keeps only the last link, so only the most recent tap is checked.
        Play<Buttons>(button, "tap");
        Assert.Equal(url, Application.openedURL);
    }

    [Fact]
    public void ButtonTurnsRedUnderTheFinger()
    {
        Buttons button = Play<Buttons>("info");
        // The messages go straight to the subject, with no frame between them; the sprite must be
        // the very object held in layer_red or layer_blue.
        Program.subject.SendMessage("OnMouseDown");
        Assert.Same(button.layer_red, Program.subject.GetComponent<SpriteRenderer>().sprite);
        Program.subject.SendMessage("OnMouseUp");
        Assert.Same(button.layer_blue, Program.subject.GetComponent<SpriteRenderer>().sprite);
    }

    [Theory]
    [InlineData("MoveScript", "hit:op")]
    [InlineData("MoveScript10", "touch:op")]
    public void EndlessRunMovesScoresAndEndsOnOp(string script, string op)
    {
        PlayerPrefs.SetInt("Coin", 5);
        PlayerPrefs.SetInt("Score", 0);
        // Horizontal -1 and a Jump press are expected to give velocity (-15, 12) and a 180 turn.
        // Touching coin and co should take Coin from 5 to 7 and the score from 0 to 4. The op
        // contact, a hit or a touch depending on the script, should end the run with time stopped
        // and the HUD hidden.
        Play(script, "axis:Horizontal=-1", "press:Jump", "touch:coin", "touch:co", op, "axis:Horizontal=0");
        dynamic player = Program.script;
        Animator animator = Program.subject.GetComponent<Animator>();
        Assert.Equal(-15, Program.subject.GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(12, Program.subject.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Equal(180, Program.subject.transform.localRotation.eulerAngles.y);
        Assert.Equal(1, animator.parameters["popka"]);
        Assert.Equal(true, animator.parameters["dies"]);
        Assert.Equal("4", (string)player.ScoreText.text);
        Assert.Equal("7", (string)player.cooo1.text);
        Assert.Equal(7, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(4, PlayerPrefs.GetInt("Score"));
        // Neither pickup may be left in the scene, although Step created both of them.
        Assert.DoesNotContain(SceneManager.objects, o => o.tag == "coin" || o.tag == "co");
        Assert.Equal(0, Time.timeScale);
        Assert.False((bool)player.HudPanel.activeSelf);
    }

    [Fact]
    public void BestScoreIsNeverLowered()
    {
        PlayerPrefs.SetInt("Score", 9);
        // A lower run must not overwrite the saved 9.
        Play("MoveScript", "touch:co", "hit:op");
        Assert.Equal(9, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void NoJumpWhileRisingOrFalling()
    {
        Play("MoveScript");
        // The velocity is set directly after the load's frame, so the jump's frame sees a falling
        // body.
        Program.subject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -3);
        Play("press:Jump");
        Assert.Equal(-3, Program.subject.GetComponent<Rigidbody2D>().velocity.y);
    }

    [Theory]
    [InlineData("MoveScript", 1)]
    [InlineData("MoveScript10", 0)]
    public void OneAdInThreeGameOvers(string script, int ads)
    {
        int shown = Advertisement.shown;
        // Three game overs in a row should give one ad for MoveScript and none for MoveScript10.
        // The counter is static, so only its increase is compared.
        Play(script, "hit:op", script, "hit:op", script, "hit:op");
        Assert.Equal(shown + ads, Advertisement.shown);
    }

    [Fact]
    public void CoinMissionStopsTimeAtStartAndWinsAtTen()
    {
        MoveScript1 mission = Play<MoveScript1>("player");
        // The mission is expected to stop time on its first frame; the test hides panelk and
        // BonusPanel and restarts time before collecting.
        Assert.Equal(0, Time.timeScale);
        mission.panelk.SetActive(false);
        mission.BonusPanel.SetActive(false);
        Time.timeScale = 1;
        // Nine coin touches and one co touch, each followed by a frame, should reach 10 and win.
        Play(Enumerable.Repeat("touch:coin", 9).Append("touch:co").ToArray());
        Assert.Equal("10", mission.scorrr.text);
        Assert.True(mission.panelk.activeSelf && mission.BonusPanel.activeSelf);
        Assert.False(mission.MainPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData("MoveScript3", "touch:co", 15, "winRoot")]
    [InlineData("MoveScript4", "touch:coin", 15, "winRoot")]
    [InlineData("MoveScript6", "touch:coin", 300, "panelk")]
    public void CoinMissionWinsAtItsTargetAndNotBefore(string script, string coin, int target, string win)
    {
        Play(script);
        Time.timeScale = 1;
        Field("panelk").SetActive(false);
        Field(win).SetActive(false);
        // One short of the target, nothing may show and time must still run; the last pickup must
        // show both panels and stop time.
        Play(Enumerable.Repeat(coin, target - 1).ToArray());
        Assert.False(Field("panelk").activeSelf || Field(win).activeSelf);
        Assert.Equal(1, Time.timeScale);
        Play(coin);
        Assert.True(Field("panelk").activeSelf && Field(win).activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData("MoveScript1", "hit:op", "GameOverOverlay", "HudPanel")]
    [InlineData("MoveScript3", "touch:op", "retryPanel", "gameplayRoot")]
    [InlineData("MoveScript4", "hit:op", "retryPanel", "gameplayRoot")]
    [InlineData("MoveScript6", "hit:op", "retryPanel", "gameplayRoot")]
    [InlineData("MoveScript100", "touch:op", "retryPanel", "gameplayRoot")]
    [InlineData("MoveScript200", "hit:op", "retryPanel", "gameplayRoot")]
    public void OpEndsTheGame(string script, string op, string overlay, string hud)
    {
        Play(script);
        Time.timeScale = 1;
        // Both objects are hidden first, so their showing is caused by the op contact.
        Field("panel").SetActive(false);
        Field(overlay).SetActive(false);
        Play(op);
        Assert.True(Field("panel").activeSelf && Field(overlay).activeSelf);
        Assert.False(Field(hud).activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SurvivalMissionStopsTimeAtStartAndEndsOnOp()
    {
        MoveScript2 survivor = Play<MoveScript2>("player");
        Assert.Equal(0, Time.timeScale);
        survivor.retryPanel.SetActive(false);
        Time.timeScale = 1;
        Play("axis:Horizontal=1", "press:Jump");
        Assert.Equal(15, Body("player").velocity.x);
        Assert.Equal(12, Body("player").velocity.y);
        Play("touch:op");
        Assert.Equal(0, Time.timeScale);
        Assert.True(survivor.retryPanel.activeSelf);
        Assert.False(survivor.gameplayRoot.activeSelf);
        Assert.Equal(true, Program.subject.GetComponent<Animator>().parameters["dies"]);
    }

    [Theory]
    [InlineData("timer")]
    [InlineData("timic")]
    public void CountdownEndsTheGameBelowZero(string script)
    {
        // No frame runs between the load and time=0.5, so the value is set before Start. After
        // that come 1 frame after the assignment, 18 for the wait and 1 after it: 20 × 1/60 ≈ 0.33
        // s. Counting down from 0.5, the label should show between 0.1 and 0.3.
        Play(script, "time=0.5", "wait:0.3");
        dynamic countdown = Program.script;
        countdown.endPanel.SetActive(false);
        countdown.winRoot.SetActive(false);
        Assert.InRange(float.Parse((string)countdown.timeLabel.text), 0.1f, 0.3f);
        Assert.Equal(1, Time.timeScale);
        // 19 more frames, about 0.32 s, take the count below zero.
        Play("wait:0.3");
        Assert.True((bool)countdown.endPanel.activeSelf && (bool)countdown.winRoot.activeSelf);
        Assert.False((bool)countdown.gameplayRoot.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void StoppedTimeHoldsTheCountdown()
    {
        echeodintimer countdown = Play<echeodintimer>("clock", "time=0.1");
        countdown.TimeUpPanel.SetActive(false);
        float left = countdown.time;
        Time.timeScale = 0;
        // Stopped time makes deltaTime 0, so 61 frames must leave time unchanged. The 13 frames of
        // wait:0.2 then pass about 0.22 s, more than the 0.1 left.
        Play("wait:1");
        Assert.Equal(left, countdown.time);
        Assert.False(countdown.TimeUpPanel.activeSelf);
        Time.timeScale = 1;
        Play("wait:0.2");
        Assert.True(countdown.TimeUpPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TwoPlayersMoveOnTheirOwnControls()
    {
        // The second load makes two the subject, so touch:co reaches only two. Both bodies are
        // expected at x -15 once Horizontal and Horizontall are -1. Only two jumps on Jump1, only
        // one turns to 180, and two's touch:co should give popa 2 and score 3.
        Play("MoveScript200:one", "MoveScript100:two", "axis:Horizontal=-1", "axis:Horizontall=-1", "press:Jump1", "touch:co");
        Assert.Equal(-15, Body("one").velocity.x);
        Assert.Equal(0, Body("one").velocity.y);
        Assert.Equal(180, SceneManager.objects.First(o => o.name == "one").transform.localRotation.eulerAngles.y);
        Assert.Equal(-15, Body("two").velocity.x);
        Assert.Equal(12, Body("two").velocity.y);
        Assert.Equal(0, Program.subject.transform.localRotation.eulerAngles.y);
        Assert.Equal(2, Program.subject.GetComponent<Animator>().parameters["popa"]);
        Assert.Equal(3, ((MoveScript100)Program.script).score);
    }

    [Fact]
    public void HazardWavesStartAfterStartWaitAndHoldWhileTimeStops()
    {
        // The field words set the wave before the first frame. Then 1 + 54 + 1 = 56 frames, about
        // 0.93 s, stay under startWait 1, and the 13 frames that follow pass it.
        Play("GameControlle", "hazardCount=2", "spawnValues=6,5,0", "spawnWave=0.5", "waveWait=1", "startWait=1", "wait:0.9");
        Assert.Empty(Hazards());
        Play("wait:0.2");
        Assert.Single(Hazards());
        Play("wait:0.5");
        Assert.Equal(2, Hazards().Length);
        // deltaTime is 0 during wait:5, so no WaitForSeconds in the stub runs down and the count
        // must stay at 2.
        Time.timeScale = 0;
        Play("wait:5");
        Assert.Equal(2, Hazards().Length);
        Time.timeScale = 1;
        Play("wait:1.5");
        Assert.Equal(3, Hazards().Length);
    }

    [Fact]
    public void HazardsSpawnAcrossTheWidthAtTheTop()
    {
        // All 40 are expected within the 20 s wait, at y 5, with x spread within ±6 on both sides
        // of zero.
        Play("GameControlle", "hazardCount=40", "spawnValues=6,5,0", "spawnWave=0.5", "waveWait=5", "wait:20");
        Assert.Equal(40, Hazards().Length);
        Assert.All(Hazards(), h => Assert.InRange(h.x, -6, 6));
        Assert.All(Hazards(), h => Assert.Equal(5, h.y));
        Assert.Contains(Hazards(), h => h.x < 0);
        Assert.Contains(Hazards(), h => h.x > 0);
    }

    static Vector3[] Hazards()
    {
        // The stub's Instantiate names each copy of an object named hazard as hazard(Clone).
        return SceneManager.objects.Where(o => o.name == "hazard(Clone)").Select(o => o.transform.position).ToArray();
    }

    [Theory]
    [InlineData("gr", true)]
    [InlineData("coin", true)]
    [InlineData("co", true)]
    [InlineData("op", true)]
    [InlineData("Player", false)]
    public void HazardIsDestroyedByItsTags(string tag, bool destroyed)
    {
        // The stub's Destroy drops the object from the scene list at once, which the assert reads.
        Play("CollisionDestroyer:hazard", "hit:" + tag);
        Assert.Equal(destroyed, !SceneManager.objects.Contains(Program.subject));
    }

    [Fact]
    public void CubeDragsPersAndPullsItBackIntoTheLane()
    {
        Cube cube = Play<Cube>("cube");
        cube.pers.transform.position = new Vector3(-6, 2);
        Input.mousePosition = new Vector3(100, 100);
        // The pointer will move by (3, 200) while pers is expected to go from (-6, 2) to (-3, 0);
        // the cursor is expected to stay hidden between press and release.
        Program.subject.SendMessage("OnMouseDown");
        Assert.False(Cursor.visible);
        Input.mousePosition = new Vector3(103, 300);
        Program.subject.SendMessage("OnMouseDrag");
        Assert.Equal(-3, cube.pers.transform.position.x);
        Assert.Equal(0, cube.pers.transform.position.y);
        Program.subject.SendMessage("OnMouseUp");
        Assert.True(Cursor.visible);
        // Each direct 0.05 s frame is expected to move pers by 0.5, from -3 to -3.5 and from -20
        // to -19.5, and to leave -10 where it is.
        SceneManager.RunFrame(0.05f);
        Assert.Equal(-3.5f, cube.pers.transform.position.x, 0.001f);
        cube.pers.transform.position = new Vector3(-20, 0);
        SceneManager.RunFrame(0.05f);
        Assert.Equal(-19.5f, cube.pers.transform.position.x, 0.001f);
        cube.pers.transform.position = new Vector3(-10, 0);
        SceneManager.RunFrame(0.05f);
        Assert.Equal(-10, cube.pers.transform.position.x);
    }

    [Theory]
    [InlineData("MaxScore", "Score")]
    [InlineData("Maxssc", "Scor")]
    [InlineData("coins", "Coin")]
    public void TotalsShowTheSavedValues(string script, string key)
    {
        PlayerPrefs.SetInt(key, 42);
        Play(script);
        // The script is expected to write the 42 saved under its key into the Text that Load gave
        // its object.
        Assert.Equal("42", Program.subject.GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void ShopPanelSwapsThePlayersAndTheOverlay()
    {
        // The object is named ShopPanel, so the Buttons loaded next finds it for its ShopPanel
        // field. The stope tap is then expected to hide allplayer and show GameplayOverlay.
        magaz shop = Play<magaz>("ShopPanel");
        Assert.True(shop.allplayer.activeSelf);
        Assert.False(shop.GameplayOverlay.activeSelf);
        Play<Buttons>("stope", "tap");
        Assert.False(shop.allplayer.activeSelf);
        Assert.True(shop.GameplayOverlay.activeSelf);
    }

    [Theory]
    [InlineData(351, true)]
    [InlineData(350, false)]
    public void KupitIsReadyOnlyAbove350Coins(int coins, bool ready)
    {
        // 351 coins are expected to mark kupit as ready, and 350 to show the buy prompt instead.
        PlayerPrefs.SetInt("Coin", coins);
        ShopBuyButton buy = Play<ShopBuyButton>("kupit", "tap");
        Assert.Equal(ready, buy.ReadyToBuyMark.activeSelf);
        Assert.Equal(!ready, buy.BuyPrompt.activeSelf);
    }
}
