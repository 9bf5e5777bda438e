/*
 * Position, rotation and scale vectors that Unity can serialize and edit together.
 */
using UnityEngine;

[System.Serializable]
public struct TransformStruct
{
    public Vector3 m_Position;
    public Vector3 m_Rotation;
    public Vector3 m_Scale;
}
