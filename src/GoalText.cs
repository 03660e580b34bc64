/*
 * Shows a random word that the player must type letter by letter, revealing the typed prefix as it
 * goes. Finishing the word makes guy g punch (movetype 0), kick (1) or block (2), unless he is
 * dizzy, and then draws a new word. movetype also picks the list: 2 uses the shortest words, 0
 * middle-length and 1 the longest.
 */
using UnityEngine;

public class GoalText : MonoBehaviour
{
    public string txt;
    int pos;
    public int movetype;
    public GuyScript g;
    public TextMesh t;
    

    // Start is called before the first frame update
    void Start()
    {
        pos = 0;
        GetComponent<TextMesh>().text = string.Empty;

        string[] words0 = { "PEACE", "LOVE","JOY","LOVE", "GLEE", "CALM", "QUIET","ORDER","CHEER","AMITY","BEAUTY","MERCY","GRACE","PITY" };
        string[] words1 = { "WARMTH", "BLISS", "FRIEND", "SUPPORT", "TRUST", "CARING", "BELOVED","HARMONY","CONCORD","NIRVANA","PATIENCE",
        "SYMPATHY","COMPASSION","CHARITY","GOODNESS","EMPATHY","ALTRUISM","HONOR","CUDDLE","GLADNESS","JOLLITY"};
        string[] words2 = { "HAPPINESS", "BROTHERHOOD", "GOODWILL", "RESPECT", "NONVIOLENCE", "MUTUALISM", "TENDERNESS", "FONDNESS", "KINDNESS",
        "SERENITY","AFFECTION","EQUANIMITY","CONTENTMENT","CAMARADERIE","FELLOWSHIP","COMMUNITY","BENEVOLENCE","GENEROSITY","UNDERSTANDING","DEVOTION","BEATITUDE"};
        // For movetype 0 to 2 the loop rerolls until the word differs from the last, so the same
        // word never appears twice in a row.
        string prev = txt;
        do
        {
            switch (movetype)
            {
                case 0:
                    txt = words1[Random.Range(0, words1.Length)];
                    break;
                case 1:
                    txt = words2[Random.Range(0, words2.Length)];
                    break;
                case 2:
                    txt = words0[Random.Range(0, words0.Length)];
                    break;
            }
            // t shows the full target word, while this object's own TextMesh shows only the typed
            // prefix.
            t.text = txt;
        } while (txt == prev);
    }

    // Update is called once per frame
    void Update()
    {
       
        if (pos < txt.Length)
        {
            // Each letter is parsed as a KeyCode name, which works because every word uses only
            // capitals A to Z. Wrong keys are ignored and not penalised.
            KeyCode code = (KeyCode)System.Enum.Parse(typeof(KeyCode), txt[pos].ToString());
            if (Input.GetKeyDown(code))
             {
                pos++;
                GetComponent<TextMesh>().text = txt.Substring(0,pos);
                if (pos == txt.Length)
                {
                    // Start is reused to reset pos, clear the prefix and draw a new word; while
                    // the guy is dizzy the move is dropped but the word still resets.
                    if (movetype == 0) { if (g.playerdizzy==false) { g.Punch(); }   Start(); }
                    if (movetype == 1) { if (g.playerdizzy == false) { g.Kick(); } Start(); }
                    if (movetype == 2) { if (g.playerdizzy == false) { g.BlockMove(); } Start(); }
                }
             }
        }
        

    }
}
