/*
 * Runs one balance level. Awake skins the scene by theme (GameManager.Indexnum), reads the record
 * gameDates[IndexDate] and fills the tray with numbered animals from the record's comma list.
 * Every frame, Update totals the left and right slot arrays through AddNum, which picks the plain
 * or the division builder by the record's ischu. It writes each side's formula and value, tilts
 * the beam and, once the sides match, runs WaitGameOver. The hint is bought with a rewarded video
 * whose answer comes back through CallJavaManager.CallbackVideo to ShowMath, and NextLevel steps
 * IndexDate within the theme's twenty records.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Game8 : MonoBehaviour
{
    /// <summary>
    /// Side totals; Update recomputes both from the slots every frame, so a value set elsewhere
    /// lasts only until the next frame.
    /// </summary>
    public float Left;
    public float Right;
    /// <summary>
    /// Shows the comparison: Sprites[0] when the left side is heavier, Sprites[1] when balanced,
    /// Sprites[2] when the right side is heavier.
    /// </summary>
    public SpriteRenderer BigOrSmall;
    public Sprite[] Sprites;
    public SpriteRenderer Bj;
    public SpriteRenderer Di;
    public SpriteRenderer Ban;
    public SpriteRenderer LunLeft;
    public SpriteRenderer LunRight;

    /// <summary>
    /// Record of the current level, fetched once in Awake; its ischu and Type values steer every
    /// later formula.
    /// </summary>
    GameDate DateInfo;
    /// <summary>
    /// Tray whose children are the animals; children beyond the record's value count are hidden.
    /// </summary>
    public Transform AmimalParent;
    /// <summary>
    /// Turned together with the beam; WaitGameOver counts a child of it that has children of its
    /// own as a filled slot.
    /// </summary>
    public Transform AmimalsParents;
    /// <summary>
    /// Slot arrays, one per side. A slot's position sets its factor: slot i multiplies by Length
    /// minus i, so with 4 slots slot 0 counts ×4 and slot 3 counts ×1. The formula builders size
    /// their buffers by AnimalLeft.Length, so Animalright must not be longer.
    /// </summary>
    public Transform[] AnimalLeft;
    public Transform[] Animalright;
    public Text Lefttext;
    public Text Righttext;
    public Text Tishi;
    public GameObject Gameover;
    public Text Leng;
    /// <summary>
    /// Hint button; Update disables it while SoundManger.Isstar is set.
    /// </summary>
    public Button VidetBt;
    public Text AllnumberLeft;
    public Text AllnumberRight;

    /// <summary>
    /// True for records of Type "2", whose formula text shows only the first slot and no factors.
    /// </summary>
    bool istype2;
    private void Awake()
    {
        // Themes 0 to 2 pick matching sprites from GameManager's arrays; any other theme keeps the
        // sprites set in the scene.
        switch (GameManager.Indexnum)
        {
            case 0:
                Bj.sprite = GameManager.Instance.Sprites1[0];
                Di.sprite = GameManager.Instance.Sprites3[0];
                Ban.sprite = GameManager.Instance.Sprites2[0];
                LunLeft.sprite = GameManager.Instance.Sprites4[0];
                LunRight.sprite = GameManager.Instance.Sprites4[0];
                break;
            case 1:
                Bj.sprite = GameManager.Instance.Sprites1[1];
                Di.sprite = GameManager.Instance.Sprites3[1];
                Ban.sprite = GameManager.Instance.Sprites2[1];
                LunLeft.sprite = GameManager.Instance.Sprites4[1];
                LunRight.sprite = GameManager.Instance.Sprites4[1];
                break;
            case 2:
                Bj.sprite = GameManager.Instance.Sprites1[2];
                Di.sprite = GameManager.Instance.Sprites3[2];
                Ban.sprite = GameManager.Instance.Sprites2[0];
                LunLeft.sprite = GameManager.Instance.Sprites4[2];
                LunRight.sprite = GameManager.Instance.Sprites4[2];
                break;
            default:
                break;
        }
        // IndexDate is set by LevelButton or NextLevel before this scene loads, so it must be a
        // valid record index here.
        DateInfo = GameManager.Instance.gameDates[GameManager.IndexDate];
        Left = 0;
        Right = 0;
        if (DateInfo.Type.Equals("2"))
        {
            istype2 = true;
        }
        // For example, num "9,0.3,28" gives three animals valued 9, 0.3 and 28; a tray with five
        // children shows the first three and hides the rest.
        var str = DateInfo.num.Split(',');
        for (int i = 0; i < AmimalParent.childCount; i++)
        {
            if (i < str.Length)
            {
                AmimalParent.GetChild(i).gameObject.SetActive(true);
                 
                    // The animal picture is random and carries no value; only mathnum and the
                    // label sprite matter for the sums.
                    var spriteIndex = Random.Range(0, GameManager.Instance.Sprites7.Length);
                    AmimalParent.GetChild(i).GetComponent<SpriteRenderer>().sprite = GameManager.Instance.Sprites7[spriteIndex];
               
                // The level data always uses a point as the decimal separator, whatever the device's
                // culture.
                var num = float.Parse(str[i], System.Globalization.CultureInfo.InvariantCulture);
                // mathnum is the value every formula builder reads from an animal in a slot.
                AmimalParent.GetChild(i).GetComponent<MoveParent>().mathnum = num;
                // In division levels the first value is labelled as a divisor: 0.5 becomes the
                // label name "÷5". Other animals use the label named by their raw text, e.g. "28".
                if (DateInfo.ischu.Equals("1")&&i==0)
                {
                    AmimalParent.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().sprite = GameManager.Instance.Sprites6[GetNumberIndex("÷" + num * 10)];
                }
                else
                {
                    AmimalParent.GetChild(i).GetChild(0).GetComponent<SpriteRenderer>().sprite = GameManager.Instance.Sprites6[GetNumberIndex(str[i])];
                }
            }
            else
            {
                // Unused tray children are deactivated, which also keeps them out of
                // WaitGameOver's tray-empty check.
                AmimalParent.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    void Update()
    {
        // Each side is rebuilt every frame from whatever animals sit in its slots, which also
        // rewrites the formula texts AllnumberLeft and AllnumberRight.
        Left = AddNum(AnimalLeft, AllnumberLeft);
        Right = AddNum(Animalright, AllnumberRight);
        // A whole total prints plainly; a fraction prints with two decimals behind "≈", e.g.
        // 18.333 shows "≈18.33".
        if (Left == (int)Left)
        {
            Lefttext.text = Left.ToString();
        }
        else
        {
            Lefttext.text = "≈" + Left.ToString("0.00");
        }
        if (Right == (int)Right)
        {
            Righttext.text = Right.ToString();
        }
        else
        {
            Righttext.text = "≈" + Right.ToString("0.00");
        }
        // Compared with a float tolerance: a division such as (9+28÷3)×3 may miss an equal whole
        // sum by a rounding step.
        if (Mathf.Approximately(Left, Right))
        {
            // Balanced: the beam and slots go level and WaitGameOver is started. Both sides are 0
            // at the start, so WaitGameOver itself checks that animals were actually placed.
            BigOrSmall.sprite = Sprites[1];
            Ban.transform.localEulerAngles = Vector3.zero;
            AmimalsParents.localEulerAngles = Vector3.zero;
            StartCoroutine(WaitGameOver());
        }
        else if (Left > Right)
        {
            BigOrSmall.sprite = Sprites[0];
            // The beam and the slot parent turn by the same 7 degrees, so the slots follow the
            // board; the sign follows the heavier side.
            Ban.transform.localEulerAngles = new Vector3(0, 0, 7f);
            AmimalsParents.localEulerAngles  = new Vector3(0, 0, 7f);
        }
        else
        {
            BigOrSmall.sprite = Sprites[2];
            Ban.transform.localEulerAngles = new Vector3(0, 0, -7f);
            AmimalsParents.localEulerAngles = new Vector3(0, 0, -7f);
        }

        // The cooldown text and the button lock read SoundManger's static state, which ShowTiShi
        // sets.
        Leng.text = "冷却：" + SoundManger.lengquenum;
        if (SoundManger.Isstar)
        {
            Leng.gameObject.SetActive(true);
            VidetBt.interactable =false;
        }
        else
        {
            Leng.gameObject.SetActive(false);
            VidetBt.interactable = true;
        }
    }
    /// <summary>
    /// 格式化==
    /// </summary>
    private float AddNum(Transform[] transforms,Text textstr)
    {
        float num=0;
        // ischu "0" means plain sums; any other value, not only "1", goes to the division builder.
        if (DateInfo.ischu.Equals("0"))
        {
            num= AddPlainNum(transforms, textstr);
        }
        else
        {
            num= AddDivisionNum(transforms, textstr);
        }
        return num;
    }
    /// <summary>
    /// Starts the hint: click sound, rewarded video request, then the cooldown counter is set to
    /// 30. The cooldown starts whatever the video result is; the hint itself appears only when
    /// CallJavaManager.CallbackVideo later reports success or NoAds and calls ShowMath.
    /// </summary>
    public void ShowTiShi()
    {
        SoundManger.Instance.PlayBtClick();
        CallJavaManager.Instance.ShowVideo();
        SoundManger.lengquenum = 30;
        SoundManger.Isstar = true;
    }
    /// <summary>
    /// Reads the hint text from the current record through GameManager rather than DateInfo; both
    /// point at gameDates[IndexDate].
    /// </summary>
    public void ShowMath()
    {
        Tishi.text = GameManager.Instance.gameDates[GameManager.IndexDate].math;
        Tishi.gameObject.SetActive(true);
    }
    public void LoadSelect()
    {
        SceneManager.LoadScene("Level");
    }
    /// <summary>
    /// Finishes the level only when at least one slot holds an animal and every tray child is
    /// inactive. Both checks run once, before the one-second wait, and when they pass every
    /// MoveParent's collider is disabled at once, before the pause.
    /// </summary>
    IEnumerator WaitGameOver()
    {
        // placed is set when any slot holds an animal. trayEmpty stays 1 only when no animal is
        // still waiting in the tray.
        int placed = 0;
        for (int i = 0; i < AmimalsParents.childCount; i++)
        {
            if (AmimalsParents.GetChild(i).childCount > 0)
            {
                placed = 1;
                break;
            }
        }
        int trayEmpty=1;
        for (int i = 0; i < AmimalParent.childCount; i++)
        {
            if (AmimalParent.GetChild(i).gameObject.activeSelf)
            {
                trayEmpty = 0;
                break;
            }
        }
        if (placed==1&&trayEmpty==1)
        {
            foreach (var item in FindObjectsOfType<MoveParent>())
            {
                item.GetComponent<BoxCollider2D>().enabled = false;
            }
        }
        yield return new WaitForSeconds(1);
        // Uses the state read before the wait; the scene is not examined again after the pause.
        if (placed == 1&& trayEmpty == 1)
        {
            AllnumberLeft.gameObject.SetActive(false);
            AllnumberRight.gameObject.SetActive(false);
            Gameover.SetActive(true);
        }
       
    }
    public void LoadLogo()
    {
        SceneManager.LoadScene("Logo");
    }
    /// <summary>
    /// Linear search of Sprites6 by sprite name; with no match it returns 0, so an unknown label
    /// shows the first sprite instead of failing.
    /// </summary>
    private int GetNumberIndex(string num)
    {
        for (int i = 0; i < GameManager.Instance.Sprites6.Length; i++)
        {
            if (num.Equals(GameManager.Instance.Sprites6[i].name))
            {
                return i;
            }
        }
        return 0;
    }
    //算出除式
    private float AddDivisionNum(Transform[] transforms, Text textstr)
    {
        // In this builder an animal whose value lies strictly between 0 and 1 is the divisor
        // marker, worth ten times its value as a divisor (0.3 gives 3). Within a slot, the animals
        // after the marker are summed and divided, and the animals before it are added after the
        // division.
        float num = 0;
        string fuhao = "";
        int index = -1;
        // One text buffer per slot: addends holds the "+a+b" run and terms the finished slot term;
        // unfilled entries stay null.
        string[] addends = new string[AnimalLeft.Length];
        string[] terms = new string[AnimalLeft.Length];
        // Type 2 uses only the first slot, adds no slot factor and writes the text directly.
        if (istype2)
        {
            // Cleared first, so the text stays empty when the first slot is empty or holds only
            // the marker.
            textstr.text = "";
            if (transforms[0].childCount > 0)
            {

                for (int j = 0; j < transforms[0].childCount; j++)
                {
                    if (transforms[0].GetChild(j).GetComponent<MoveParent>().mathnum < 1 && transforms[0].GetChild(j).GetComponent<MoveParent>().mathnum > 0)
                    {
                        index = j;
                        break;
                    }
                }
                // No marker in the slot: plain sum, e.g. 4 and 5 give 9 with text "4+5".
                if (index == -1)
                {
                    for (int j = 0; j < transforms[0].childCount; j++)
                    {
                        num += (transforms[0].GetChild(j).GetComponent<MoveParent>().mathnum);
                        fuhao += "+" + transforms[0].GetChild(j).GetComponent<MoveParent>().mathnum;
                    }
                    if (transforms[0].childCount > 0)
                    {
                        textstr.text = fuhao.Trim('+');
                    }
                }
                else if (index == transforms[0].childCount - 1)
                {
                    // Marker last in the slot: nothing follows to be divided, so only the animals
                    // before it are summed; a lone marker adds 0.
                    if (index == 0)
                    {
                        num += 0;
                    }
                    else
                    {
                        for (int j = 0; j < transforms[0].childCount - 1; j++)
                        {
                            num += (transforms[0].GetChild(j).GetComponent<MoveParent>().mathnum);
                            fuhao += "+" + transforms[0].GetChild(j).GetComponent<MoveParent>().mathnum;
                        }
                        if (transforms[0].childCount > 1)
                        {
                            textstr.text = fuhao.Trim('+');
                        }

                    }
                }
                else
                {
                    // Marker in the middle or first. For children 9, 0.3, 28: index 1, num1 28,
                    // num2 9, chushu 3, value 28÷3+9 ≈ 18.33, text "28÷3+9".
                    float num1 = 0;
                    string fuhao1 = "";
                    for (int j = index + 1; j < transforms[0].childCount; j++)
                    {
                        num1 += transforms[0].GetChild(j).GetComponent<MoveParent>().mathnum;
                        fuhao1 += "+" + transforms[0].GetChild(j).GetComponent<MoveParent>().mathnum;
                    }
                    // Brackets appear only when two or more animals follow the marker; index is
                    // never -1 in this branch.
                    if (transforms[0].childCount - index > 2 && index != -1)
                    {
                        fuhao1 = "(" + fuhao1.Trim('+') + ")";
                    }
                    else
                    {
                        fuhao1 = fuhao1.Trim('+');
                    }
                    Debug.Log("he....." + num1);
                    float num2 = 0;
                    string fuhao2 = "";
                    Debug.Log("zhi....." + index);
                    for (int j = 0; j < index; j++)
                    {
                        num2 += (transforms[0].GetChild(j).GetComponent<MoveParent>().mathnum);
                        fuhao2 += "+" + transforms[0].GetChild(j).GetComponent<MoveParent>().mathnum;
                    }
                    // Brackets the added group when two or more animals stand before the marker.
                    if (index > 1)
                    {
                        fuhao2 = "(" + fuhao2.Trim('+') + ")";
                    }
                    else
                    {
                        fuhao2 = fuhao2.Trim('+');
                    }
                    Debug.Log("he1....." + num2);
                    // The marker value times ten becomes the divisor; num1 / chushu divides the
                    // whole group after the marker.
                    float chushu = transforms[0].GetChild(index).GetComponent<MoveParent>().mathnum * 10;
                    Debug.Log("chushu....." + chushu);
                    num += num1 / chushu + num2;
                    if (num2 != 0)
                    {
                        textstr.text = fuhao1 + "÷" + chushu + "+" + fuhao2;
                    }
                    else
                    {
                        textstr.text = fuhao1 + "÷" + chushu;
                    }
                }
            }
        }
        else
        {
            // Other levels treat every slot the same way and multiply each slot's result by its
            // factor, transforms.Length - i.
            for (int i = 0; i < transforms.Length; i++)
            {
                // Reset per slot, so a marker found in one slot does not carry into the next.
                index = -1;
                if (transforms[i].childCount > 0)
                {
                    for (int j = 0; j < transforms[i].childCount; j++)
                    {
                        if (transforms[i].GetChild(j).GetComponent<MoveParent>().mathnum < 1 && transforms[i].GetChild(j).GetComponent<MoveParent>().mathnum > 0)
                        {
                            index = j;
                            break;
                        }
                    }
                    if (index == -1)
                    {
                        for (int j = 0; j < transforms[i].childCount; j++)
                        {
                            // The factor is applied per animal; e.g. 4 and 5 in slot 1 of 4 add
                            // 27, with the term "(4+5)×3".
                            num += (transforms[i].GetChild(j).GetComponent<MoveParent>().mathnum) * (transforms.Length - i);
                            addends[i] += "+" + transforms[i].GetChild(j).GetComponent<MoveParent>().mathnum;
                        }
                        if (transforms[i].childCount > 1)
                        {
                            terms[i] = addends[i].Trim('+');
                            terms[i] = "(" + terms[i] + ")" + "×" + (transforms.Length - i);
                        }
                        else
                        {
                            terms[i] = addends[i].Trim('+');
                            terms[i] = terms[i] + "×" + (transforms.Length - i);
                        }
                    }
                    else if (index == transforms[i].childCount - 1)
                    {
                        if (index == 0)
                        {
                            num += 0;
                        }
                        else
                        {
                            for (int j = 0; j < transforms[i].childCount - 1; j++)
                            {
                                // Same as the branch above but stops before the trailing marker;
                                // brackets need more than one animal besides the marker, hence
                                // childCount > 2.
                                num += (transforms[i].GetChild(j).GetComponent<MoveParent>().mathnum) * (transforms.Length - i);
                                addends[i] += "+" + transforms[i].GetChild(j).GetComponent<MoveParent>().mathnum;
                            }
                            if (transforms[i].childCount > 1)
                            {
                                terms[i] = addends[i].Trim('+');
                                if (transforms[i].childCount > 2)
                                {
                                    terms[i] = addends[i].Trim('+');
                                    terms[i] = "(" + terms[i] + ")" + "×" + (transforms.Length - i);
                                }
                                else
                                {
                                    terms[i] = addends[i].Trim('+');
                                    terms[i] = terms[i] + "×" + (transforms.Length - i);
                                }
                            }
                        }
                    }
                    else
                    {
                        float num1 = 0;
                        string fuhao1 = "";
                        for (int j = index + 1; j < transforms[i].childCount; j++)
                        {
                            num1 += transforms[i].GetChild(j).GetComponent<MoveParent>().mathnum;
                            fuhao1 += "+" + transforms[i].GetChild(j).GetComponent<MoveParent>().mathnum;
                        }
                        if (transforms[i].childCount - index > 2 && index != -1)
                        {
                            fuhao1 = "(" + fuhao1.Trim('+') + ")";
                        }
                        else
                        {
                            fuhao1 = fuhao1.Trim('+');
                        }
                        Debug.Log("he....." + num1);
                        float num2 = 0;
                        string fuhao2 = "";
                        Debug.Log("zhi....." + index);
                        for (int j = 0; j < index; j++)
                        {
                            num2 += (transforms[i].GetChild(j).GetComponent<MoveParent>().mathnum);
                            fuhao2 += "+" + transforms[i].GetChild(j).GetComponent<MoveParent>().mathnum;
                        }
                        if (index > 1)
                        {
                            fuhao2 = "(" + fuhao2.Trim('+') + ")";
                        }
                        else
                        {
                            fuhao2 = fuhao2.Trim('+');
                        }
                        Debug.Log("he1....." + num2);
                        float chushu = transforms[i].GetChild(index).GetComponent<MoveParent>().mathnum * 10;
                        Debug.Log("chushu....." + chushu);
                        // The whole slot result is scaled; with 9, 0.3, 28 in slot 1 of 4 the
                        // value is (28/3+9)×3 ≈ 55 and the term is "((28÷3)+9)×3".
                        num += (num1 / chushu + num2) * (transforms.Length - i);
                        if (num2 != 0)
                        {
                            terms[i] = "((" + fuhao1 + "÷" + chushu + ")+" + fuhao2 + ")×" + (transforms.Length - i);
                        }
                        else
                        {
                            terms[i] = "(" + fuhao1 + "÷" + chushu + ")×" + (transforms.Length - i);
                        }
                    }
                }
            }
        }
        
        // Joins the slot terms in slot order. Empty slots leave null terms, and joining them makes
        // stray plus signs, which the Trim inside the loop and at the end strip: "12×4", null,
        // "4×2" gives "12×4+4×2".
        if (!istype2&& terms.Length!=0)
        {
            fuhao= terms[0];
            for (int j = 1; j < terms.Length; j++)
            {
                fuhao = fuhao + "+" + terms[j];
                fuhao = fuhao.Trim('+');
            }
            textstr.text =fuhao.Trim('+');
        }
        return num;
    }
    //算出加式
    private float AddPlainNum(Transform[] transforms, Text textstr)
    {
        // Plain builder: every animal counts its value times its slot factor, e.g. 3 in slot 0 and
        // 2 in slot 2 of 4 give 3×4+2×2 = 16.
        float num = 0;
        string fuhao = "";
        string[] addends = new string[AnimalLeft.Length];
        string[] terms = new string[AnimalLeft.Length];
        for (int i = 0; i < transforms.Length; i++)
        {
            if (transforms[i].childCount > 0)
            {
                for (int j = 0; j < transforms[i].childCount; j++)
                {
                    num += (transforms[i].GetChild(j).GetComponent<MoveParent>().mathnum) * (transforms.Length - i);
                    addends[i] += "+" + transforms[i].GetChild(j).GetComponent<MoveParent>().mathnum;
                }
                
                    terms[i] = addends[i].Trim('+');
                    if (!istype2)
                    {
                        if (transforms[i].childCount > 1)
                        {
                            terms[i] = "(" + terms[i] + ")" + "×" + (transforms.Length - i);
                        }
                        else
                        {
                            terms[i] = terms[i] + "×" + (transforms.Length - i);
                        }
                    }
                    

                
            }
        }
        // Type 2 shows only the first slot's bare sum; any other slot still counts in the returned
        // value through its factor.
        if (istype2)
        {
            textstr.text = terms[0];
        }
        else if (terms.Length != 0)
        {
            fuhao = terms[0];
            for (int j = 1; j < terms.Length; j++)
            {
                fuhao = fuhao + "+" + terms[j];
                fuhao = fuhao.Trim('+');
            }
            textstr.text = fuhao.Trim('+');
            Debug.Log("............" + textstr.text.Length);
        }
        return num;
    }

    /// <summary>
    /// Records are grouped twenty per theme: theme t spans indexes 20t to 20t+19, so 19, 39 and 59
    /// are the last records of themes 0, 1 and 2. At the last record the player returns to the
    /// Level scene; otherwise IndexDate moves on and the next record's Type picks the scene.
    /// </summary>
    public void NextLevel()
    {
        int index = GameManager.Indexnum;
        int indexdate = GameManager.IndexDate;
        Debug.Log("GameManager.Indexnum........" + index);
        Debug.Log("GameManager.IndexDate........" + indexdate);
        bool isNext = false;
        switch (index)
        {
            case 0:
                if (indexdate < 19)
                {
                    isNext = true;
                }
                else
                {
                    SceneManager.LoadScene("Level");
                }
                break;
            case 1:
                if (indexdate < 39)
                {
                    isNext = true;
                }
                else
                {
                    SceneManager.LoadScene("Level");
                }
                break;
            case 2:
                if (indexdate < 59)
                {
                    isNext = true;
                }
                else
                {
                    SceneManager.LoadScene("Level");
                }
                break;
            default:
                break;
        }
        if (isNext)
        {
            GameManager.IndexDate++;
            switch (GameManager.Instance.gameDates[GameManager.IndexDate].Type)
            {
                case "2":
                    SceneManager.LoadScene("Game2");
                    break;
                case "4":
                    SceneManager.LoadScene("Game4");
                    break;
                case "6":
                    SceneManager.LoadScene("Game_6");
                    break;
                case "8":
                    SceneManager.LoadScene("Game8");
                    break;
                // An unknown Type loads nothing, yet IndexDate has already advanced.
                default:
                    break;
            }
        }
    }
    public void ShowAllnumber(string str)
    {
    }
}
