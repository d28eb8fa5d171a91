/*
 * Builds the level-selection screen. Start registers click handlers on MainPageController and
 * places the scroll view on its first or second page. A coroutine then clones one item prefab per
 * scene into two grids. Each item's lock, buy button, grade badge and snapshot sprite follow from
 * the scene's Type and high score, read through SceneGlobal. Clicking an item stores the chosen
 * scene in SceneGlobal.CurScene and Loading.gState, then loads the Play scene.
 */
using System;
using System.Collections;

using UnityEngine;

public class MainStateItem : MonoBehaviour
{
    public GameObject gGrid1;
    public GameObject gGrid2;
    /// <summary>
    /// Prefab cloned per scene; CreateItem expects children named Button, Lock, Point/Label,
    /// Background, HighGrade and small4s.
    /// </summary>
    public GameObject gStateItem;
    private UIGrid gItem1;
    private UIGrid gItem2;
    private UISprite gBackground;
    private GameObject ScrollView;
    public AudioClip gUnlockAudio;
    private MainPageController gMPDispatcher;
    private AudioManager gAudioManager;
    // 每一关的快照资源名字
    private String[] bgSpriteName = { 
        "sprite_state_01",
		"sprite_state_01",
        "sprite_state_02",
		"sprite_state_03",
		"sprite_state_04",
		"sprite_state_05",
        "sprite_state_06",
        "sprite_state_07",
        "sprite_state_08",
        "sprite_state_09",
        "sprite_state_10",
        "sprite_state_11",
        "sprite_state_12"
    };
    // 每一关的评级资源名字
    private String[] gGradeSpriteName = { 
        "sprite_state_f",
		"sprite_state_e",
        "sprite_state_d",
		"sprite_state_c",
		"sprite_state_b",
		"sprite_state_a",
        "sprite_state_s"
    };
    // 每一个场景的锁住状态资源名字
    private String[] lockSpriteName = { 
        "sprite_state_lock",
        "sprite_state_lock"
    };

    void Start()
    {
        
        gAudioManager = AudioManager.Instance;
        gMPDispatcher = MainPageController.Instance();
        // Plain assignment replaces any earlier handler, so the MainStateItem that started last
        // receives these clicks.
        gMPDispatcher.OnStateItemClicked = OnStateItemClicked;
        gMPDispatcher.OnStateBackButtonClicked = OnStateBack;

        ScrollView = GameObject.Find("ScrollView");
        // A saved returnState above 6 starts the view one 720-unit page to the left; items 7 to 12
        // go into StateGrid2.
        if (PlayerPrefs.GetInt("returnState") > 6)
        {
            ScrollView.transform.localPosition = new Vector3(-720f, 0f, 0f);
            // The content moves by -720 while the clip centre moves by +720, so the visible window
            // stays put; the spring target matches so the panel does not pull back to the first
            // page.
            ScrollView.GetComponent<UIPanel>().clipRange = new Vector4(720f, 0f, 720f, 1136f);
            ScrollView.GetComponent<SpringPanel>().target = new Vector3(-720f, 0f, 0f);
        }
        else
        {
            ScrollView.transform.localPosition = new Vector3(0f, 0f, 0f);
            ScrollView.GetComponent<UIPanel>().clipRange = new Vector4(0f, 0f, 720f, 1136f);
            ScrollView.GetComponent<SpringPanel>().target = new Vector3(0f, 0f, 0f);
        }

        gItem1 = gGrid1.GetComponent<UIGrid>();
        gItem2 = gGrid2.GetComponent<UIGrid>();

        StartCoroutine(ShowItem());
        Debug.Log("我得到了" + PlayerPrefs.GetInt("SNum") + "个S！");
        
    }

    /// <summary>
    /// index is zero-based and goes straight to GetSceneByIndex, which refreshes the entity from
    /// DbData before its Index is copied into Loading.gState.
    /// </summary>
    void OnStateItemClicked(int index)
    {
        SceneGlobal.CurScene = SceneGlobal.GetSceneByIndex(index);
        Loading.gState = SceneGlobal.CurScene.Index;
        Application.LoadLevel("Play");
    }

    void OnStateBack()
    {
        Application.LoadLevel("MainMenu");
    }

    private bool isLoaded;
    GameObject item;
    /// <summary>
    /// Creates every item, then hides LoadPage and, after half a second, starts the 4S hint tween
    /// when fewer than 5 S grades are saved.
    /// </summary>
    IEnumerator ShowItem()
    {
        // Counts are one-based: 1 to 6 fill StateGrid1, 7 to 12 fill StateGrid2, and any count
        // above 12 creates nothing.
        for (int i = 1; i <= SceneGlobal.GetAllScenes().Count; i++)
        {
            if (i <= 6)
            {

                CreateItem(i, "StateGrid1");
            }
            if (i > 6 && i <= 12)
            {

                CreateItem(i, "StateGrid2");
            }
            // Waits one frame per item; isLoaded stays false, and LoadPage stays visible, only
            // when the scene list is empty.
            yield return isLoaded = true;
        }

        if (isLoaded)
        {
            
            GameObject.Find("LoadPage").SetActive(false);
            yield return new WaitForSeconds(0.5f);
            if (PlayerPrefs.GetInt("SNum") < 5)
            {
                GameObject.Find("4S").GetComponent<TweenPosition>().enabled = true;
            }
        }
        yield return 0;
    }


