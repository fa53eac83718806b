/*
 * Checks game rules through the same command-driven harness: shuffle-bag draw counts, play-time
 * and last-level achievements, large fonts on dense screens, brick hits, extra balls, ball speed
 * limits, best-score saving, the final win screen and the pause menu's Restart.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void ShuffleBag_every_round_of_draws_holds_each_item_as_often_as_it_was_added()
    {
        var bag = new ShuffleBag<int>();
        // Index 0 is a placeholder so ids 1 to 8 index the array directly; their counts sum to 26,
        // so every 26 draws must use each item its full number of times, and the second round
        // shows the bag refills the same way.
        int[] amounts = { 0, 2, 4, 1, 2, 4, 6, 6, 1 };
        for (int id = 1; id <= 8; id++) bag.Add(id, amounts[id]);
        for (int round = 0; round < 2; round++)
        {
            var drawn = Enumerable.Range(0, 26).Select(_ => { bag.Next(); return bag.Current; }).ToList();
            for (int id = 1; id <= 8; id++) Assert.Equal(amounts[id], drawn.Count(d => d == id));
        }
    }

    [Fact]
    public void Play_time_counts_only_past_whole_hours_and_the_last_level_only_at_72()
    {
        // Exactly 3600.0 seconds earns three achievements and not the one that 3600.5 earns in the
        // menu saves test.
        Do("pref time 3600.0");
        LoadLevel(71);
        Assert.Equal(new[] { "UnlockAchievement 1692622", "UnlockAchievement 1693962", "UnlockAchievement 1695242" }, OpenFeint.calls);
    }

    [Fact]
    public void Dense_screens_get_the_large_fonts()
    {
        Screen.dpi = 320;
        LoadLevel(1);
        Assert.Equal("fontLarge", Find("Level").GetComponent<GUIText>().font.name);
        Assert.Equal("FontLarge", Cam.skinscore.font.name);
    }

    [Fact]
    public void A_second_hit_before_Update_changes_both_tags_and_the_later_texture()
    {
        StartLevelOne();
        Launch();
        // Widening the ball sixfold lets one hit at -12 reach both bricks at -16 and -8, scoring
        // 20.
        Find("Ball").transform.localScale = new Vector3(6, 1, 1);
        Hit(-12, 24);
        Assert.Equal("caramidaUnu", Brick(-16, 26).tag);
        Assert.Equal("caramidaUnu", Brick(-8, 26).tag);
        Assert.Equal(20, Cam.score);
        // The textures are sorted before comparing, so the test does not depend on which brick was
        // hit first.
        Assert.Equal(new[] { "caramida1", "caramida2" }, new[] { Texture(Brick(-16, 26)), Texture(Brick(-8, 26)) }.OrderBy(t => t));
    }

    [Fact]
    public void An_extra_ball_below_the_paddle_is_removed_without_costing_a_life()
    {
        StartLevelOne();
        Launch();
        Catch("gun");
        Catch("balls");
        GameObject extra = Cam.listaBile[1];
        // Moving the extra ball below the paddle removes it within two frames, leaving one ball, 3
        // lives and the dock back on textureDock.
        extra.transform.position = new Vector3(10, -36, 0);
        Do("frames 2");
        Assert.True(extra == null);
        Assert.Single(Cam.listaBile);
        Assert.Equal(3, PlayerPrefs.GetInt("lives"));
        Assert.Equal("textureDock", Texture(Find("dock")));
    }

    [Fact]
    public void Ball_speed_is_kept_between_its_limits()
    {
        StartLevelOne();
        Launch();
        // A speed of 50 is lowered to 37 and a speed of 5 is raised to 27, both checked to three
        // decimals.
        Do("place Ball 0 0 50 0", "frames 1");
        Assert.Equal(37, Find("Ball").rigidbody.velocity.magnitude, 3);
        Do("place Ball 0 0 5 0", "frames 1");
        Assert.Equal(27, Find("Ball").rigidbody.velocity.magnitude, 3);
    }

    [Fact]
    public void A_best_score_that_is_not_higher_is_kept()
    {
        // A level score of 20 leaves the stored 500 and maxLvl 5 in place, yet it is still
        // submitted to OpenFeint.
        Do("pref score1 500", "pref maxLvl 5");
        StartLevelOne();
        Launch();
        LeaveOnly(0, 22);
        Hit(0, 20);
        Assert.Equal(500, PlayerPrefs.GetInt("score1"));
        Assert.Equal(5, PlayerPrefs.GetInt("maxLvl"));
        Assert.Contains("SubmitHighScore 20 1182707", OpenFeint.calls);
    }

    [Fact]
    public void After_level_72_Next_shows_the_final_win_screen()
    {
        LoadLevel(72);
        Launch();
        LeaveOnly(0, 22);
        Hit(0, 20);
        // After level 72, Next keeps Scene72 and shows the final win box; a second tap returns to
        // MainMenu.
        Do("tap 240 380", "frames 1");
        Assert.Equal("Scene72", Engine.loadedLevelName);
        Assert.Single(Drawn("skinWin"));
        Assert.Single(Drawn("skinBox2Btn"));
        Assert.Equal(72, PlayerPrefs.GetInt("lvlCurent"));
        Do("tap 240 380");
        Assert.Equal("MainMenu", Engine.loadedLevelName);
    }

    [Fact]
    public void Pause_Restart_reloads_the_level_with_full_lives()
    {
        LoadLevel(5, 1);
        // Restart reloads Scene5 with 3 lives and leaves the time scale at 1.
        Do("key Escape", "tap 240 461");
        Assert.Equal("Scene5", Engine.loadedLevelName);
        Assert.Equal(3, PlayerPrefs.GetInt("lives"));
        Assert.Equal(1, Time.timeScale);
    }
}
