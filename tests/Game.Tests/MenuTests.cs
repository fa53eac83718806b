/*
 * Drives the main menu through the base test's scripted commands (frames, taps, touches, keys and
 * prefs), then checks the recorded GUI draws, sounds, loaded scene, PlayerPrefs and OpenFeint and
 * ad-banner calls. One test builds two Session objects over a shared saves file to show that prefs
 * written in one run are read by the next.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void M1_menu_screen_draws_its_buttons_and_Play_opens_the_grid()
    {
        Do("frames 1");
        // Each style must be drawn exactly once, so a duplicate draw fails just as a missing one
        // does.
        foreach (string style in new[] { "logo", "skinPlay", "skinScore", "skinExit", "skinMoreGames", "soundOnSkin", "musicOn" })
            Assert.Single(Drawn(style));
        // Tapping Play replaces the menu with the level grid: menuSelect is drawn, the Play button
        // is gone and the click sound is recorded.
        Do("tap 240 388");
        Assert.Single(Drawn("menuSelect"));
        Assert.Empty(Drawn("skinPlay"));
        Assert.True(Played("btnclicked"));
    }

    [Fact]
    public void M2_level_grid_unlocks_up_to_maxLvl_and_a_cell_starts_its_level()
    {
        // With maxLvl 2 the grid enables cells 1 to 3, one past the highest stored level, and its
        // 72 buttons are labelled 01 to 72 in order.
        Do("pref maxLvl 2", "tap 240 388");
        var cells = GUI.calls.Where(c => c.kind == "Button").ToList();
        Assert.Equal(72, cells.Count);
        Assert.Equal(Enumerable.Range(1, 72).Select(i => i.ToString("00")), cells.Select(c => c.text));
        Assert.Equal(3, cells.Count(c => c.enabled));
        // This tap hits the third cell of the first row, so it shows the loading skin, loads
        // Scene3 and stores level 3 with 3 lives.
        Do("tap 305 65");
        Assert.Single(Drawn("skinLoading"));
        Assert.Equal("Scene3", Engine.loadedLevelName);
        Assert.Equal(3, PlayerPrefs.GetInt("lvlCurent"));
        Assert.Equal(3, PlayerPrefs.GetInt("lives"));
    }

    [Fact]
    public void M2_saved_values_outlive_a_run_in_the_saves_file()
    {
        // A random temp path gives this test its own saves file, and the finally block deletes it
        // even when an assert fails.
        string saves = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        try
        {
            var first = new Session(output, saves);
            first.Run("pref maxLvl 5");
            first.Run("pref time 3600.5");
            // The second session reads what the first one wrote: maxLvl 5 enables six cells, and
            // starting cell 01 then running one frame records exactly one achievement call.
            var second = new Session(output, saves);
            second.Run("tap 240 388");
            Assert.Equal(6, GUI.calls.Count(c => c.kind == "Button" && c.enabled));
            second.Run("tap 65 65");
            second.Run("frames 1");
            Assert.Equal(new[] { "UnlockAchievement 1692842" }, OpenFeint.calls);
        }
        finally { File.Delete(saves); }
    }

    [Fact]
    public void M2_a_locked_cell_does_nothing()
    {
        // With no maxLvl pref only cell 01 is enabled, so tapping the second cell keeps MainMenu
        // loaded and never writes lvlCurent.
        Do("tap 240 388", "tap 185 65");
        Assert.Equal("MainMenu", Engine.loadedLevelName);
        Assert.False(PlayerPrefs.all.ContainsKey("lvlCurent"));
    }

    [Fact]
    public void M3_a_drag_scrolls_the_grid_within_its_content_and_starts_no_level()
    {
        // A 100-pixel upward drag moves cell 01's rect to y -90.
        Do("tap 240 388", "touch began 65 600", "touch moved 65 500");
        Assert.Equal(-90, GUI.calls.First(c => c.text == "01").rect.y);
        // Dragging far past the end leaves the scroll offset at 1440, and the drag loads no level.
        Do("touch moved 65 100", "touch moved 65 -400", "touch moved 65 -900", "touch moved 65 -1400", "touch ended 65 -1400");
        Assert.Equal(1440, Find("Camera").GetComponent<myMainMenu>().scrollViewVectoir.y);
        Assert.Equal("MainMenu", Engine.loadedLevelName);
        // A 20-pixel drag that starts on cell 01 still counts as a drag rather than a tap, so no
        // level starts.
        Do("touch began 65 65", "touch moved 65 45", "touch ended 65 45");
        Assert.Equal("MainMenu", Engine.loadedLevelName);
    }

    [Fact]
    public void M4_Escape_returns_from_the_grid_to_the_menu()
    {
        Do("tap 240 388", "key Escape");
        Assert.Single(Drawn("skinPlay"));
        Assert.Empty(Drawn("menuSelect"));
    }

    [Fact]
    public void M5_toggles_flip_the_prefs_and_Update_applies_the_volumes()
    {
        // Turning off both sound and music stores 1 in each pref, and the next frame sets the
        // camera and menu music volumes to 0 and swaps in the off skins.
        Do("tap 448 434", "tap 448 508", "frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("mute"));
        Assert.Equal(1, PlayerPrefs.GetInt("musicMute"));
        Assert.Equal(0, Find("Camera").audio.volume);
        Assert.Equal(0, Find("menuMusic").GetComponent<AudioSource>().volume);
        Assert.Single(Drawn("off"));
        Assert.Single(Drawn("musicOff"));
        Do("tap 448 434", "frames 1");
        Assert.Equal(1, Find("Camera").audio.volume);

        // Inside a level the pause menu has the toggles at other heights; music back on gives the
        // level music 0.25 and the menu music 1, and muting sound silences both the camera and the
        // ball.
        StartLevelOne();
        Do("key Escape", "tap 448 498", "frames 1");
        Assert.Equal(0, PlayerPrefs.GetInt("musicMute"));
        Assert.Equal(0.25f, Find("music").GetComponent<AudioSource>().volume);
        Assert.Equal(1, Find("menuMusic").GetComponent<AudioSource>().volume);
        Do("tap 448 424", "frames 1");
        Assert.Equal(0, Find("Camera").audio.volume);
        Assert.Equal(0, Find("Ball").audio.volume);
    }

    [Fact]
    public void M6_Scores_opens_the_dashboard()
    {
        Do("tap 240 470");
        Assert.Equal(new[] { "LaunchDashboard" }, OpenFeint.calls);
    }

    [Fact]
    public void M7_More_games_shows_the_promo_and_each_scene_starts_the_banner()
    {
        Do("tap 240 659");
        Assert.Equal(new[] { "Initialize 60", "ShowPromo" }, AdBannerObserver.calls);
        StartLevelOne();
        Assert.Equal("Initialize 60", AdBannerObserver.calls.Last());
    }

    [Fact]
    public void M8_Exit_quits()
    {
        // Do returns false once the session quits, and the output log then ends with the quit
        // line.
        Assert.False(Do("tap 240 553"));
        Assert.EndsWith("quit" + System.Environment.NewLine, output.ToString());
    }
}
