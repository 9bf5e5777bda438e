/*
 * Boat adds nothing of its own and takes all its behaviour from BaneungMulchae.
 */
using UnityEngine;

public class Boat : BaneungMulchae
{
}
