/*
 * Runs each level script in a built scene and checks what the player sees and hears: dialogue
 * lines in order, sounds, the scene asked for, and changes to animators, sprites and positions.
 * Most tests run one Host.Frame first, then send trigger messages with the player's collider and
 * read the dialogue through ReadDialogue. Where a script asks for a scene, the request list is
 * still empty right after the last line and filled only after one more frame.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Theory]
    [InlineData(typeof(triggerIntro), "level0", "0 1", "")]
    [InlineData(typeof(dialogueLaucherStart), "level1", "0 1", "")]
    [InlineData(typeof(triggerIntroLevel50), "level5-0", "0", "")]
    [InlineData(typeof(triggerIntroLevel51), "level5-1", "0 1 2", "")]
    [InlineData(typeof(launchDialogueEnter), "level4", "11 12", "Pleurs")]
    public void IntroShowsItsLinesInOrderAtStart(Type script, string file, string ids, string sound)
    {
        // The first frame lets the script start its dialogue.
        Add(script, "Intro");
        Host.Frame();
        Assert.Equal(Lines(file, ids.Split(' ')), ReadDialogue());
        // An empty sound string splits to no entries, so those intros must play nothing but
        // clicks. Level 4's single entry expects exactly one Pleurs.
        Assert.Equal(sound.Split(' ', StringSplitOptions.RemoveEmptyEntries), Sounds());
    }

    [Fact]
    public void LaunchDialogueShowsLine4OnTheRightMouseButtonAfterItsIntro()
    {
        Host.Set(Add<launchDialogue>("Launcher"), "player", movement);
        Host.Frame();
        Assert.Equal(Lines("level3", "0", "1", "2", "3"), ReadDialogue());
        Host.Frame();
        Assert.Equal(Lines("level3", "4")[0], box.text);
        Host.Tap("space");
        Assert.True(movement.getTalking());
        Host.Tap("mouse 1");
        Assert.False(movement.getTalking());
    }

    [Fact]
    public void TransitionPlaysGameOverAndAsksForLevel1AfterItsLastLine()
    {
        Host.Set(Add<transitionScript>("Transition"), "player", movement);
        Host.Frame();
        // The game-over sound plays on the first frame, before any line is read.
        Assert.Equal(new[] { "game-over" }, Sounds());
        Assert.Equal(Lines("transition", "0", "1", "2", "3", "4", "5", "6", "7"), ReadDialogue());
        Assert.Empty(Host.ScenesAsked);
        Host.Frame();
        Assert.Equal(new[] { "level1" }, Host.ScenesAsked);
    }

    [Fact]
    public void EnterTransitionEndOpensItsDoorAfterItsLines()
    {
        var door = Add<doorOpener>("Door");
        var doorAnimator = door.gameObject.AddComponent<Animator>();
        Host.Set(Add<EnterTransitionEnd>("Enter"), "door", door, "player", movement);
        Host.Frame();
        Assert.False(door.getOpen());
        Assert.Equal(Lines("transitionEnd", "0", "1", "7"), ReadDialogue());
        Host.Frame();
        Assert.True(doorAnimator.GetBool("doorOpen"));
    }

    [Fact]
    public void TakeKeyHidesTheKeyAndAsksForLevel51AfterItsLines()
    {
        var key = Add<SpriteRenderer>("Key");
        var noSprite = new Sprite();
        Host.Set(key.gameObject.AddComponent<takeKey>(), "player", movement, "spriteRendererKey", key, "noSprite", noSprite);
        Host.Frame();
        key.gameObject.SendMessage("OnTriggerEnter2D", body);
        Host.Frame();
        // After one frame past the trigger, the key sprite is swapped for the empty sprite.
        Assert.Same(noSprite, key.sprite);
        Assert.Equal(Lines("transitionEnd", "2", "3", "4", "5", "6"), ReadDialogue());
        Assert.Empty(Host.ScenesAsked);
        Host.Frame();
        Assert.Equal(new[] { "level5-1" }, Host.ScenesAsked);
    }

    [Fact]
    public void OpenTransitionEndDoorFreezesThePlayerAndAsksForLevel50AfterItsLine()
    {
        var door = Add<doorFrontOpenerTransitionEnd>("Door");
        door.gameObject.AddComponent<Animator>();
        var sprite = player.AddComponent<SpriteRenderer>();
        var still = new Sprite();
        Host.Set(door, "player", movement, "playerSprite", sprite, "playerAnimator", player.GetComponent<Animator>(),
            "replacePlayerSprite", still, "dialogueFile", "transitionEnd", "dialogueLine", "7");
        Host.Frame();
        door.gameObject.SendMessage("OnTriggerEnter2D", body);
        // Before openDoor is called, entering the trigger and pressing space starts no dialogue.
        Host.Tap("space");
        Assert.False(movement.getTalking());

        door.openDoor();
        Host.Tap("space");
        // Once the door is open, space freezes the player: the animator is off and the still
        // sprite replaces the player's sprite.
        Assert.False(player.GetComponent<Animator>().enabled);
        Assert.Same(still, sprite.sprite);
        Assert.Equal(Lines("transitionEnd", "7"), ReadDialogue());
        Assert.Empty(Host.ScenesAsked);
        Host.Frame();
        Assert.Equal(new[] { "level5-0" }, Host.ScenesAsked);
    }

    [Fact]
    public void ArrowKeysWalkFlipAndJumpOnTheGround()
    {
        var rigidbody = player.GetComponent<Rigidbody2D>();
        var animator = player.GetComponent<Animator>();
        Host.Set(movement, "moveSpeed", 4f, "jumpForce", 7f);
        Host.Press("right");
        Host.Frame();
        // With moveSpeed 4, holding right gives x velocity 4 and a facing scale of +1. Left gives
        // -4 and -1.
        Assert.Equal(4f, rigidbody.velocity.x);
        Assert.True(animator.GetBool("moving"));
        Assert.Equal(1f, player.transform.localScale.x);

        Host.Release("right");
        Host.Press("left");
        Host.Frame();
        Assert.Equal(-4f, rigidbody.velocity.x);
        Assert.Equal(-1f, player.transform.localScale.x);

        Host.Release("left");
        Host.Tap("up");
        Assert.Equal(7f, rigidbody.velocity.y);
        // Host.Played is used unfiltered, so the jump must be the only sound, with no click.
        Assert.Equal(new[] { "Jump" }, Host.Played);
        Assert.Equal(0f, rigidbody.velocity.x);
        // Nothing is held during the jump tap, so horizontal velocity drops to 0 and moving turns
        // off.
        Assert.False(animator.GetBool("moving"));
    }

    [Fact]
    public void KeysDoNothingWhileTalkingAndAWallInTheAirStopsThePlayer()
    {
        var rigidbody = player.GetComponent<Rigidbody2D>();
        movement.setTalking(true);
        Host.Press("right");
        Host.Press("up");
        Host.Frame();
        // While talking, held right and up give no motion and no jump sound.
        Assert.Equal(0f, rigidbody.velocity.x);
        Assert.Equal(0f, rigidbody.velocity.y);
        Assert.Empty(Host.Played);

        movement.setTalking(false);
        // Right and up are still held from above. At y = 5 the player is off the ground, so up
        // makes no jump.
        player.transform.position = new Vector3(0, 5, 0);
        var light = new GameObject("Light") { layer = 9 }.AddComponent<BoxCollider2D>();
        player.SendMessage("OnTriggerStay2D", light);
        Host.Frame();
        // Touching the layer-9 light keeps the player moving at x velocity 10.
        Assert.Equal(10f, rigidbody.velocity.x);
        Assert.Equal(0f, rigidbody.velocity.y);
        Assert.Empty(Host.Played);

        // A collider on the default layer, touched in the air, stops horizontal motion.
        player.SendMessage("OnTriggerStay2D", Add<BoxCollider2D>("Wall"));
        Host.Frame();
        Assert.Equal(0f, rigidbody.velocity.x);
    }

    [Fact]
    public void HeldLeftButtonMovesTowardTheCursorAndFacesIt()
    {
        Add<Camera>("Main Camera").transform.position = new Vector3(0, 0, -10);
        var mover = new GameObject("MousePlayer");
        mover.AddComponent<Rigidbody2D>();
        Host.Set(mover.AddComponent<MousePlayerMovement>(), "player", mover, "moveSpeed", 0.5f);
        // The cursor's offset of 180, 240 from 400, 300 is in the ratio 3:4. So the facing vector
        // is (0.6, 0.8), the unit vector of (3, 4).
        Input.mousePosition = new Vector3(400 + 3 * 60, 300 + 4 * 60, 0);
        Host.Frames(2);
        // Without the left button held, two frames turn the mover but leave it in place.
        Assert.Equal(0f, mover.transform.position.x);
        Assert.Equal(0.6f, mover.transform.up.x, 4);
        Assert.Equal(0.8f, mover.transform.up.y, 4);

        Host.Press("mouse 0");
        Host.Frames(2);
        // The reached point 2.25, 3 keeps the same 3:4 ratio, so the motion runs straight toward
        // the cursor.
        Assert.Equal(2.25f, mover.transform.position.x, 4);
        Assert.Equal(3f, mover.transform.position.y, 4);
    }

    [Fact]
    public void CameraFollowsThePlayersXAndY()
    {
        var camera = new GameObject("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        Host.Set(camera.AddComponent<followPlayer>(), "player", player);
        player.transform.position = new Vector3(3, 2, 0);
        Host.Frame();
        Assert.Equal(3f, camera.transform.position.x);
        Assert.Equal(2f, camera.transform.position.y);
        // Only x and y are copied; the camera keeps its z of -10.
        Assert.Equal(-10f, camera.transform.position.z);
    }

    [Fact]
    public void FallsReturnToTheNewestSavePoint()
    {
        var world = Host.Set(Add<OutOfWorld>("World"), "player", player);
        var older = Host.Set(Add<SavePoint>("SaveA"), "borderWorldGO", world.gameObject);
        var newer = Host.Set(Add<SavePoint>("SaveB"), "borderWorldGO", world.gameObject);
        older.transform.position = new Vector3(5, 1, 0);
        newer.transform.position = new Vector3(9, 1, 0);
        Host.Frame();
        player.transform.position = new Vector3(2, -30, 0);
        world.gameObject.SendMessage("OnTriggerExit2D", body);
        // With no save point entered, a fall returns the player to the start, 0, 0.6, counts one
        // death and plays Fall.
        Assert.Equal(0f, player.transform.position.x);
        Assert.Equal(0.6f, player.transform.position.y);
        Assert.Equal(1, world.getNumberDeath());
        Assert.Equal(new[] { "Fall" }, Host.Played);

        older.gameObject.SendMessage("OnTriggerEnter2D", body);
        newer.gameObject.SendMessage("OnTriggerEnter2D", body);
        older.gameObject.SendMessage("OnTriggerEnter2D", body);
        world.gameObject.SendMessage("OnTriggerExit2D", body);
        // SaveB at x = 9 wins even though SaveA was entered last, so entering an earlier point
        // again does not move the return spot back.
        Assert.Equal(9f, player.transform.position.x);
        Assert.Equal(2, world.getNumberDeath());
    }

    [Fact]
    public void TriggerDeathTauntsAfterEachFallThenAsksForTransition()
    {
        var world = Host.Set(Add<OutOfWorld>("World"), "player", player);
        var zone = Host.Set(Add<triggerDeath>("DeathZone"), "outOfWorld", world.gameObject);
        Host.Frame();
        TextManager.Load("level0");
        string[] taunts = Lines("level0", "3", "4", "5", "6");
        zone.gameObject.SendMessage("OnTriggerStay2D", body);
        // The first taunt shows on the first touch, with no fall needed.
        Assert.Equal(taunts[0], box.text);
        ReadDialogue();
        zone.gameObject.SendMessage("OnTriggerStay2D", body);
        // After that, touching the zone without falling again shows nothing.
        Assert.False(movement.getTalking());
        for (int i = 1; i < taunts.Length; i++)
        {
            world.gameObject.SendMessage("OnTriggerExit2D", body);
            zone.gameObject.SendMessage("OnTriggerStay2D", body);
            Assert.Equal(taunts[i], box.text);
            ReadDialogue();
        }
        // The loop makes three falls, each followed by the next taunt. Rires follows only the
        // first two falls.
        Assert.Equal(new[] { "Fall", "Rires", "Fall", "Rires", "Fall" }, Sounds());
        Assert.Empty(Host.ScenesAsked);
        world.gameObject.SendMessage("OnTriggerExit2D", body);
        zone.gameObject.SendMessage("OnTriggerStay2D", body);
        // The fourth fall, followed by a touch, asks for the transition scene instead of a taunt.
        Assert.Equal(new[] { "transition" }, Host.ScenesAsked);
    }

    [Fact]
    public void Level50BridgeAppearsAfterTheFirstFallOnly()
    {
        var world = Host.Set(Add<OutOfWorld>("World"), "player", player);
        var bridge = Add<Animator>("Bridge");
        var zone = Host.Set(Add<triggerDeathLevel50>("DeathZone"), "outOfWorld", world.gameObject, "bridgeAnim", bridge);
        Host.Frame();
        zone.gameObject.SendMessage("OnTriggerStay2D", body);
        Assert.False(movement.getTalking());
        // Touching before any fall leaves the bridge hidden and starts no dialogue.
        Assert.False(bridge.GetBool("bridgeApparition"));

        world.gameObject.SendMessage("OnTriggerExit2D", body);
        zone.gameObject.SendMessage("OnTriggerStay2D", body);
        Assert.True(bridge.GetBool("bridgeApparition"));
        Assert.Equal(Lines("level5-0", "2"), ReadDialogue());
        world.gameObject.SendMessage("OnTriggerExit2D", body);
        zone.gameObject.SendMessage("OnTriggerStay2D", body);
        Assert.False(movement.getTalking());
        // The second fall gives neither a line nor an Apparition, so the bridge shows once.
        Assert.Equal(new[] { "Fall", "Apparition", "Fall" }, Sounds());
    }

    [Fact]
    public void Level51BridgeAppearsOnceWithItsLine()
    {
        var bridge = Add<Animator>("Bridge");
        var zone = Host.Set(Add<triggerDeathLevel51>("DeathZone"), "bridgeAnim", bridge, "player", movement);
        Host.Frame();
        zone.gameObject.SendMessage("OnTriggerStay2D", body);
        Assert.True(bridge.GetBool("bridgeApparition"));
        Assert.Equal(Lines("level5-1", "4"), ReadDialogue());
        zone.gameObject.SendMessage("OnTriggerStay2D", body);
        // The second touch adds no sound, so the bridge and its line come once.
        Assert.Equal(new[] { "Apparition" }, Sounds());
    }

    [Theory]
    [InlineData(typeof(triggerCongratulation), "level0", "2")]
    [InlineData(typeof(triggerCongratulationLevel50), "level5-0", "1")]
    [InlineData(typeof(triggerCongratulationLevel51), "level5-1", "3")]
    public void CongratulationShowsItsLineOnce(Type script, string file, string id)
    {
        var goal = Add(script, "Goal").gameObject;
        Host.Frame();
        goal.SendMessage("OnTriggerEnter2D", body);
        Assert.Equal(Lines(file, id), ReadDialogue());
        goal.SendMessage("OnTriggerEnter2D", body);
        // A second entry into the goal starts no dialogue.
        Assert.False(movement.getTalking());
    }
}
