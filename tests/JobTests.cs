/*
 * Checks each gameplay behaviour end to end through a freshly loaded scene. Each test first runs
 * one quiet frame so that every script has woken and started. It then sets spectrum bins, keys,
 * static fields or contacts, steps 0.25 s frames, and asserts on objects, transforms and static
 * fields. Beat makes bands 1 and 2 loud, Fire presses Space for one frame and returns the single
 * active bullet, and Active finds active objects by exact name. Because the engine and several
 * scripts keep static state, the tests run one at a time and rely on Load clearing the scene.
 */
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of the game, through the scene as the start loads it.</summary>
public class JobTests
{
    /// <summary>
    /// This is every frame's deltaTime; the expected distances and angles below are speeds
    /// multiplied by it.
    /// </summary>
    const float Step = 0.25f;

    static Scene Load()
    {
        var s = new Scene();
        // This first frame also runs one update, so values read right after Load already include
        // one step of motion.
        Engine.Frame(Step);
        return s;
    }

    /// <summary>
    /// This uses an exact name, unlike the example's prefix match. Freed pool members are inactive
    /// and not counted.
    /// </summary>
    static GameObject[] Active(string name) => Engine.scene.Where(g => g.activeInHierarchy && g.name == name).ToArray();

    // Bins 2 to 13: bands 1 and 2, the bomb and rain launchers' bands.
    static void Beat(Scene s, int frames)
    {
        // The bins stay loud after Beat returns, so later frames in the same test keep the
        // launchers dropping.
        for (int i = 2; i < 14; i++) s.music.spectrum[i] = 0.2f;
        for (int i = 0; i < frames; i++) Engine.Frame(Step);
    }

    static GameObject Fire()
    {
        Input.keysDown.Add(KeyCode.Space);
        Engine.Frame(Step);
        // Single throws unless exactly one bullet is active, so a test may have only one bullet
        // out when it fires.
        return Active("Bullet(Clone)").Single();
    }

    [Fact]
    public void Music_bands_average_their_bins_weighted_by_index()
    {
        var s = Load();
        s.music.spectrum[2] = s.music.spectrum[3] = 0.2f;
        s.music.spectrum[511] = 1;
        Engine.Frame(Step);
        Assert.Equal(0, bassdetector._freqBand[0]);
        // Bins 2 and 3 are weighted by index plus one (3 and 4), giving 0.6 + 0.8 = 1.4. Divided
        // by 6 and scaled by 10, that is about 2.33.
        Assert.Equal((0.2f * 3 + 0.2f * 4) / 6 * 10, bassdetector._freqBand[1], 4);
        // Bin 511 alone gives 1 · 512, divided by 512 and times 10, which is 10.
        Assert.Equal(10, bassdetector._freqBand[7], 4);
    }

    [Fact]
    public void Escape_pauses_the_music_at_the_next_physics_step_and_resumes_it()
    {
        var s = Load();
        s.music.spectrum[0] = 1;
        Input.keysDown.Add(KeyCode.Escape);
        // The music keeps playing through the frame in which Escape is pressed and is paused only
        // by the next frame.
        Engine.Frame(Step);
        Assert.True(s.music.isPlaying);
        Engine.Frame(Step);
        Assert.False(s.music.isPlaying);
        Assert.Equal(0, bassdetector._freqBand[0]);
        Input.keysDown.Add(KeyCode.Escape);
        Engine.Frame(Step);
        Engine.Frame(Step);
        // Once the music plays again, bin 0 alone gives 1 · 1 / 2 · 10 = 5.
        Assert.Equal(5, bassdetector._freqBand[0]);
    }

    [Fact]
    public void Launchers_drop_between_their_markers_at_their_height_and_rotation_while_loud()
    {
        var s = Load();
        // Turning the launcher checks that drops copy its rotation; the quiet frame after it must
        // drop nothing.
        s.bombLauncher.transform.eulerAngles = new Vector3(0, 0, 30);
        Engine.Frame(Step);
        Assert.Empty(Active("Bomb(Clone)"));
        Beat(s, 2);
        foreach (var (launcher, name) in new[] { (s.bombLauncher, "Bomb(Clone)"), (s.rainLauncher, "Rain(Clone)") })
        {
            Assert.Equal(2, Active(name).Length);
            Assert.All(Active(name), d => Assert.InRange(d.transform.position.x, -8, 8));
            Assert.All(Active(name), d => Assert.Equal(launcher.transform.position.y, d.transform.position.y));
            Assert.All(Active(name), d => Assert.Equal(launcher.transform.rotation, d.transform.rotation));
        }
    }

