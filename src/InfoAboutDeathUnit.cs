/*
 * A plain data holder pairing two GameObject references, Killer and Victim.
 */
using UnityEngine;

public class InfoAboutDeathUnit
{
	public GameObject Killer;
	public GameObject Victim;
}
