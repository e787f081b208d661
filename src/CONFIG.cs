using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Key bindings are stored as one character per action in a fixed order, so the text file needs at
/// least 13 characters.
/// </summary>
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

    public void ReadKeys(string text)
    {
        char[] FileInfo = text.ToCharArray();

        // A character position maps to a binding. Index 7 is Toby's right key and 8 is his left,
        // which is the reverse of Mindy's left/right order.
        keybinds.togglecamera = FileInfo[0].ToString();
        keybinds.mindyleft = FileInfo[1].ToString();
        keybinds.mindyright = FileInfo[2].ToString();
        keybinds.mindyjump = FileInfo[3].ToString();
        keybinds.mindycrouch = FileInfo[4].ToString();
        keybinds.mindyaction = FileInfo[5].ToString();
        keybinds.mindyuse = FileInfo[6].ToString();
        keybinds.tobyright = FileInfo[7].ToString();
        keybinds.tobyleft = FileInfo[8].ToString();
        keybinds.tobyjump = FileInfo[9].ToString();
        keybinds.tobycrouch = FileInfo[10].ToString();
        keybinds.tobyaction = FileInfo[11].ToString();
        keybinds.tobyuse = FileInfo[12].ToString();
    }
    public void ReadText()
    {
        var inputField = gameObject.GetComponent<InputField>();
        var se = new InputField.SubmitEvent();
        inputField.onEndEdit = se;
        se.AddListener(WriteKey);
    }

    /// <summary>
    /// Replaces the character at editIndex with the first character typed. The result is kept only
    /// in the text field, and keybinds are not re-read.
    /// </summary>
    public void WriteKey(string key)
    {
        Debug.Log(key);
        Debug.Log(text);

        char[] SaidInfo = text.ToCharArray();
        char[] NewInfo = key.ToCharArray();


        // An empty submission throws here, because NewInfo has no first element.
        SaidInfo[editIndex] = NewInfo[0];
        Debug.Log(NewInfo[0]);
        Debug.Log(SaidInfo[editIndex]);
        Debug.Log(text);

        text = new string(SaidInfo);
        Debug.Log(text.ToString());
    }

    /// <summary>
    /// Selects which character position the next WriteKey overwrites. It has to be set before the
    /// input field is submitted.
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
