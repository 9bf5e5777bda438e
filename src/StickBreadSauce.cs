/*
 * Marks sauce pieces. StickBread reads only butter and treats every other piece as chocolate.
 */
using UnityEngine;

//소스조각
public class StickBreadSauce : MonoBehaviour
{
	public bool choco;
	public bool butter;
}
