/*
 * Plays level scenes through GameTest's session commands and checks the outcome in scene objects,
 * the camera script's fields, saved prefs, drawn GUI styles, played sounds and OpenFeint calls.
 * Most tests start level 1 from the menu and launch the ball. They then move the ball directly
 * with place commands and Hit, or drop capsules onto the paddle with Catch. Test names group the
 * checks by feature: set-up, paddle, ball, bricks, capsules, weapons, lives, level end, pause and
 * achievements.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void L1_set_up_places_walls_gathers_bricks_and_balls_and_labels()
    {
        StartLevelOne();
        // The side walls sit at x -24 and 24; the paddle tests below stop the paddle at 18 on
        // either side.
        Assert.Equal(-24, Find("stanga").transform.position.x, 3);
        Assert.Equal(24, Find("dreapta").transform.position.x, 3);
        // Level 1 holds 15 bricks, the count the clearing and carpet tests start from.
        Assert.Equal(15, Cam.bricks.Count);
        Assert.Single(Cam.listaBile);
        Assert.Equal(" LVL : 1", Find("Level").GetComponent<GUIText>().text);
        Assert.Equal("fontSmall", Find("Level").GetComponent<GUIText>().font.name);
        Assert.Equal("LIVES: 3", Find("Lives").GetComponent<GUIText>().text);
        Assert.Null(Find("cub"));
        Assert.Empty(OpenFeint.calls);
    }

    [Fact]
    public void L1_progress_achievements_unlock_on_load()
    {
        // With time saved as 18001.0 and level 72 loaded, the load alone unlocks these eight
        // achievements in this order.
        Do("pref time 18001.0");
        LoadLevel(72);
        Assert.Equal(new[] { 1692622, 1693962, 1695242, 1702752, 1692842, 1692852, 1692862, 1692872 }.Select(id => "UnlockAchievement " + id), OpenFeint.calls);
    }

    [Fact]
    public void L2_the_paddle_follows_the_touch_and_stays_between_the_walls()
    {
        StartLevelOne();
        // Touch x 360 maps to paddle x 12, while the paddle's y stays -30 whatever the touch's y.
        Do("touch began 360 700");
        Assert.Equal(12, Find("dock").transform.position.x, 3);
        Assert.Equal(-30, Find("dock").transform.position.y);
        // x 479 would map past 18, so the paddle is held at 18; x 0 is held at -18 the same way.
        Do("touch moved 479 700");
        Assert.Equal(18, Find("dock").transform.position.x, 3);
        Do("touch moved 0 700");
        Assert.Equal(-18, Find("dock").transform.position.x, 3);
    }

    [Fact]
    public void L3_the_ball_rests_on_the_paddle_and_launches_when_the_touch_ends()
    {
        StartLevelOne();
        // While the touch is held, the resting ball follows the paddle to x 12 without moving on
        // its own.
        Do("touch began 360 700", "frames 5");
        Assert.Equal(12, Find("Ball").transform.position.x, 3);
        Assert.Equal(Vector3.zero, Find("Ball").rigidbody.velocity);
        // Ending the touch launches the ball straight up at 27 and lifts it above -28.5, the rest
        // height L10's reset puts it at.
        Do("touch ended 360 700", "frames 2");
        Vector3 v = Find("Ball").rigidbody.velocity;
        Assert.Equal(0, v.x);
        Assert.Equal(27, v.y, 3);
        Assert.True(Find("Ball").transform.position.y > -28.5f);
    }

    [Fact]
    public void L4_bounces_off_paddle_walls_and_top_with_their_sounds()
    {
        StartLevelOne();
        Launch();
        // place takes x, y, vx, vy: the ball starts 2 right of the paddle centre moving down, and
        // comes back up with more than 10 to the right.
        Do("place Ball 2 -27 0 -30", "frames 6");
        Vector3 v = Find("Ball").rigidbody.velocity;
        Assert.True(v.x > 10 && v.y > 0);
        Assert.True(Played("hitDock"));

        // Each line aims the ball at one boundary (right wall, left wall, then top), and only the
        // sign of the reflected velocity is checked.
        Do("place Ball 22 0 30 5", "frames 3");
        Assert.True(Find("Ball").rigidbody.velocity.x < 0);
        Do("place Ball -22 0 -30 5", "frames 3");
        Assert.True(Find("Ball").rigidbody.velocity.x > 0);
        Do("place Ball 20 36 0 30", "frames 4");
        Assert.True(Find("Ball").rigidbody.velocity.y < 0);

        // With glue set directly, the same paddle hit plays hitDockGlue instead.
        Cam.glue = true;
        Do("frames 1", "place Ball 2 -27 0 -30", "frames 6");
        Assert.True(Played("hitDockGlue"));
    }

    [Fact]
    public void L5_each_brick_colour_takes_its_hit()
    {
        StartLevelOne();
        Launch();
        // Hit sends the ball up from 2 below a brick; the green brick at (-16, 22) breaks outright
        // for 20 points.
        Hit(-16, 20);
        Assert.Null(Brick(-16, 22));
        Assert.Equal(20, Cam.score);
        Assert.Equal(14, Cam.bricks.Count);
        Assert.NotNull(Find("ballDestroySystem(Clone)"));

        // The next two hits leave their bricks standing with the tags and textures checked, adding
        // 10 and then 15, so the score reads 20, 30, 45.
        Hit(-8, 24);
        Assert.Equal("caramidaUnu", Brick(-8, 26).tag);
        Assert.Equal("caramida1", Texture(Brick(-8, 26)));
        Assert.Equal("caramidaUnu", Brick(-8, 22).tag);
        Assert.Equal(30, Cam.score);

        Hit(0, 28);
        Assert.Equal("caramidaDoi", Brick(0, 30).tag);
        Assert.Equal("caramida2", Texture(Brick(0, 30)));
        Assert.Equal(45, Cam.score);

        Hit(-12, 15);
        Assert.Equal("caramidaPatru", Brick(-12, 17).tag);
        Assert.True(Played("hitBlue"));
        Assert.Equal("caramida3", Texture(Brick(-16, 30)));
    }

    [Fact]
    public void L5_solid_mode_turns_hit_bricks_red_and_ends_after_three_hits()
    {
        StartLevelOne();
        Launch();
        // With solid on, a hit green brick stays, turns caramidaTrei with the caramida3 texture,
        // and scores nothing.
        Cam.solid = true;
        Hit(-16, 20);
        Assert.Equal("caramidaTrei", Brick(-16, 22).tag);
        Assert.Equal("caramida3", Texture(Brick(-16, 22)));
        Assert.Equal(0, Cam.score);
        // Two more hits make three, after which solid is off and SolidHits is back to 0.
        Hit(8, 20);
        Hit(0, 24);
        Assert.Equal("caramidaTrei", Brick(0, 26).tag);
        Assert.False(Cam.solid);
        Assert.Equal(0, Cam.SolidHits);
    }

    [Fact]
    public void L6_every_fourth_green_brick_drops_a_capsule_from_the_bag()
    {
        StartLevelOne();
        Launch();
        // Three green bricks broken give no capsule; the fourth, at (16, 22), drops one.
        foreach (int x in new[] { -16, -8, 0 }) Hit(x, 20);
        Assert.Null(Find("powerUp"));
        Hit(16, 20);
        GameObject capsule = Find("powerUp");
        Assert.Contains(capsule.tag, new[] { "speed", "bottle", "solid", "width", "glue", "balls", "carpet", "gun" });
        Assert.Equal(new[] { capsule }, Cam.listaPowers);
        float y = capsule.transform.position.y;
        Do("frames 10");
        Assert.True(capsule.transform.position.y < y);
        // Placed at y -35, below the paddle at -30, the capsule is removed within 30 frames and
        // leaves listaPowers.
        Do("place powerUp 16 -35", "frames 30");
        Assert.Null(Find("powerUp"));
        Assert.Empty(Cam.listaPowers);
    }

    [Fact]
    public void L7_caught_power_ups_change_balls_paddle_and_level()
    {
        StartLevelOne();
        // Each Catch drops a capsule at (1, -28), just above the paddle, and runs 12 frames.
        Catch("speed");
        // speed raises the ball's range to 37 to 47, from the 20 to 21 that L10's reset restores.
        Assert.Equal(37, TheBall.minSpeed);
        Assert.Equal(47, TheBall.maxSpeed);
        Assert.Equal(1, Cam.speedCounter);
        Assert.Equal("ball2", Texture(Find("Ball")));
        Assert.True(Find("powerIcon(Clone)").renderer.enabled);
        Assert.True(Find("powerIcon(Clone)").transform.localScale.x > 4);
        // The icon keeps one material across frames, so the fade is seen on that same object; 21
        // frames after the catch its alpha is falling.
        Material shown = Find("powerIcon(Clone)").renderer.sharedMaterial;
        Do("frames 1");
        Assert.Same(shown, Find("powerIcon(Clone)").renderer.sharedMaterial);
        Do("frames 20");
        float alpha = shown.color.a;
        Do("frames 1");
        Assert.True(shown.color.a < alpha);
        // width takes the paddle's y scale from 10 to 13, and micsoreaza brings it back to 10.
        Catch("width");
        Assert.Equal(13, Find("dock").transform.localScale.y);
        Catch("micsoreaza");
        Assert.Equal(10, Find("dock").transform.localScale.y);
        Catch("glue");
        Assert.True(Cam.glue);
        Assert.Equal("textureSticky", Texture(Find("dock")));
        Catch("solid");
        Assert.True(Cam.solid);
        // strange sets the scale to (1, 3, 0) and turns glue off; micsoreaza then leaves the 3
        // unchanged.
        Catch("strange");
        Assert.Equal(new Vector3(1, 3, 0), Find("dock").transform.localScale);
        Assert.False(Cam.glue);
        Catch("micsoreaza");
        Assert.Equal(new Vector3(1, 3, 0), Find("dock").transform.localScale);
        Catch("extra");
        Assert.Equal("LIVES: 4", Find("Lives").GetComponent<GUIText>().text);
        Catch("balls");
        Assert.Equal(2, Cam.listaBile.Count);
        Vector3 made = Cam.listaBile[1].transform.position;
        Do("frames 2");
        Assert.NotEqual(made, Cam.listaBile[1].transform.position);
        Catch("bottle");
        Assert.True(Cam.drunk);
        Assert.Equal(13, Cam.score);
        // die brings lives back from 4 to 3 and leaves one ball; powerCounter is 11 because die is
        // the eleventh capsule caught here.
        Catch("die");
        Assert.Equal(3, PlayerPrefs.GetInt("lives"));
        Assert.Single(Cam.listaBile);
        Assert.Equal(11, Cam.powerCounter);
        Catch("warp");
        Assert.Equal("Scene2", Engine.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("lvlCurent"));
    }

    [Fact]
    public void L7_glue_holds_the_ball_and_keeps_its_aim()
    {
        StartLevelOne();
        Launch();
        Catch("glue");
        // The glued hit stops the ball, which keeps its offset of 2 from the paddle centre while
        // the touch moves the paddle.
        Do("place Ball 2 -27 0 -30", "frames 6");
        Assert.Equal(Vector3.zero, Find("Ball").rigidbody.velocity);
        Do("touch began 300 700", "touch stationary 300 700");
        Assert.Equal(Find("dock").transform.position.x + 2, Find("Ball").transform.position.x, 2);
        // Releasing sends the ball up and to the right, on the side it was held.
        Do("touch ended 300 700", "frames 2");
        Vector3 v = Find("Ball").rigidbody.velocity;
        Assert.True(v.x > 0 && v.y > 0);
    }

    [Fact]
    public void L7_bottle_keeps_the_paddle_still_until_drunk_ends()
    {
        StartLevelOne();
        Catch("bottle");
        // While drunk, the paddle ignores the touch at 360 and stays at 0; after 750 frames drunk
        // is off and the same touch moves it to 12.
        Do("touch began 360 700");
        Assert.Equal(0, Find("dock").transform.position.x);
        Do("frames 750", "touch began 360 700");
        Assert.False(Cam.drunk);
        Assert.Equal(12, Find("dock").transform.position.x, 3);
    }

    [Fact]
    public void L8_gun_fires_volleys_and_bullets_lower_bricks_a_level()
    {
        StartLevelOne();
        Catch("gun");
        Assert.True(Cam.fire);
        Assert.Equal("textureGun", Texture(Find("dock")));
        // After 72 frames four bullets are live and the paddle's texture has gone from textureGun
        // to textureDockGunNormal.
        Do("frames 72");
        Assert.Equal(4, Engine.Live().Count(g => g.name == "bullet"));
        Assert.Equal("textureDockGunNormal", Texture(Find("dock")));

        // Each bullet spawned 4 below the blue brick at (-12, 17) moves its tag one step along
        // this list; the fourth bullet removes the brick.
        string[] steps = { "caramidaTrei", "caramidaDoi", "caramidaUnu" };
        GameObject blue = Brick(-12, 17);
        foreach (string tag in steps)
        {
            Do("spawn bullet -12 13", "frames 12");
            Assert.Equal(tag, blue.tag);
        }
        Assert.Equal("caramida1", Texture(blue));
        Do("spawn bullet -12 13", "frames 12");
        Assert.Null(Brick(-12, 17));
    }

    [Fact]
    public void L9_carpet_bomb_fires_buckshot_that_shrinks_bricks_away()
    {
        StartLevelOne();
        Catch("carpet");
        // carpet fires 12 buckshot at once; within 250 frames some bricks are gone and no buckshot
        // remains.
        Assert.Equal(12, Engine.Live().Count(g => g.name == "buckshot(Clone)"));
        Do("frames 250");
        Assert.True(Cam.bricks.Count < 15);
        Assert.DoesNotContain(Engine.Live(), g => g.name == "buckshot(Clone)");
    }

    [Fact]
    public void L10_the_last_ball_lost_costs_a_life_and_resets_the_play()
    {
        StartLevelOne();
        Launch();
        Catch("width");
        Catch("gun");
        // The touch at 400 moves the paddle off centre, and the ball is placed at y -36, below the
        // paddle, so the reset shows on both.
        Do("touch began 400 700", "place Ball 14 -36", "frames 1");
        // Losing the last ball costs one life (3 to 2) and undoes the width and gun catches: scale
        // 10, fire off, speeds 20 and 21.
        Assert.Equal(2, PlayerPrefs.GetInt("lives"));
        Assert.Equal("LIVES: 2", Find("Lives").GetComponent<GUIText>().text);
        Assert.Equal(new Vector3(0, -28.5f, 0), Find("Ball").transform.position);
        Assert.Equal(new Vector3(0, -30, 0), Find("dock").transform.position);
        Assert.Equal(new Vector3(1, 10, 0), Find("dock").transform.localScale);
        Assert.Equal(20, TheBall.minSpeed);
        Assert.Equal(21, TheBall.maxSpeed);
        Assert.False(Cam.fire);
    }

    [Fact]
    public void L10_under_one_life_the_game_over_screen_stops_the_balls()
    {
        // With one life saved, losing the ball leaves fewer than one, so skinLose is drawn along
        // with the score.
        LoadLevel(1, 1);
        Launch();
        Do("place Ball 0 -36", "frames 2");
        Assert.Single(Drawn("skinLose"));
        Assert.Equal("Score : 0", Drawn("skinscore").Single().text);
        // On that screen the placed ball keeps y 0 despite its speed of 20, and the touch leaves
        // the paddle at 0.
        Do("place Ball 0 0 0 20", "touch began 400 700", "frames 2");
        Assert.Equal(0, Find("Ball").transform.position.y);
        Assert.Equal(0, Find("dock").transform.position.x);
        // The tap at (240, 461) reloads Scene1 with lives back to 3.
        Do("tap 240 461");
        Assert.Equal("Scene1", Engine.loadedLevelName);
        Assert.Equal(3, PlayerPrefs.GetInt("lives"));
    }

    [Fact]
    public void L11_clearing_the_level_saves_and_posts_the_score_and_Next_loads_the_next()
    {
        StartLevelOne();
        Launch();
        // Only the brick at (0, 22) remains and a capsule is falling, so a single hit clears the
        // level.
        LeaveOnly(0, 22);
        Do("spawn powerUp 20 30 gun");
        Hit(0, 20);
        Assert.Single(Drawn("skinWin"));
        Assert.Null(Find("powerUp(Clone)"));
        // The 20 points are saved as score1 and maxLvl becomes 1; the calls are compared after
        // Distinct, so repeats don't fail the check.
        Assert.Equal(20, PlayerPrefs.GetInt("score1"));
        Assert.Equal(1, PlayerPrefs.GetInt("maxLvl"));
        Assert.Equal(new[] { "UnlockAchievement 1692812", "UnlockAchievement 1692822", "SubmitHighScore 20 1182707" }, OpenFeint.calls.Distinct());
        // After 10 frames the tap at (240, 380) is Next: it loads Scene2 and saves level 2 and a
        // positive time.
        Do("frames 10", "tap 240 380");
        Assert.Equal("Scene2", Engine.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("lvlCurent"));
        Assert.True(PlayerPrefs.GetFloat("time") > 0);
    }

    [Fact]
    public void L12_pause_stops_time_and_Resume_restarts_it()
    {
        StartLevelOne();
        Launch();
        Catch("speed");
        // Escape pauses: timeScale is 0, and the pause screen shows the score as four digits, 0003
        // after one speed capsule.
        Do("key Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.Single(Drawn("skinPause"));
        Assert.Equal("Score : 0003", Drawn("skinscore").Single().text);
        float y = Find("Ball").transform.position.y;
        Do("frames 5");
        Assert.Equal(y, Find("Ball").transform.position.y);
        // The same (240, 380) tap resumes, and key Menu followed by the tap at (240, 540) loads
        // MainMenu.
        Do("tap 240 380", "frames 1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find("Ball").transform.position.y > y);
        Do("key Menu", "tap 240 540");
        Assert.Equal("MainMenu", Engine.loadedLevelName);
    }

    [Fact]
    public void L13_eight_balls_and_five_speed_catches_unlock_their_achievements()
    {
        StartLevelOne();
        Launch();
        for (int i = 0; i < 5; i++) Catch("speed");
        // Five speed catches unlock 1692552 exactly once.
        Assert.Single(OpenFeint.calls, "UnlockAchievement 1692552");
        // Each round holds the ball still at (5, -20) and drops a balls capsule onto the paddle at
        // (5, -28).
        for (int i = 0; i < 3; i++) Do("place Ball 5 -20 0 0", "spawn powerUp 5 -28 balls", "frames 12");
        Assert.Contains("UnlockAchievement 1692832", OpenFeint.calls);
    }
}
