/*
 * Sets up the shared fixture for the level and dialogue tests. The constructor resets the scene,
 * then wires the player, the ground, the dialogue box with its TextManager, and the SoundManager
 * through Host.Set name and value pairs. The helpers add components by type, read the expected
 * dialogue text from the Resources files, drop the confirm click from the played sounds, and drive
 * a dialogue to its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene holding what every level has: the player above a ground
/// collider on the platform layer (8), the dialogue box with its TextManager, and the SoundManager.
/// </summary>
public abstract class GameTest
{
    protected readonly GameObject player;
    protected readonly playerMovement movement;
    protected readonly CircleCollider2D body;
    protected readonly Text box;
    protected readonly Animator boxAnimator;

    protected GameTest()
    {
        Host.NewScene();
        player = new GameObject("Player");
        player.transform.position = new Vector3(0, 0.6f, 0);
        movement = Host.Set(player.AddComponent<playerMovement>(), "player", player);
        // Mask 1 << 8 = 256 selects layer 8, the ground's layer. Layer 9 is the layer of the light
        // collider in the wall test.
        Host.Set(player.AddComponent<playerScript>(), "platFormLayerMask", (LayerMask)(1 << 8), "ignoreCollision", (LayerMask)(1 << 9));
        player.AddComponent<Rigidbody2D>();
        body = player.AddComponent<CircleCollider2D>();
        player.AddComponent<AudioSource>().clip = new AudioClip { name = "Jump" };
        player.AddComponent<Animator>();
        var ground = new GameObject("Ground") { layer = 8 };
        // The ground is 1 unit tall and centred at y = -0.5, so it spans -1 to 0. The player at
        // 0.6 starts just above its top edge.
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.AddComponent<BoxCollider2D>().size = new Vector2(20, 1);

        var dialogueBox = new GameObject("DialogueBox");
        box = dialogueBox.AddComponent<Text>();
        boxAnimator = dialogueBox.AddComponent<Animator>();
        var textManager = new GameObject("TextManager").AddComponent<TextManager>();
        Host.Set(textManager, "dialogueText", box, "animator", boxAnimator, "player", movement);
        string[] clips = { "Click", "Fall", "Rires", "Pleurs", "game-over", "Apparition", "Valide", "Invalide",
            "Applaudissements", "Chime", "Coin", "Bip" };
        var audios = clips.Select(c => new SoundManager.NamedAudio { name = c, audio = new AudioClip { name = c } }).ToArray();
        Host.Set(Add<SoundManager>("SoundManager"), "player", player, "audios", audios);
    }

    protected static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    protected static Component Add(Type script, string name)
    {
        // Reflection builds AddComponent<script> for a type known only at run time, because the
        // Theory tests pass script types as data.
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(new GameObject(name), null);
    }

    protected static string[] Lines(string file, params string[] ids)
    {
        // Each resource line is an id, a tab, then the text. Matching on the id plus the tab stops
        // id 3 from matching a line for 30. Single throws when no line, or more than one line, has
        // the id.
        var lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", file + ".txt"));
        return ids.Select(id => lines.Single(l => l.StartsWith(id + "\t")).Split('\t')[1]).ToArray();
    }

    protected List<string> Sounds()
    {
        return Host.Played.Where(c => c != "Click").ToList();
    }

    /// <summary>Confirms each line with the key until the dialogue ends; returns the lines shown.</summary>
    protected List<string> ReadDialogue(string key = "space", Text text = null)
    {
        text ??= box;
        var shown = new List<string> { text.text };
        // The cap of 50 taps ends the loop if talking never turns off.
        for (int i = 0; movement.getTalking() && i < 50; i++)
        {
            Host.Tap(key);
            // A line is recorded only when the text changes, so two identical lines in a row
            // appear once.
            if (text.text != shown[shown.Count - 1])
                shown.Add(text.text);
        }
        return shown;
    }
}
