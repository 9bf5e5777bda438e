/*
 * A pop-up rabbit that rises about one unit when tapped and sinks again on the next tap or after
 * five seconds up. Start caches the rest position and the head's particle and animator. Update
 * counts the timer down only while isOn.
 */
using UnityEngine;

public class RabbitCharacter : Juingong
{
    bool isOn;
    Vector3 initPos;
    private float m_TimerToClose = 5f;

    protected override void Start()
    {
        initPos = transform.localPosition;
        m_MouthParticle = transform.Find("Head/Particle_eating").GetComponent<ParticleSystem>();
        m_EmotionsPlayer = transform.Find("Head").GetComponent<Animator>();

    }
    public override void ActionDown(Vector3 mousePosition)
    {
        if (!isOn)
        {
            isOn = true;
            m_TimerToClose = 5f;
            TweenPosition.Begin(transform.gameObject, 0.3F, initPos + new Vector3(0F, 0.993F, 0F));
            JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Rabbit);

        }
        else
        {
            isOn = false;
            TweenPosition.Begin(transform.gameObject, 0.3F, initPos + new Vector3(0F, 0.0F, 0F));

        }
    }

    /// <summary>
    /// These empty overrides keep the base stay and release handling from running.
    /// </summary>
    public override void ActionStay(Vector3 mousePosition)
    {

    }

    public override void ActionUp(Vector3 mousePosition)
    {

    }

    void Update()
    {
        if (isOn)
        {
            m_TimerToClose -= Time.deltaTime;

            if (m_TimerToClose <= 0)
            {
                isOn = false;
                TweenPosition.Begin(transform.gameObject, 0.3F, initPos + new Vector3(0F, 0.0F, 0F));
                m_TimerToClose = 5f;
            }
        }
    }
}
