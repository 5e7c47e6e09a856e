/*
 * Builds the example's scene afresh for each test and drives it frame by frame through
 * Engine.Frame, checking positions, active flags, component states and printed output. start sets
 * the chosen character, tags the shown one and gives it an Animator, then plays one frame. skipped
 * goes on to cut the intro short and checks the handover with handed_over. Static state such as
 * game_data.Instance, entry_character.is_entry and Time is not reset between tests, so frame
 * counts and times keep rising from one test to the next.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// What the scripts do, in the example's scene, one test at a time: the stand-in's scene is static.
public class jobs
{
    readonly StringWriter output = new();

    public jobs()
    {
        Engine.scene.Clear();
        // Captures everything printed, which the rotate and open_link tests search.
        Console.SetOut(output);
    }

    static scene start(int character, string tag = "Untagged")
    {
        game_data.Instance.ist_character_no = character;
        var s = new scene();
        // Set before the first frame, so the tag is in place when Awake and Start run.
        s.shown.tag = tag;
        s.shown.AddComponent<Animator>();
        s.run(1);
        return s;
    }

    static void handed_over(scene s)
    {
        Assert.False(s.shown.activeSelf || s.intro_cam.activeSelf || s.entry_panel.activeSelf || entry_character.is_entry);
        Assert.True(s.game_starter.activeSelf && s.enemy_spawner.activeSelf && s.game_cam.activeSelf);
    }

    static scene skipped(int enemy_to_spawn = 3)
    {
        var s = start(0);
        s.spawner.enemy_to_spawn = enemy_to_spawn;
        s.entry.skip();
        handed_over(s);
        // The handed-over objects were inactive until now; this frame gives them Awake and Start.
        s.run(1);
        return s;
    }

    static GameObject[] all(string name) => Engine.scene.Where(g => g.name == name).ToArray();

    [Fact]
    public void awake_puts_the_player_at_its_start_point()
    {
        var s = skipped();
        Assert.Equal(s.spawner.player_start_pos.position, s.player.transform.position);
    }

    [Fact]
    public void the_match_spawns_its_enemies_one_a_frame_at_enemy_start_points_and_none_by_default()
    {
        var s = skipped();
        // After frame f there are min(f, 3) clones, giving 1, 2, 3, 3, 3: one enemy appears each
        // frame, and spawning stops at three.
        for (int frame = 1; frame <= 5; s.run(1), frame++) Assert.Equal(Math.Min(frame, 3), all("enemy(Clone)").Length);
        Assert.All(all("enemy(Clone)"), e => Assert.Contains(e.transform.position, s.spawner.enemy_start_pos.Select(p => p.position)));
        Engine.scene.Clear();
        // A count of -1 must spawn no enemy at all.
        skipped(-1).run(5);
        Assert.Empty(all("enemy(Clone)"));
    }

    [Fact]
    public void the_intro_shows_only_the_chosen_character()
    {
        Assert.Equal(new[] { false, true }, start(1).characters.Select(c => c.activeSelf));
        Assert.True(entry_character.is_entry);
    }

    [Fact]
    public void cam_reached_waits_then_walks_the_actor_in_and_hands_over()
    {
        var s = start(1);
        var from = s.shown.transform.position;
        var target = s.shown.GetComponent<player_entry>().target.position;
        s.shown.SendMessage("cam_reached");
        // 70 frames is 1.4 seconds at 0.02 s each, and the actor has not moved yet; after 10 more,
        // at 1.6 seconds, it has.
        s.run(70);
        Assert.Equal(from, s.shown.transform.position);
        s.run(10);
        Assert.True(s.shown.transform.position != from && s.shown.GetComponent<rotate>().enabled && entry_character.is_entry);
        s.run(100);
        Assert.InRange(Vector3.Distance(all("effect(Clone)").Single().transform.position, target), 0.8f, 1.5f);
        Assert.InRange(Vector3.Distance(s.shown.transform.position, target), 0, 0.8f);
        handed_over(s);
    }

    [Fact]
    public void an_actor_tagged_player_only_sets_go()
    {
        var s = start(0, "Player");
        s.shown.SendMessage("cam_reached");
        s.run(200);
        Assert.True(s.shown.GetComponent<Animator>().GetBool("go") && entry_character.is_entry);
        // Both characters start at (0, 0, 12), so equality means the actor never moved.
        Assert.Equal(s.characters[1].transform.position, s.shown.transform.position);
    }

    [Fact]
    public void skip_hands_over_at_once() => skipped();

    [Theory]
    [InlineData("y", 0, 1, 0)]
    [InlineData("x", 1, 0, 0)]
    [InlineData("w", 0, 0, 0)]
    public void rotate_turns_along_its_axis_at_speed_a_second(string axis, float x, float y, float z)
    {
        var turner = new GameObject("turner").AddComponent<rotate>();
        turner.rotate_along = axis;
        Engine.Frame();
        // One Update at 0.02 s turns the named axis by speed × 0.02; w turns nothing and prints
        // the warning.
        Assert.Equal(new Vector3(x, y, z) * (turner.speed * Time.deltaTime), turner.transform.eulerAngles);
        Assert.Equal(axis == "w", output.ToString().Contains("please! check your cordinate for rotating for turner"));
    }

    [Fact]
    public void game_end_switches_the_music_freezes_the_player_and_zooms_in()
    {
        var s = skipped();
        var p = s.player;
        p.SendMessage("game_end");
        Assert.True(!s.music.ingame_audio.isPlaying && s.music.victory_audio.isPlaying);
        Assert.False(p.GetComponent<PlayerMovement>().enabled || p.GetComponent<PlayerCombat>().enabled || p.GetComponent<HealthSystem>().enabled);
        Assert.True(s.model.GetComponent<Animator>().GetBool("win") && p.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(90, s.model.transform.eulerAngles.y, 3);
        s.run(400);
        float stopped = Camera.main.fieldOfView;
        s.run(50);
        // After 8 seconds the field of view must lie in (9, 10] and stay unchanged for 50 more
        // frames.
        Assert.True(stopped > 9 && stopped <= 10 && Camera.main.fieldOfView == stopped);
    }

    [Fact]
    public void open_link_opens_the_games_store_page()
    {
        new scene().other_games.open_link("com.example.game");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game", output.ToString());
    }
}
