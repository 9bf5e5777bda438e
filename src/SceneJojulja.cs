/*
 * Tracks and switches the game's additively loaded levels, each indexed by its position in the
 * SceneList enum. levelTrs has one slot per enum value, filled by SceneData when a loaded scene
 * registers itself. ActivateLevel reuses a filled slot and otherwise loads the scene. Button moves
 * fade to black, swap levels and fade back. Elevator moves activate the target, scroll the camera,
 * and hide the old level after the delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneJojulja : MainComponent {
    public List<Transform> levelTrs;
    public SceneData.StartCamPosition camStartPosition;
    /// <summary>
    /// Stays -1 until a scene is loaded or a SceneData registers, so index-based calls need a level
    /// first.
    /// </summary>
    public int currentLevelNum = -1;
    public int currentFloor = 1;

    public enum SceneLoadType { LoadFromElevator,LoadFromButton};
    public SceneLoadType curSceneLoadType = SceneLoadType.LoadFromButton;
	// Use this for initialization
	public void Start () {
        levelTrs = new List<Transform>();

        // Makes one null slot per SceneList value, so slot i matches the i-th enum name.
        // SetLevelTransform writes into these slots by index, so it relies on this Start having
        // run.
        for(int i = 0; i < System.Enum.GetValues(typeof(SceneList)).Length; i++)
        {
            levelTrs.Add(null);
        }
	}

    public void LoadLevelStart(string levelName)
    {
        string[] levels = System.Enum.GetNames(typeof(SceneList));

        for (int i = 0; i < levels.Length; i++)
        {
            // Names not in SceneList are ignored, so a misspelled name loads nothing.
            if (levels[i] == levelName)
            {
                Application.LoadLevelAdditive(levelName);
                SetCurLevelNum(levelName);

            }
        }
    }

    public void LoadLevel(string levelName)
    {
        string[] levels = System.Enum.GetNames(typeof(SceneList));
        
        for (int i = 0; i < levels.Length; i++)
        {
            if (levels[i] == levelName)
            {
                Application.LoadLevelAdditive(levelName);
                SetCurLevelNum(levelName);
            }
        }
    }

    public void RemoveAllScene()
    {
        for (int i = levelTrs.Count; i > 0; i--)
        {
            if (levelTrs[i - 1] != null)
                Destroy(levelTrs[i - 1].gameObject);
        }
    }

    public Transform GetCurLevelTransform()
    {
        return levelTrs[currentLevelNum];
    }

    /// <summary>
    /// 레벨 로딩시, 그 레벨의 Transform을 알려준다.
    /// </summary>
    public void SetLevelTransform(string levelName, Transform levelTrs)
    {
        string[] levels = System.Enum.GetNames(typeof(SceneList));

        for (int i = 0; i < levels.Length; i++)
        {
            if (levels[i] == levelName)
            {
                // Stores the loaded scene's root at its enum index, where ActivateLevel and
                // DeactivateLevel later find it.
                this.levelTrs[i] = levelTrs;
            }
        }
    }

    public void DeactivateLevel(int levelNum)
    {
        levelTrs[levelNum].gameObject.SetActive(false);
    }

    public void ActivateLevel(int levelNum)
    {
        // An empty slot means the scene was never loaded, so it is loaded now; its SceneData then
        // registers itself and applies its settings.
        if (levelTrs[levelNum] != null)
        {
            levelTrs[levelNum].gameObject.SetActive(true);
            levelTrs[levelNum].GetComponent<SceneData>().SetSceneData(camStartPosition);
        }
        else
        {
            LoadLevel(LevelNumToName(levelNum));
        }
    }

    public void InitCurLevel()
    {
        levelTrs[currentLevelNum].GetComponent<SceneData>().SetSceneData(camStartPosition);
        
    }

    public void InitLevelAdLock()
    {
        levelTrs[currentLevelNum].GetComponent<SceneData>().InitAdLock();
    }

    string LevelNumToName(int levelNum)
    {
        string[] levels = System.Enum.GetNames(typeof(SceneList));

        return levels[levelNum];
    }

    int NameToLevelNum(string levelName)
    {
        // Stays -1 when the name is not in SceneList.
        int result = -1;
        string[] levels = System.Enum.GetNames(typeof(SceneList));

        for (int i = 0; i < levels.Length; i++)
        {
            if (levels[i] == levelName)
            {
                result = i;
            }
        }

        return result;
    }
    

    public void SetCurLevelNum(string levelName)
    {
        string[] levels = System.Enum.GetNames(typeof(SceneList));

        for (int i = 0; i < levels.Length; i++)
        {
            if (levels[i] == levelName)
            {
                currentLevelNum = i;
                JungangJojulja._Instance.m_Camera.m_CurrentFloor = i;
            }
        }
    }

    public void MoveNextLevelButton(string sceneName, SceneData.StartCamPosition camStartPosition)
    {
        // Stored so that the target level's SceneData uses this start side when ActivateLevel
        // reapplies its settings.
        this.camStartPosition = camStartPosition;
        StartCoroutine(MoveNextLevelButtonCo(sceneName));
    }

    public void MoveNextLevelElevator(string sceneName, bool isUp)
    {
        StartCoroutine(MoveNextLevelElevatorCo(sceneName,isUp));
    }

    IEnumerator MoveNextLevelButtonCo(string levelName)
    {
        curSceneLoadType = SceneLoadType.LoadFromButton;
        JungangJojulja._Instance.m_Camera.transform.parent.Find("FadeFrontSprite").GetComponent<FaderInScene>().FadeToBlack();

        // The one-second wait lets the fade to black finish before the levels are swapped out of
        // sight.
        yield return new WaitForSeconds(1f);

        DeactivateLevel(currentLevelNum);
        ActivateLevel(NameToLevelNum(levelName));

        yield return new WaitForSeconds(0.5f);

        JungangJojulja._Instance.m_Camera.transform.parent.Find("FadeFrontSprite").GetComponent<FaderInScene>().FadeToAlpha();

        yield return new WaitForSeconds(0.5f);

        yield return null;
    }

    IEnumerator MoveNextLevelElevatorCo(string levelName, bool isUp)
    {
        curSceneLoadType = SceneLoadType.LoadFromElevator;

        // currentFloor counts only elevator moves: up adds one and down subtracts one.
        currentFloor += isUp ? 1 : -1;

        float delay = 2.0f;
        // Saved before ActivateLevel, which changes currentLevelNum through SetSceneData or
        // SetCurLevelNum, so the old level can still be hidden afterwards.
        int lastLevelNum = currentLevelNum;

        ActivateLevel(NameToLevelNum(levelName));
        JungangJojulja._Instance.m_Camera.ChangeFloor(isUp, delay);

        // The old level stays active for the whole camera move, so both floors are present during
        // the transition.
        yield return new WaitForSeconds(delay);

        DeactivateLevel(lastLevelNum);

        yield return null;

    }
}
