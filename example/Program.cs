// The start: plays Unity, the scene and its events (the intro camera's and the buttons').
// Arguments: [character number] [skip]
using System;
using System.Linq;
using UnityEngine;

// The first argument picks the character, 0 by default; the scene has two characters, so any
// number other than 0 or 1 makes shown throw at the first stand call.
game_data.Instance.ist_character_no = args.Length > 0 ? int.Parse(args[0]) : 0;
var s = new scene();
var p = s.player;
// The first of these frames runs Awake and Start on the active behaviours; the spawner, game
// starter and game camera start inactive, so theirs wait.
s.run(10);
void stand(string step) => Console.WriteLine($"frame {Time.frameCount}: {step}; {s.shown.name} at {s.shown.transform.position}, shown {s.shown.activeSelf}; Player at {p.transform.position}");
stand("the intro");
// Either skip cuts the intro short, or cam_reached goes to the shown character, and SendMessage
// calls each method of that name on its behaviours.
if (args.Length > 1 && args[1] == "skip")
    s.entry.skip();
else
    s.shown.SendMessage("cam_reached");
// Plays one frame at a time while the intro lasts, capped at 1000 frames, which is 20 seconds at
// 0.02 s a frame.
for (int i = 0; i < 1000 && entry_character.is_entry; i++) s.run(1);
stand("the match starts");
s.run(10);
stand("the enemies are out");
p.SendMessage("game_end");
// Reads enabled on the player's first component of type T; each of the three types is added in the
// scene constructor.
bool on<T>() where T : MonoBehaviour => p.GetComponent<T>().enabled;
Console.WriteLine($"game_end: in-game music {s.music.ingame_audio.isPlaying}, victory music {s.music.victory_audio.isPlaying}, movement {on<PlayerMovement>()}, "
    + $"combat {on<PlayerCombat>()}, health {on<HealthSystem>()}, win {s.model.GetComponent<Animator>().GetBool("win")}, "
    + $"kinematic {p.GetComponent<Rigidbody>().isKinematic}");
// 400 frames is 8 seconds of game time.
s.run(400);
s.other_games.open_link("com.example.game");
Console.WriteLine($"field of view {Camera.main.fieldOfView}");

// The scene as Unity loads it, with what the inspectors set.
public class scene
{
    /// <summary>
    /// Field initialisers run before the constructor body, so every object here already exists, and
    /// sits in Engine.scene, when the constructor wires them together.
    /// </summary>
    public GameObject player = make("Player", tag: "Player"), model = make("model"), intro_cam = make("intro camera", 0, 20),
        enemy_spawner = make("enemy spawner"), game_starter = make("game starter"), game_cam = make("game camera", 0, -15),
        entry_panel = make("entry panel");
    public GameObject[] characters = { make("character 0", 0, 12), make("character 1", 0, 12) };
    public array_start_pos spawner;
    public ingame_music music;
    public entry_character entry;
    public open_adv_games other_games = make("other games").AddComponent<open_adv_games>();
    /// <summary>
    /// Reads game_data on every access, so it follows any later change to the chosen number.
    /// </summary>
    public GameObject shown => characters[game_data.Instance.get_ist_character_no()];

    public scene()
    {
        // Parenting keeps the model at the same offset from the player when the player moves.
        model.transform.parent = player.transform;
        model.AddComponent<Animator>();
        player.AddComponent<waving_anim>().chil_obj = model;
        player.AddComponent<PlayerMovement>();
        player.AddComponent<PlayerCombat>();
        player.AddComponent<HealthSystem>();
        player.AddComponent<Rigidbody>();
        var music_obj = make("music", tag: "ingamemusic");
        music = music_obj.AddComponent<ingame_music>();
        music.ingame_audio = music_obj.AddComponent<AudioSource>();
        music.victory_audio = music_obj.AddComponent<AudioSource>();
        music.ingame_audio.Play();
        make("MC_gb", 5, -5, "MC_gb");
        make("main camera", 0, -15, "MainCamera").AddComponent<Camera>();
        spawner = enemy_spawner.AddComponent<array_start_pos>();
        spawner.player_start_pos = make("player start", 0, -5).transform;
        spawner.enemy_start_pos = new[] { -8, 0, 8 }.Select(x => make("enemy start", x, 8).transform).ToArray();
        spawner.enemy = make("enemy");
        spawner.enemy_to_spawn = 3;
        game_starter.AddComponent<game_starter>().spawner = spawner;
        // Kept inactive so their behaviours get no Awake or Start until they are activated.
        foreach (var g in new[] { enemy_spawner, game_starter, game_cam }) g.SetActive(false);
        foreach (var character in characters)
        {
            var actor = character.AddComponent<player_entry>();
            actor.effect = make("effect");
            actor.target = make("target", 0, 2).transform;
            actor.obj_to_dis = new[] { intro_cam };
            actor.enemy_spawner = enemy_spawner;
            actor.game_starter = game_starter;
            actor.game_cam = game_cam;
            actor.entry_panel = entry_panel;
            character.AddComponent<rotate>().enabled = false;
        }
        entry = make("entry").AddComponent<entry_character>();
        entry.characters = characters;
    }

    static GameObject make(string name, float x = 0, float z = 0, string tag = "Untagged") =>
        new(name) { tag = tag, transform = { position = new Vector3(x, 0, z) } };

    // Plays frames and prints each object that appears.
    public void run(int frames)
    {
        // count is the scene's size before each frame, so the objects a frame creates, such as
        // spawned clones, are exactly those past it.
        for (int i = 0, count = Engine.scene.Count; i < frames; i++, count = Engine.scene.Count)
        {
            Engine.Frame();
            foreach (var g in Engine.scene.Skip(count)) Console.WriteLine($"frame {Time.frameCount}: {g.name} appears at {g.transform.position}");
        }
    }
}
