/*
 * Actor subclass that adds nothing; all behaviour comes from ActorParent.
 */
using UnityEngine;

public class ActorShowFish : ActorParent
{
	public ActorShowFish()
    {
	
	}
}
