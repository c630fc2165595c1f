/*
 * Tests the menu buttons and TextManager's static dialogue API directly. It loads a resource file,
 * queues lines by id or as literal strings, starts the dialogue, and switches the confirm key,
 * text box and animator while a dialogue runs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuAndDialogueTests : GameTest
{
    [Fact]
    public void PlayAsksForLevel0AndQuitQuits()
    {
        var menu = Add<menuButtonHandler>("Menu");
        var play = Add<Button>("Play");
        var quit = Add<Button>("Quit");
        Host.Set(menu, "playButton", play, "quitButton", quit);
        Host.Frame();

        play.onClick.Invoke();
        // Play only asks for level0 and does not quit.
        Assert.Equal(new[] { "level0" }, Host.ScenesAsked);
        Assert.Equal(0, Host.QuitCount);
        quit.onClick.Invoke();
        Assert.Equal(1, Host.QuitCount);
    }

    [Fact]
    public void DialogueShowsOneQueuedLinePerConfirmThenCloses()
    {
        Host.Frame();
        TextManager.Load("level0");
        TextManager.QueueDialogue("0");
        TextManager.QueueDialogue("99");
        TextManager.QueueDialogue("1");
        TextManager.StartDialogue();

        Assert.True(movement.getTalking());
        Assert.True(boxAnimator.GetBool("IsOpen"));
        Assert.Equal(Lines("level0", "0")[0], box.text);
        Host.Frame();
        // A frame with no key pressed keeps the same line.
        Assert.Equal(Lines("level0", "0")[0], box.text);
        Host.Tap("space");
        Assert.Equal(Lines("level0", "1")[0], box.text);
        Assert.Equal(new[] { "Click" }, Host.Played);
        Host.Frame();
        Assert.True(movement.getTalking());
        Host.Tap("space");
        Assert.False(boxAnimator.GetBool("IsOpen"));
        Assert.False(movement.getTalking());
        // Two confirms made two clicks, and the last one closed the box and ended talking.
        Assert.Equal(2, Host.Played.Count);
    }

    [Fact]
    public void FileEndingInNewlineLoads()
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", "newline.txt");
        // The single line ends in a newline, so loading has to cope with the empty text after it.
        File.WriteAllText(file, "0\tHello\n");
        try
        {
            Host.Frame();
            TextManager.Load("newline");
            TextManager.QueueDialogue("0");
            TextManager.StartDialogue();
            Assert.Equal("Hello", box.text);
        }
        finally
        {
            // The temporary file is deleted even when the assertion fails.
            File.Delete(file);
        }
    }

    [Fact]
    public void SpecificStringAndChangedKeyTextAndAnimatorTakeEffect()
    {
        var otherText = Add<Text>("OtherBox");
        var otherAnimator = otherText.gameObject.AddComponent<Animator>();
        Host.Frame();
        TextManager.QueueSpecificString("1234");
        TextManager.QueueSpecificString("5678");
        TextManager.StartDialogue();
        Assert.Equal("1234", box.text);

        TextManager.ChangeConfirmKeyCode("mouse 1");
        TextManager.ChangeDialogueText(otherText);
        TextManager.ChangeAnimator(otherAnimator);
        Host.Tap("space");
        // After the key change, space no longer advances, so the new box stays empty.
        Assert.Equal("", otherText.text);
        Host.Tap("mouse 1");
        Assert.Equal("5678", otherText.text);
        // The next line goes to the new text box, and the old box keeps "1234".
        Assert.Equal("1234", box.text);
        Assert.True(otherAnimator.GetBool("IsOpen"));
        Host.Tap("mouse 1");
        Assert.False(otherAnimator.GetBool("IsOpen"));
        // Closing acts only on the new animator; the original box's animator stays open.
        Assert.True(boxAnimator.GetBool("IsOpen"));
    }
}
