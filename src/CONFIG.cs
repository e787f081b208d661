/*
 * Loads thirteen single-character key bindings from a text asset and lets an attached InputField
 * overwrite one character of that text. Start copies the asset text, fills keybinds from its
 * characters in a fixed order, and hooks WriteKey to the field's end-edit event. A caller first
 * sets editIndex through GetKeybindIndex, and the next submitted edit then replaces the character
 * at that position. Edits change only the text string, and keybinds picks them up only when
 * ReadKeys is run on it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CONFIG : MonoBehaviour
{
    public KeyBinds keybinds;
    public TextAsset textFile;
    [HideInInspector]
    public string text;
    [HideInInspector]
    public int editIndex;

    // Use this for initialization
    void Start()
    {
        text = textFile.text;
        ReadKeys(text);

        var inputField = gameObject.GetComponent<InputField>();
        var se = new InputField.SubmitEvent();
        se.AddListener(WriteKey);
        inputField.onEndEdit = se;
    }

    /// <summary>
    /// Position decides the action: index 0 is togglecamera, 1–6 the mindy keys and 7–12 the toby
    /// keys, with the toby entries listing right before left; text must hold at least 13
    /// characters.
    /// </summary>
    public void ReadKeys(string text)
    {
        char[] textChars = text.ToCharArray();

        keybinds.togglecamera = textChars[0].ToString();
        keybinds.mindyleft = textChars[1].ToString();
        keybinds.mindyright = textChars[2].ToString();
        keybinds.mindyjump = textChars[3].ToString();
        keybinds.mindycrouch = textChars[4].ToString();
        keybinds.mindyaction = textChars[5].ToString();
        keybinds.mindyuse = textChars[6].ToString();
        keybinds.tobyright = textChars[7].ToString();
        keybinds.tobyleft = textChars[8].ToString();
        keybinds.tobyjump = textChars[9].ToString();
        keybinds.tobycrouch = textChars[10].ToString();
        keybinds.tobyaction = textChars[11].ToString();
        keybinds.tobyuse = textChars[12].ToString();
    }
    /// <summary>
    /// Installs a new end-edit event wired to WriteKey, giving the same result as the wiring in
    /// Start.
    /// </summary>
    public void ReadText()
    {
        var inputField = gameObject.GetComponent<InputField>();
        var se = new InputField.SubmitEvent();
        inputField.onEndEdit = se;
        se.AddListener(WriteKey);
    }

    public void WriteKey(string key)
    {
        Debug.Log(key);
        Debug.Log(text);

        // text is rebuilt from a copy of its characters, so the assignment below is what makes the
        // edit stick; only the submission's first character is kept, e.g. "Tab" at editIndex 6
        // stores 'T'.
        char[] textChars = text.ToCharArray();
        char[] keyChars = key.ToCharArray();


        // An empty submission throws here, because keyChars has no first element.
        textChars[editIndex] = keyChars[0];
        Debug.Log(keyChars[0]);
        Debug.Log(textChars[editIndex]);
        Debug.Log(text);

        text = new string(textChars);
        Debug.Log(text.ToString());
    }

    /// <summary>
    /// Call this before the edit is submitted; an index from 0 to 12 matches ReadKeys and stays
    /// inside text.
    /// </summary>
    public void GetKeybindIndex(int index)
    {
        editIndex = index;
    }

    public struct KeyBinds
    {
        public string togglecamera;
        public string mindyleft;
        public string mindyright;
        public string mindyjump;
        public string mindycrouch;
        public string mindyaction;
        public string mindyuse;
        public string tobyright;
        public string tobyleft;
        public string tobyjump;
        public string tobycrouch;
        public string tobyaction;
        public string tobyuse;


        // Set keys to default
        void Reset()
        {
            togglecamera = "Space";
            mindyleft = "A";
            mindyright = "D";
            mindyjump = "W";
            mindycrouch = "S";
            mindyaction = "C";
            mindyuse = "Q";

            tobyright = "L";
            tobyleft = "J";
            tobyjump = "I";
            tobycrouch = "K";
            tobyaction = "N";
            tobyuse = "O";
        }
    }
}
