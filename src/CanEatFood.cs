/*
 * Tells whether a given Juingong may eat this food: m_Eatable must be set and the character must
 * not be in m_CharactersWontEat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CanEatFood : MonoBehaviour
{
	public List<Juingong> m_CharacterLikeEat = new List<Juingong>();

	public List<Juingong> m_CharactersWontEat = new List<Juingong>();

	public bool m_Eatable = true;

	public bool CanEat(Juingong c)
	{
		return this.m_Eatable && this.CharacterEat(c);
	}

	private bool CharacterEat(Juingong c)
	{
		return !this.m_CharactersWontEat.Contains(c);
	}
}
