/*
 * Creates a base-class instance and calls its virtual method, which logs "a". A ChildClass
 * instance would log "a" and then "b".
 */
using UnityEngine;

public class test : MonoBehaviour {
    public void Start()
    {
        VirtualMethodInClass c = new VirtualMethodInClass();
        c.VirtualMethod();
    }
}

class VirtualMethodInClass
{
    public virtual void VirtualMethod()
    {
        Debug.Log("a");
    }
}

class ChildClass : VirtualMethodInClass
{
    public override void VirtualMethod()
    {
        base.VirtualMethod();
        Debug.Log("b");
    }
}
