using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZXing;

public class DoorTests : GameTest
{
    [Fact]
    public void OpenDoorSetsDoorOpenAndExitAsksForLevel4()
    {
        var door = Add<doorOpener>("Door");
        var animator = door.gameObject.AddComponent<Animator>();
        var exitZone = Add<exit>("Exit");
        Host.Frame();
        door.openDoor();
        Assert.True(animator.GetBool("doorOpen"));
        exitZone.gameObject.SendMessage("OnTriggerEnter2D", body);
        Assert.Equal(new[] { "level4" }, Host.ScenesAsked);
    }

    [Theory]
    [InlineData("level2", "Valide")]
    [InlineData("level3", "Applaudissements")]
    public void FrontDoorOpensWithItsSoundAndLinesThenItsKeyAsksForItsLevel(string level, string sound)
    {
        var door = Host.Set(Add<doorFrontOpener>("Door"), "level", level, "dialogueFile", "level0", "dialogueLine", new[] { "2", "6" });
        door.gameObject.AddComponent<Animator>();
        Host.Frame();
        door.gameObject.SendMessage("OnTriggerEnter2D", body);
        // Entering and confirming alone must not ask for any scene.
        Host.Tap("space");
        Assert.Empty(Host.ScenesAsked);

        door.openDoor();
        Assert.Equal(new[] { sound }, Sounds());
        Assert.Equal(Lines("level0", "2")[0], box.text);
        Host.Tap("space");
        Assert.Equal(Lines("level0", "6")[0], box.text);
        Assert.Equal(new[] { level }, Host.ScenesAsked);
    }

    [Fact]
    public void UpDoorDisablesItsColliderAndShowsLine5()
    {
        var door = Add<doorUpOpener>("UpDoor");
        door.gameObject.AddComponent<Animator>();
        var collider = door.gameObject.AddComponent<BoxCollider2D>();
        Host.Frame();
        TextManager.Load("level5-1");
        door.openDoor();
        Assert.False(collider.enabled);
        Assert.Equal(Lines("level5-1", "5"), ReadDialogue());
    }

    [Fact]
    public void KeyPlaysChimeAndHidesTheDoorAndItselfOnce()
    {
        var door = new GameObject("Door");
        var key = Host.Set(Add<KeyDoorScript>("Key"), "player", player, "door", door);
        Host.Frame();
        key.gameObject.SendMessage("OnTriggerEnter2D", body);
        // The second entry must replay no sound, so the chime is heard once.
        key.gameObject.SendMessage("OnTriggerEnter2D", body);
        Assert.False(door.activeInHierarchy);
        Assert.False(key.gameObject.activeInHierarchy);
        Assert.Equal(new[] { "Chime" }, Sounds());
    }

    [Fact]
    public void CoinOpensTheLevel50DoorWhoseEndingQuits()
    {
        var door = Host.Set(Add<doorFrontOpener50>("Door"), "dialogueFile", "level5-1", "dialogueLine", new[] { "6", "5" });
        PlayEnding(door, Host.Set(Add<coinTaken>("Coin"), "door", door), Lines("level5-1", "6", "5"));
    }

    [Fact]
    public void CoinOpensTheLevel51DoorWhoseEndingQuits()
    {
        var door = Add<doorFrontOpener51>("Door");
        PlayEnding(door, Host.Set(Add<coinTaken1>("Coin"), "door", door), Lines("level5-1", "5", "6"));
    }