    /// <summary>
    /// count is the one-based scene number: it names the clone, picks entity count - 1 and indexes
    /// bgSpriteName directly. Example: count 7 gives Scene7, entity 6 and sprite_state_07.
    /// </summary>
    private void CreateItem(int count, String gridName)
    {
        item = Instantiate(gStateItem) as GameObject;
        item.name = "Scene" + count;
        item.transform.parent = GameObject.Find(gridName).transform;
        GameObject scene = GameObject.Find(item.name);
        scene.transform.localPosition = new Vector3(0, 0, 0);
        scene.transform.localScale = new Vector3(1, 1, 1);
        Transform gButton = scene.transform.FindChild("Button");
        Transform gLock = scene.transform.FindChild("Lock");
        Transform gLabText = scene.transform.FindChild("Point").FindChild("Label");
        Transform gBackground = scene.transform.FindChild("Background");
        Transform gLevel = scene.transform.FindChild("HighGrade");
        Transform gSmall4 = scene.transform.FindChild("small4s");
        gButton.gameObject.GetComponent<ItemUnlockClick>().SceneName = item.name;
        gLabText.GetComponent<UILabel>().text = string.Empty + (count);
        // GetComponent<TweenPosition>().gameObject is HighGrade itself, so this hides the badge
        // until the open branch shows a grade.
        gLevel.gameObject.GetComponent<TweenPosition>().gameObject.SetActive(false);
        SceneEntity entity = SceneGlobal.GetSceneByIndex(count - 1);
        String stateType = entity.Type;
        int scenehighScore = entity.HighScore;
        // A high score of 0 means never scored and maps to -1, which leaves the badge hidden; any
        // other grade indexes gGradeSpriteName, ordered f to s.
        int gradeLevel = (scenehighScore == 0) ? -1 : entity.EvaluateGrade(scenehighScore);

        // buy shows the button and lock over the scene's own snapshot; scene 7 also shows small4s.
        if ("buy".Equals(stateType))
        {
            gLevel.gameObject.SetActive(false);
            gButton.gameObject.SetActive(true);
            gLock.gameObject.SetActive(true);
            gBackground.GetComponent<UISprite>().spriteName = bgSpriteName[count];
            if (count == 7)
            {
                gSmall4.gameObject.SetActive(true);
            }

        }
        else if ("construct".Equals(stateType))
        {
            gLevel.gameObject.SetActive(false);
            gButton.gameObject.SetActive(false);
            gLock.gameObject.SetActive(false);
            // Scenes under construction hide all controls and use the first snapshot sprite.
            gBackground.GetComponent<UISprite>().spriteName = bgSpriteName[0];

        }
        else if ("lock".Equals(stateType))
        {
            gLevel.gameObject.SetActive(false);
            gButton.gameObject.SetActive(false);
            gLock.gameObject.SetActive(true);
            gBackground.GetComponent<UISprite>().spriteName = bgSpriteName[count];
            if (count == 7)
            {
                gSmall4.gameObject.SetActive(true);
            }

        }
        else if ("open".Equals(stateType))
        {
            // Both grade branches act alike; only -1 leaves the badge hidden.
            if (gradeLevel == 6)
            {
                gLevel.gameObject.SetActive(true);
                gLevel.gameObject.GetComponent<TweenPosition>().gameObject.SetActive(true);
                gLevel.gameObject.GetComponent<UISprite>().spriteName = gGradeSpriteName[gradeLevel];
            }
            else if (gradeLevel != -1)
            {
                gLevel.gameObject.SetActive(true);
                gLevel.gameObject.GetComponent<TweenPosition>().gameObject.SetActive(true);
                gLevel.gameObject.GetComponent<UISprite>().spriteName = gGradeSpriteName[gradeLevel];
            }
            gButton.gameObject.SetActive(false);
            gLock.gameObject.SetActive(false);
            gBackground.GetComponent<UISprite>().spriteName = bgSpriteName[count];

        }
        else
        {
            // Any other Type hides only the badge; the button and lock keep the prefab's state.
            gLevel.gameObject.SetActive(false);
            gBackground.GetComponent<UISprite>().spriteName = bgSpriteName[count];
        }
        count++;


        // Both grids are flagged after every clone so each new item gets laid out.
        gItem1.repositionNow = true;
        gItem2.repositionNow = true;
    }

}