    [Fact]
    public void Pool_hands_out_free_objects_first_then_grows_only_if_it_may()
    {
        var s = Load();
        // Six loud frames ask each pool for six objects: the bomb pool stops at five, and the rain
        // pool grows to six.
        Beat(s, 6);
        Assert.Equal(5, Active("Bomb(Clone)").Length);
        Assert.Equal(6, Active("Rain(Clone)").Length);
        // A free object is handed out again, a grown one too.
        var freed = new[] { Active("Bomb(Clone)")[2], Active("Rain(Clone)")[5] };
        foreach (var g in freed) g.SetActive(false);
        // The next request takes the freed object instead of a new clone, so the totals by name,
        // inactive objects included, stay 5 and 6.
        Engine.Frame(Step);
        Assert.All(freed, g => Assert.True(g.activeInHierarchy));
        Assert.Equal((5, 6), (Engine.scene.Count(g => g.name == "Bomb(Clone)"), Engine.scene.Count(g => g.name == "Rain(Clone)")));
    }

    [Fact]
    public void Cannon_turns_clockwise_with_positive_input_and_fires_from_the_muzzle()
    {
        var s = Load();
        Input.axes["Horizontal"] = 1;
        Engine.Frame(Step);
        Input.axes["Horizontal"] = 0;
        Engine.Frame(Step);
        // One frame at +1 turns the cannon by 40 · 0.25 = 10 degrees clockwise, from 0 to −10,
        // which eulerAngles reports as 350. The frame at 0 leaves it there.
        Assert.Equal(360 - 40 * Step, s.cannon.transform.eulerAngles.z, 3);
        var bullet = Fire();
        // The positions are compared as two-decimal strings, so tiny float differences from the
        // parent transform don't fail the check.
        Assert.Equal(s.muzzle.position.ToString(), bullet.transform.position.ToString());
        Assert.Equal(s.muzzle.rotation, bullet.transform.rotation);
    }

    [Fact]
    public void Bullet_flies_along_its_heading_and_returns_to_the_pool_on_a_hit_or_off_screen()
    {
        var s = Load();
        s.muzzle.eulerAngles = new Vector3(0, 0, 90);
        var bullet = Fire();
        var start = bullet.transform.position;
        Engine.Frame(Step);
        // At speed 8 for 0.25 s, the bullet moves 2 units; (0, 2) on its own axes, turned by 90
        // degrees, is (−2, 0).
        Assert.Equal((-8 * Step, 0f), (bullet.transform.position.x - start.x, bullet.transform.position.y - start.y));
        Engine.Collide(bullet, s.player);
        // Hitting the player freed the bullet, so the pool hands the same object out again.
        Assert.Same(bullet, Fire());
        Engine.BecameInvisible(bullet);
        Assert.False(bullet.activeInHierarchy);
    }

    [Fact]
    public void Bomb_hurts_the_player_passes_rain_and_bombs_and_goes_on_other_contacts()
    {
        var s = Load();
        // Four loud frames give four bombs. Contacts with rain or with another bomb must leave
        // both bombs in play.
        Beat(s, 4);
        var bombs = Active("Bomb(Clone)");
        Engine.Collide(bombs[0], Active("Rain(Clone)")[0]);
        Engine.Collide(bombs[0], bombs[1]);
        Assert.All(bombs, b => Assert.True(b.activeInHierarchy));
        Engine.Collide(bombs[0], s.player);
        Engine.Collide(bombs[1], s.mover.gameObject);
        Engine.BecameInvisible(bombs[2]);
        // Only the player contact changes the static score and trigger, to −1 each.
        Assert.Equal((-1, -1f), (score_script._score, emotions._triger));
        Assert.All(bombs.Take(3), b => Assert.False(b.activeInHierarchy));
    }

