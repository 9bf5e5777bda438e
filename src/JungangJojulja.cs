/*
 * The central controller on "GameManager", whose parent is the game's root. Awake makes it the
 * instance and initialises the controllers, so every Start finds them ready; Start loads the first
 * level.
 */
using UnityEngine;
using System.Collections.Generic;

public class JungangJojulja : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if more than one of these wakes, the last one is kept.
    /// </summary>
    public static JungangJojulja _Instance;

    public CamJojulja m_Camera;
    public IpryuckJojulja m_Inputs;
    public SoriJojulja m_Sounds;
    public Particles m_Particles;
    public Zorder m_Zorder;
    public JungryuckJojulja m_Gravity;
    public JuingongSeontakJojulja m_CharSelectionR;
    public SceneJojulja sceneJojulja;
    public BgmJojulja Bgm;
    public LocalData localData = new LocalData();
    public Transform CharInitHolder;
    public Transform Gui;
    public Transform bannerBar;
    public GameObject lockScreen;
    public List<PlayAdsButton> PlayAdsButtonList = new List<PlayAdsButton>();
    public SceneList startLevel;

    void Awake()
    {
        // Set before the Init calls, so they and every later Start can reach the instance.
        _Instance = this;
        m_Camera.Init();
        m_Zorder.Init();
        m_Sounds.Init();
        m_Gravity.Init();
    }

    void Start()
    {
        // The enum name is the scene name, e.g. SceneList.Beach loads "Beach".
        sceneJojulja.LoadLevelStart(startLevel.ToString());
    }

    public void OpenScene()
    {
        // The camera flag and the lock screen change together in both methods, so they always
        // agree.
        m_Camera.curSceneLocked = false;
        lockScreen.SetActive(false);
    }

    public void LockScene()
    {
        m_Camera.curSceneLocked = true;
        lockScreen.SetActive(true);
    }

    public int GetCurrentFloor()
    {
        return m_Camera.m_CurrentFloor;
    }

    public GameObject GetCurrentFloorObject()
    {
        return m_Camera.GetCurrentFloorObject();
    }

    public void StopAllSounds()
    {
        // FindObjectsOfType finds only active objects, so sources under inactive parents, such as
        // the AudioShot template, are not stopped.
        foreach (AudioSource source in FindObjectsOfType<AudioSource>())
        {
            source.Stop();
        }
    }
}
