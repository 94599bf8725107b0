/*
 * Forwards Unity's trigger enter, stay and exit callbacks for this object to assignable delegates,
 * so other code can react without its own MonoBehaviour. An unassigned delegate drops the event.
 */
using UnityEngine;

public class CollisionListener : MonoBehaviour
{
    public delegate void OnCollisionEvent( Collision collisionInfo );
	public delegate void OnTriggerEvent( Collider collider );

	public OnTriggerEvent onTriggerEnter;
	public OnTriggerEvent onTriggerStay;
	public OnTriggerEvent onTriggerExit;

	void OnTriggerEnter(Collider collider)
    {
		if (onTriggerEnter != null)
		{
			onTriggerEnter(collider);
		}
	}

	void OnTriggerStay( Collider collider )
	{
		if (onTriggerStay != null)
		{
			onTriggerStay(collider);
		}
	}

	void OnTriggerExit( Collider collider )
	{
		if (onTriggerExit != null)
		{
			onTriggerExit(collider);
		}
	}
}
