/*
 * Runs the game's dialogue box through one scene instance that is found by type on first access,
 * which also creates its list and queue. Load reads a tab-separated resource into id/text entries;
 * QueueDialogue copies entries by id onto a first-in, first-out queue. StartDialogue runs a
 * coroutine that marks the player as talking, shows the queued texts one at a time, advancing on
 * the confirm key, and clears the flag when the queue empties. The text box, animator and key can
 * be swapped at runtime, and callers chain Load, several QueueDialogue calls, then StartDialogue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TextManager : MonoBehaviour
{
    [SerializeField]
    private string confirmKeyCode = "space";

    [SerializeField]
    private Text dialogueText;

    [SerializeField]
    private Animator animator;

    /// <summary>
    /// One dialogue entry: an id used for lookup and the text to display.
    /// </summary>
    public class TextInfo
    {
        public string id;
        public string text;
        public TextInfo(string _id, string _text)
        {
            id = _id;
            text = _text;
        }
    }

    [SerializeField]
    private playerController player;
    /// <summary>
    /// Entries from the last Load; each Load replaces this list.
    /// </summary>
    private List<TextInfo> textList;
    /// <summary>
    /// Pending lines in play order; NextDialogue takes them from the front.
    /// </summary>
    private Queue<TextInfo> dialogueQueue;
    private static TextManager textManager;

    public static TextManager instance
    {
        get
        {
            // Init runs only when an instance is newly found, so the list and queue exist before
            // the static methods use them; if the cached object is destroyed, the next access
            // finds another and initialises it.
            if (!textManager)
            {
                textManager = FindObjectOfType(typeof(TextManager)) as TextManager;

                if (!textManager)
                {
                    Debug.LogError("There needs to be one active TextManager script on a GameObject in your scene.");
                } else
                {
                    textManager.Init();
                }
            }
            return textManager;
        }
    }

    /// <summary>
    /// Creates empty storage and logs each unassigned reference; it assigns no defaults.
    /// </summary>
    private void Init()
    {
        textList = new List<TextInfo>();
        dialogueQueue = new Queue<TextInfo>();
        if (dialogueText == null)
        {
            Debug.Log("No TextBox has been assigned at initialisation");
        }
        if (animator == null)
        {
            Debug.Log("No Animator for the box animation has been assigned at initialisation");
        }
        if (player == null)
        {
            Debug.Log("No Player script has been assigned at initialisation");
        }
        if (confirmKeyCode == null || confirmKeyCode == "")
        {
            Debug.Log("No Confirmation key has been assigned at initialisation");
        }
    }

    /// <summary>
    /// Replaces only the entry list; the queue is left untouched, so lines queued from an earlier
    /// file still play.
    /// </summary>
    public static void Load(string path)
    {
        TextAsset file = Resources.Load<TextAsset>(path);
        instance.textList = new List<TextInfo>();
        // Empty lines, such as the one after a final newline, are skipped; every other line must
        // hold an id, a tab, then the text. Text after a second tab is dropped and a trailing \r
        // stays in the text.
        string[] lines = file.text.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
        foreach (string s in lines)
        {
            string[] tabs = s.Split('\t');
            TextInfo ti = new TextInfo(tabs[0], tabs[1]);
            instance.textList.Add(ti);
        }
    }

    public static void ChangeDialogueText(Text newDialogueText)
    {
        instance.dialogueText = newDialogueText;
    }
    public static void ChangeConfirmKeyCode(string newKeyCode)
    {
        instance.confirmKeyCode = newKeyCode;
    }
    public static void ChangeAnimator(Animator newAnimator)
    {
        instance.animator = newAnimator;
    }

    public static void QueueDialogue(string id)
    {
        // Takes the first entry whose id matches, and unknown ids add nothing. For example, after
        // loading a file with ids "0" and "1", queueing "2" leaves the queue unchanged.
        var foundResult = textManager.textList.Find(match => match.id == id);
        if (foundResult != null)
            instance.dialogueQueue.Enqueue(foundResult);
    }

    public static void QueueSpecificString(string chaine)
    {
        // The fixed id "-1" marks text not taken from a file. NextDialogue returns it like any
        // other non-null id, so the sequence keeps running.
        TextInfo ti = new TextInfo("-1", chaine);
        instance.dialogueQueue.Enqueue(ti);
    }

    public static void Afficher(TextInfo text)
    {
        instance.dialogueText.text = text.text;
    }

    /// <summary>
    /// Returns the shown entry's id, or null once the queue is empty and the box has been closed;
    /// DialogueSequence stops on that null.
    /// </summary>
    public static string NextDialogue()
    {
        if (instance.dialogueQueue.Count != 0)
        {
            OpenDialogue();
            var text = instance.dialogueQueue.Dequeue();
            Afficher(text);
            return text.id;
        }
        else
        {
            CloseDialogue();
            return null;
        }
    }

    public static void OpenDialogue()
    {
        // Sets the "IsOpen" bool on the current animator, which ChangeAnimator may have swapped.
        instance.animator.SetBool("IsOpen", true);
    }

    public static void CloseDialogue()
    {
        instance.animator.SetBool("IsOpen", false);
    }

    public static void StartDialogue()
    {
        // Each call starts a separate coroutine on the instance, and any that run at the same time
        // draw from the same queue.
        instance.StartCoroutine("DialogueSequence");
    }

    IEnumerator DialogueSequence()
    {
        player.setTalking(true);
        Debug.Log(player.getTalking());
        // The first line is shown at once; each later line waits for the confirm key.
        while (NextDialogue() != null)
        {
            // Skips one frame so that the key press which started or advanced the dialogue is not
            // counted again by GetKeyDown in the same frame.
            yield return null;
            while (!Input.GetKeyDown(confirmKeyCode))
            {
                yield return null;
            }
			SoundManager.PlaySound ("Click", 0.5f);
        }
        // Cleared only after NextDialogue has found the queue empty and closed the box; other
        // scripts poll getTalking to detect the end.
        player.setTalking(false);
    }
}