    private void PlayEnding(doorOpener door, Component coin, string[] ending)
    {
        door.gameObject.AddComponent<Animator>();
        var sprite = player.AddComponent<SpriteRenderer>();
        var animator = player.GetComponent<Animator>();
        var still = new Sprite();
        Host.Set(door, "player", movement, "playerSprite", sprite, "playerAnimator", animator, "replacePlayerSprite", still);
        Host.Frame();
        door.gameObject.SendMessage("OnTriggerEnter2D", body);
        Host.Tap("space");
        Assert.False(movement.getTalking());

        coin.gameObject.SendMessage("OnTriggerEnter2D", body);
        Assert.True(door.getOpen());
        Assert.False(coin.gameObject.activeInHierarchy);
        Assert.Equal(new[] { "Coin" }, Sounds());
        Host.Tap("space");
        Assert.False(animator.enabled);
        Assert.Same(still, sprite.sprite);
        Assert.Equal(ending, ReadDialogue());
        // Quitting waits for the frame after the last line, not the tap that ends it.
        Assert.Equal(0, Host.QuitCount);
        Host.Frame();
        Assert.Equal(1, Host.QuitCount);
    }

    private GameObject pad;
    private Text screen;
    private doorLocker locker;
    private doorOpener door;
    private readonly List<Button> digits = new List<Button>();
    private Button valid, delete, quit;

    /// <summary>
    /// The script is added before the Button. Being a child of the pad, the button is inactive
    /// while the pad is.
    /// </summary>
    private Button PadButton<T>(params object[] fields) where T : MonoBehaviour, new()
    {
        var button = new GameObject(typeof(T).Name);
        button.transform.parent = pad.transform;
        Host.Set(button.AddComponent<T>(), fields);
        return button.AddComponent<Button>();
    }

    // The code lock as its scene holds it: the pad, inactive until opened, holds the LockScreen
    // Text and the buttons; each digit button's child Text is its digit.
    private void BuildCodeLock()
    {
        pad = new GameObject("LockPad");
        pad.SetActive(false);
        screen = new GameObject("LockScreen").AddComponent<Text>();
        screen.transform.parent = pad.transform;
        locker = Host.Set(Add<doorLocker>("Locker"), "lockPadUi", pad, "playerScript", movement);
        door = Add<doorOpener>("Door");
        door.gameObject.AddComponent<Animator>();
        // The index in digits equals the digit on the label, which Type relies on.
        for (int d = 0; d < 10; d++)
        {
            digits.Add(PadButton<onPressNumber>());
            var label = new GameObject("Label");
            label.transform.parent = digits[d].transform;
            label.AddComponent<Text>().text = d.ToString();
        }
        valid = PadButton<validChoice>("locker", locker, "door", door);
        delete = PadButton<deleteScreen>();
        quit = PadButton<QuitLockerPad>("locker", locker);
        Host.Frame();
    }

    private void OpenLockPad()
    {
        locker.gameObject.SendMessage("OnTriggerEnter2D", body);
        Host.Tap("space");
        Assert.True(pad.activeInHierarchy);
        Assert.True(movement.getTalking());
        Host.Frame();
    }

    private void Type(string digitsTyped)
    {
        foreach (char c in digitsTyped)
            digits[c - '0'].onClick.Invoke();
    }

    [Fact]
    public void TheCodeReadOutOpensTheDoor()
    {
        BuildCodeLock();
        var reader = Host.Set(Add<readCode>("Reader"), "doorLocker", locker);
        reader.gameObject.SendMessage("OnTriggerEnter2D", body);
        // readCode shows exactly one line, and that line is the code.
        string code = ReadDialogue().Single();
        Assert.Matches("^[0-9]{4}$", code);

        OpenLockPad();
        Type(code);
        Assert.Equal(code, screen.text);
        valid.onClick.Invoke();
        // There is one Bip per digit typed, then Valide for the right code.
        Assert.Equal(new[] { "Bip", "Bip", "Bip", "Bip", "Valide" }, Sounds());
        Assert.False(pad.activeInHierarchy);
        Assert.False(movement.getTalking());
        Assert.True(door.getOpen());
        Assert.False(locker.gameObject.activeInHierarchy);
    }

