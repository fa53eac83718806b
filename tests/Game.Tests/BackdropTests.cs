/*
 * Runs the main menu for 100 frames and then 60 more, and checks each backdrop animation by the
 * state it leaves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BackdropTests : GameTest
{
    [Fact]
    public void B1_stars_scroll_fall_and_twinkle_the_planet_turns_and_the_menu_ball_clears_bricks()
    {
        Do("frames 100");
        // After 100 frames the near layer's offset is 0.2, ten times the far layer's 0.02.
        Assert.Equal(0.2f, Find("steleAproape").renderer.material.mainTextureOffset.x, 3);
        Assert.Equal(0.02f, Find("steleDeparte").renderer.material.mainTextureOffset.x, 3);
        Assert.Equal(20, Find("fallingStar").transform.position.y, 3);
        float size = Find("particleStar").GetComponent<ParticleSystem>().startSize;
        Assert.InRange(size, 1.5f, 2f);
        Assert.NotEqual(Quaternion.identity, Find("planet").transform.rotation);
        float speed = Find("menuBall").rigidbody.velocity.magnitude;
        Assert.InRange(speed, 30f, 40f);
        Assert.Equal(4, Engine.Live().Count(g => g.tag == "caramidaUnu"));
        Do("frames 60");
        Assert.Null(Find("fallingStar"));
    }
}
