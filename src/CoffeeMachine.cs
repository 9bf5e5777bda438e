/*
 * Runs a two-spout coffee machine with three uses of beans. Buttons call coffeeDownA or
 * coffeeDownB, which do nothing unless a cup is parked in that holder. With beans left, the cup is
 * filled, its liquid sprite is set to milk coffee for A or black coffee for B, and one bean icon
 * is hidden. The lid's FillBean restores all three. Start finds the holders and bean icons by
 * child name, so it must run before any button is pressed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoffeeMachine : BaneungMulchae
{
    private Transform holderA;
    private Transform holderB;

    private Transform coffeeBean;
    private Transform coffeeBeanTop;

    public Sprite blackCoffee;
    public Sprite milkCoffee;

    protected override void Start()
    {
        base.Start();
        holderA = transform.Find("holderA");
        holderB = transform.Find("holderB");
        coffeeBeanTop = transform.Find("coffeeBeanTop");
        coffeeBean = transform.Find("coffeeBean");
    }

    /// <summary>
    /// Uses left, counting from 3 down; UseBean hides child 2, then 1, then 0.
    /// </summary>
    int coffeeCounter = 3;

    public void coffeeDownA()
    {
        if (holderA.childCount != 0)
        {
            StartCoroutine(coffeeDownACo());
        }
    }

    public void coffeeDownB()
    {
        if (holderB.childCount != 0)
        {
            StartCoroutine(coffeeDownBCo());
        }
    }

    /// <summary>
    /// Both coroutines check coffeeCounter &gt; 0 first, so from them this runs with 3, 2 or 1. For
    /// example, at 3 it hides child 2 and leaves 2.
    /// </summary>
    public void UseBean()
    {
        if (coffeeCounter == 3)
        {
            coffeeBean.GetChild(2).gameObject.SetActive(false);
        }
        else if (coffeeCounter == 2)
        {
            coffeeBean.GetChild(1).gameObject.SetActive(false);
        }
        else if (coffeeCounter == 1)
        {
            coffeeBean.GetChild(0).gameObject.SetActive(false);
        }
        coffeeCounter--;
    }

    public void FillBean()
    {
        coffeeCounter = 3;
        coffeeBean.GetChild(0).gameObject.SetActive(true);
        coffeeBean.GetChild(1).gameObject.SetActive(true);
        coffeeBean.GetChild(2).gameObject.SetActive(true);
    }

    IEnumerator coffeeDownACo()
    {
        if (coffeeCounter > 0)
        {
            JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.CoffeeMachine);
            JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterPouring);
            // The holder's first child is taken to be a CoffeeCup.
            holderA.GetChild(0).GetComponent<CoffeeCup>().FillUpComplete();
            holderA.GetChild(0).Find("liquid").GetComponent<SpriteRenderer>().sprite = milkCoffee;
            UseBean();
        }
        yield return null;
    }
    IEnumerator coffeeDownBCo()
    {
        if (coffeeCounter > 0)
        {
            JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.CoffeeMachine);
            JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterPouring);
            holderB.GetChild(0).GetComponent<CoffeeCup>().FillUpComplete();
            holderB.GetChild(0).Find("liquid").GetComponent<SpriteRenderer>().sprite = blackCoffee;
            UseBean();
        }

        yield return null;
    }
}
