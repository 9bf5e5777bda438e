/*
 * Tapping toggles the drawEasel child on and off and plays the reservation paper sound on every
 * tap. The base ActionDown is not called.
 */
using UnityEngine;

public class SchedularNote : BaneungMulchae
{
    bool isEaselOn;
    public override void ActionDown(Vector3 mousePosition)
    {
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.ReserVationPaper);
        if (!isEaselOn)
        {
            isEaselOn = true;
            transform.Find("drawEasel").gameObject.SetActive(true);
        }
        else
        {
            isEaselOn = false;
            transform.Find("drawEasel").gameObject.SetActive(false);
        }
    }
}