    [Fact]
    public void AWrongCodeIsRefusedAndDeleteAndQuitClearThePad()
    {
        BuildCodeLock();
        OpenLockPad();
        string code = locker.getCode();
        // Only the first digit changes, by 1 mod 10. For example, "4093" gives "5093", and a
        // leading 9 gives 0.
        string wrong = (code[0] - '0' + 1) % 10 + code.Substring(1);
        // The extra fifth digit must not reach the screen, which keeps four.
        Type(wrong + "7");
        Assert.Equal(wrong, screen.text);
        valid.onClick.Invoke();
        Assert.Equal("Invalide", Sounds().Last());
        Assert.True(pad.activeInHierarchy);
        Assert.True(movement.getTalking());
        Assert.True(locker.gameObject.activeInHierarchy);
        Assert.False(door.getOpen());

        delete.onClick.Invoke();
        Assert.Equal("", screen.text);
        Type("12");
        quit.onClick.Invoke();
        Assert.Equal("", screen.text);
        Assert.False(pad.activeInHierarchy);
        Assert.False(movement.getTalking());
    }

    [Fact]
    public void QrClueDecodesToItsPositionAndTheCodesDigit()
    {
        var codeLock = Add<doorLocker>("Locker");
        var image = Add<Image>("Clue");
        image.enabled = false;
        // position is zero-based, but the text shows it plus one. For example, position 2 of
        // "4093" decodes to "3 : 9".
        var clue = Host.Set(Add<generateCode>("QR"), "image", image, "doorlocker", codeLock, "position", 2);
        Host.Frame();
        clue.gameObject.SendMessage("OnTriggerEnter2D", body);
        Assert.True(image.enabled);
        var texture = image.material.GetTexture("_MainTex");
        Assert.Equal(256, texture.width);
        Assert.Equal(256, texture.height);
        // The pixels are flattened to r, g, b, a bytes, as RGBA32 expects: 256 * 256 * 4 = 262144
        // bytes.
        byte[] rgba = texture.GetPixels32().SelectMany(p => new[] { p.r, p.g, p.b, p.a }).ToArray();
        var result = new BarcodeReaderGeneric().Decode(new RGBLuminanceSource(rgba, 256, 256, RGBLuminanceSource.BitmapFormat.RGBA32));
        Assert.Equal("3 : " + codeLock.getCode()[2], result.Text);

        clue.gameObject.SendMessage("OnTriggerExit2D", body);
        Assert.False(image.enabled);
    }

    [Fact]
    public void Level4LockScreenShowsItsLinesThenHandsBackTheBoxAndOpensTheDoor()
    {
        var lockScreen = new GameObject("LockPad");
        lockScreen.SetActive(false);
        var padText = lockScreen.AddComponent<Text>();
        var padAnimator = lockScreen.AddComponent<Animator>();
        var camera = Add<Animator>("Camera");
        var exitDoor = Add<doorOpener>("Door");
        var doorAnimator = exitDoor.gameObject.AddComponent<Animator>();
        var level4Lock = Host.Set(Add<doorLockerLevel4>("Locker"), "lockPadUi", lockScreen, "playerScript", movement,
            "lockscreenAnim", padAnimator, "dialogueText", padText, "door", exitDoor, "originalAnimator", boxAnimator,
            "originalText", box, "camera", camera);
        Host.Frame();
        level4Lock.gameObject.SendMessage("OnTriggerEnter2D", body);
        Host.Tap("space");
        Assert.True(lockScreen.activeInHierarchy);
        Assert.True(padAnimator.GetBool("IsOpen"));
        Assert.Equal(Lines("level4", "0", "1", "2", "3", "4", "5", "6", "7"), ReadDialogue("space", padText));
        Assert.Equal("", box.text);

        // Closing the pad and opening the door wait for the next frame.
        Host.Frame();
        Assert.False(lockScreen.activeInHierarchy);
        Assert.False(level4Lock.gameObject.activeInHierarchy);
        Assert.True(camera.GetBool("cameraNormal"));
        Assert.True(doorAnimator.GetBool("doorOpen"));
        // After the pad closes, TextManager must write to the main box and open its animator
        // again.
        TextManager.QueueSpecificString("back");
        TextManager.StartDialogue();
        Assert.Equal("back", box.text);
        Assert.True(boxAnimator.GetBool("IsOpen"));
    }
}
