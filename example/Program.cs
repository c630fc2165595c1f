// The start: plays Unity's part for the main menu and level0, as their scenes would build them, and
// prints each dialogue line as it shows, each sound played and each scene asked for.
using System;
using UnityEngine;
using UnityEngine.UI;

Text box = null;
string shown = "";
int sounds = 0, scenes = 0;

// Each counter is how many entries of its Host list are already printed, so every sound and scene
// is printed once. A line is printed only when the box text changes.
void Report()
{
    for (; sounds < Host.Played.Count; sounds++)
        Console.WriteLine("sound: " + Host.Played[sounds]);
    // Uses the Object test, so before level0, while box is still null, no line is read.
    if (box && box.text != shown)
        Console.WriteLine("line:  " + (shown = box.text));
    for (; scenes < Host.ScenesAsked.Count; scenes++)
        Console.WriteLine("scene: " + Host.ScenesAsked[scenes]);
}

void Step(string key)
{
    if (key != null)
        Host.Tap(key);
    else
        Host.Frame();
    Report();
}

// Main menu: click Play.
var menu = new GameObject("Menu").AddComponent<menuButtonHandler>();
var play = new GameObject("Play").AddComponent<Button>();
Host.Set(menu, "playButton", play, "quitButton", new GameObject("Quit").AddComponent<Button>());
Step(null);
Console.WriteLine("click: Play");
play.onClick.Invoke();
Report();

// level0.
Host.NewScene();
sounds = scenes = 0;
var player = new GameObject("Player");
player.transform.position = new Vector3(0, 0.6f, 0);
var movement = Host.Set(player.AddComponent<playerMovement>(), "player", player);
// Mask 1 << 8 = 256 selects the ground's layer 8. 1 << 9 = 512 is layer 9.
Host.Set(player.AddComponent<playerScript>(), "platFormLayerMask", (LayerMask)(1 << 8), "ignoreCollision", (LayerMask)(1 << 9));
player.AddComponent<Rigidbody2D>();
var body = player.AddComponent<CircleCollider2D>();
player.AddComponent<AudioSource>().clip = new AudioClip { name = "Jump" };
player.AddComponent<Animator>();
var ground = new GameObject("Ground") { layer = 8 };
ground.transform.position = new Vector3(0, -0.5f, 0);
// The ground's top is at y = 0 and it spans x = -20 to 20. The player circle (radius 0.5 at y =
// 0.6) spans y 0.1 to 1.1.
ground.AddComponent<BoxCollider2D>().size = new Vector2(40, 1);

var dialogueBox = new GameObject("DialogueBox");
box = dialogueBox.AddComponent<Text>();
var textManager = new GameObject("TextManager").AddComponent<TextManager>();
Host.Set(textManager, "dialogueText", box, "animator", dialogueBox.AddComponent<Animator>(), "player", movement);
var clips = new SoundManager.NamedAudio[3];
string[] names = { "Click", "Fall", "Rires" };
for (int i = 0; i < clips.Length; i++)
    clips[i] = new SoundManager.NamedAudio { name = names[i], audio = new AudioClip { name = names[i] } };
Host.Set(new GameObject("SoundManager").AddComponent<SoundManager>(), "player", player, "audios", clips);
var world = new GameObject("World");
Host.Set(world.AddComponent<OutOfWorld>(), "player", player);
new GameObject("Intro").AddComponent<triggerIntro>();
var deathZone = new GameObject("DeathZone");
Host.Set(deathZone.AddComponent<triggerDeath>(), "outOfWorld", world);

Step(null);
// Each space press moves the dialogue on, until the player is no longer talking.
while (movement.getTalking())
    Step("space");

Console.WriteLine("walk: right");
Host.Press("right");
for (int i = 0; i < 3; i++)
    Step(null);
Host.Release("right");
Console.WriteLine("velocity x: " + player.GetComponent<Rigidbody2D>().velocity.x);

// There is no physics step to raise triggers, so they are sent by hand.
deathZone.SendMessage("OnTriggerStay2D", body);
Report();
while (movement.getTalking())
    Step("space");

Console.WriteLine("fall: out of the world");
// x = 12 is still over the ground's width, but y = -20 is far below its top.
player.transform.position = new Vector3(12, -20, 0);
world.SendMessage("OnTriggerExit2D", body);
Report();
Console.WriteLine("back at x = " + player.transform.position.x + ", y = " + player.transform.position.y);
deathZone.SendMessage("OnTriggerStay2D", body);
Report();
while (movement.getTalking())
    Step("space");
