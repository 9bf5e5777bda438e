/*
 * Per-scene settings. Once the scene is active, they push the floor bounds, start camera position,
 * level number and music into the central controller and camera, and the other levels'
 * characters go to the character tray while this level's come back. Start applies them with the
 * inspector's start side, and SceneJojulja calls SetSceneData again when it reactivates the level.
 * The ad lock is evaluated first, so the scene opens or locks before the camera switches.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneData : MonoBehaviour {

    public enum StartCamPosition
    {
        LeftStart,RightStart,CustomStart
    }

    /// <summary>
    /// The world-space floor area. Its x and x+width become the camera's min and max X, and the
    /// editor gizmo draws it.
    /// </summary>
    public Rect m_FloorRects;
    public float camMinX;
    public float camMaxX;
    public Transform bgGrp;
    public int levelNum;
    public string levelName;
    public List<Transform> buttonLst;

    public AudioClip audioClip;
    public float audioVolume;
    public StartCamPosition camStartPosition;

    public bool isLockScene;

    public void Start()
    {
        SetSceneData(camStartPosition);
    }

    public void SetSceneData(StartCamPosition startPosition)
    {
        InitAdLock();
        JungangJojulja._Instance.sceneJojulja.currentLevelNum = levelNum;
        JungangJojulja._Instance.sceneJojulja.SetLevelTransform(levelName,transform);
        JungangJojulja._Instance.m_Camera.m_CurrentFloor = levelNum;
        JungangJojulja._Instance.m_Camera.m_FloorObjects = gameObject;
        JungangJojulja._Instance.m_Camera.m_FloorRects = m_FloorRects;
        JungangJojulja._Instance.m_Camera.m_StartCamX = CalcStartCamX(startPosition);
        JungangJojulja._Instance.m_Camera.m_MinX = m_FloorRects.x;
        JungangJojulja._Instance.m_Camera.m_MaxX = m_FloorRects.x + m_FloorRects.width;
        JungangJojulja._Instance.Bgm.ChangeBg(audioClip, audioVolume);
        bgGrp.gameObject.SetActive(true);
        JungangJojulja._Instance.m_Camera.SwitchLevel(0);
        JungangJojulja._Instance.m_CharSelectionR.MoveCharacterToGUIAutomatic(levelNum);
        JungangJojulja._Instance.m_CharSelectionR.MoveCharacterToGameAutomatic(levelNum);
    }

    public void InitAdLock()
    {
        if (isLockScene)
        {
            // A locked scene still opens if ads have unlocked it or if GetSikdangMode returns
            // anything other than 0.
            if (Singleton<Timer>.Instance.m_CurrentlyUnlockedWithAds)
            {
                JungangJojulja._Instance.OpenScene();
            }
            else
            {
                if(JungangJojulja._Instance.localData.GetSikdangMode() == 0)
                    JungangJojulja._Instance.LockScene();
                else
                    JungangJojulja._Instance.OpenScene();
            }
        }
        else
            JungangJojulja._Instance.OpenScene();
    }

    float CalcStartCamX(StartCamPosition startPosition)
    {
        if (startPosition == StartCamPosition.LeftStart)
        {
            float minX = m_FloorRects.x;
            // Half the visible width is orthographicSize times the aspect ratio, so the camera
            // centre sits that far inside the edge. At 1920x1080 with size 5 this gives 5*1.78 ≈
            // 8.9, so a floor starting at x=0 starts the camera at about 8.9.
            float highestWidth = 1f * Screen.width / Screen.height;
            return minX + Camera.main.orthographicSize * highestWidth;
        }
        else if (startPosition == StartCamPosition.RightStart)
        {
            float maxX = m_FloorRects.x + m_FloorRects.width;
            float highestWidth = 1f * Screen.width / Screen.height;
            return maxX - Camera.main.orthographicSize * highestWidth;
        }
        else
        {
            // CustomStart keeps the camera where it already is.
            return Camera.main.transform.position.x;
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.black;
        DrawRect(m_FloorRects);
    }

    private void DrawRect(Rect r)
    {
        Gizmos.DrawLine(new Vector3(r.x, r.y), new Vector3(r.x + r.width, r.y));
        Gizmos.DrawLine(new Vector3(r.x + r.width, r.y), new Vector3(r.x + r.width, r.y + r.height));
        Gizmos.DrawLine(new Vector3(r.x, r.y + r.height), new Vector3(r.x + r.width, r.y + r.height));
        Gizmos.DrawLine(new Vector3(r.x, r.y), new Vector3(r.x, r.y + r.height));
    }
}