    [Fact]
    public void Rain_scores_only_on_the_player_and_goes_on_any_contact()
    {
        var s = Load();
        Beat(s, 3);
        var drops = Active("Rain(Clone)");
        Engine.Collide(drops[0], s.mover.gameObject);
        // A contact with anything but the player scores nothing, yet the drop still goes.
        Assert.Equal(0, score_script._score);
        Engine.Collide(drops[1], s.player);
        Engine.BecameInvisible(drops[2]);
        Assert.Equal((1, 1f), (score_script._score, emotions._triger));
        Assert.All(drops, d => Assert.False(d.activeInHierarchy));
    }

    [Fact]
    public void Score_starts_at_zero_on_load_may_go_negative_and_shows_each_frame()
    {
        // The static score carries over between tests, so loading must reset it to 0 before the
        // first text update.
        score_script._score = 7;
        var s = Load();
        Assert.Equal("Score <br> 0", s.scoreText.text);
        score_script._score = -2;
        Engine.Frame(Step);
        Assert.Equal("Score <br> -2", s.scoreText.text);
    }

    [Fact]
    public void Face_shows_the_hit_then_turns_neutral_after_the_timer()
    {
        var s = Load();
        Assert.Equal("neutral", s.face.sprite.name);
        // The static trigger is set directly here instead of through a contact.
        emotions._triger = 1;
        Engine.Frame(Step);
        Assert.Equal("happy", s.face.sprite.name);
        emotions._triger = -1;
        // With the timer at 1 s, hurt still shows after five frames (1.25 s) and gives way to
        // neutral on the sixth.
        for (int i = 0; i < 5; i++) Engine.Frame(Step);
        Assert.Equal("hurt", s.face.sprite.name);
        Engine.Frame(Step);
        Assert.Equal("neutral", s.face.sprite.name);
    }

    [Fact]
    public void Sun_fans_36_rays_that_turn_with_it_and_follow_its_band()
    {
        var s = Load();
        s.music.spectrum[2] = 0.2f;
        Engine.Frame(Step);
        var sun = s.sun.transform;
        var rays = Engine.scene.Where(g => g.transform.parent == sun).Select(g => g.transform).ToArray();
        // The expected angle covers two frames, the load's and this one, each turning the sun by
        // 0.2 degrees.
        Assert.Equal(2 * 0.2f, sun.eulerAngles.z, 3);
        // Each ray's angle relative to the sun, rounded and taken modulo 360, must fill 0 to 350
        // in steps of 10, which is 36 rays.
        Assert.Equal(Enumerable.Range(0, 36).Select(i => i * 10f),
            rays.Select(r => MathF.Round((r.eulerAngles.z - sun.eulerAngles.z + 360) % 360, 3) % 360).Order());
        var d = rays[5].position - sun.position;
        Assert.Equal(0.2f * 10, MathF.Sqrt(d.x * d.x + d.y * d.y), 3);
        // Band 1 from bin 2 alone is 0.2 · 3 / 6 · 10 = 1. Times the multiplier 0.5, plus the
        // start scale 1, the height is 1.5.
        Assert.Equal(3 * 0.2f / 6 * 10 * 0.5f + 1, rays[5].localScale.y, 4);
    }

    [Fact]
    public void Mover_moves_sideways_and_reverses_on_a_collision()
    {
        var s = Load();
        float x = s.mover.transform.position.x;
        Engine.Frame(Step);
        // x is read after the load's frame; one more frame at speed 2 moves the mover 0.5 to the
        // right.
        Assert.Equal(x + 2 * Step, s.mover.transform.position.x, 4);
        Engine.Collide(s.mover.gameObject, s.player);
        Engine.Frame(Step);
        Engine.Frame(Step);
        // After the contact, both frames move left: x + 0.5 − 1 = x − 0.5.
        Assert.Equal(x - 2 * Step, s.mover.transform.position.x, 4);
    }

    [Fact]
    public void Tyre_turns_5_degrees_a_step_and_the_other_way_after_a_collision()
    {
        var s = Load();
        float angle = s.tyre.transform.eulerAngles.z;
        Engine.Frame(Step);
        Assert.Equal(angle + 5, s.tyre.transform.eulerAngles.z, 3);
        Engine.Collide(s.tyre.gameObject, s.player);
        Engine.Frame(Step);
        Engine.Frame(Step);
        // The angle is read after the load's frame. After the contact, two frames back undo the
        // forward step and go 5 degrees further.
        Assert.Equal(angle - 5, s.tyre.transform.eulerAngles.z, 3);
    }
}
