/*
 * Draws the fishing line each frame. Starting at headJoint, it follows each SpringJoint's
 * connected body to the next SpringJoint and collects their world positions in order. These become
 * the LineRenderer's vertices. The chain ends at the first body without a SpringJoint.
 */
using UnityEngine;
using System.Collections.Generic;

public class FishTap : MonoBehaviour {
	public SpringJoint headJoint;
	public SpringJoint tailJoint;
	protected LineRenderer line;
	protected List<Vector3> positions = new List<Vector3>();

	void Start()
    {
		line = GetComponent<LineRenderer>();
    }

	protected void BuildLinePositions( SpringJoint joint )
    {
		if (joint == null)
        {
			return;
        }
		positions.Add(joint.transform.position);
		if (joint.connectedBody != null)
		{
			SpringJoint j = joint.connectedBody.GetComponent<SpringJoint>();

			if (j != null)
			{
				BuildLinePositions(j);
			}
			
		}
    }

	void Update () 
    {
		if (positions != null)
		{
			positions.Clear();
			BuildLinePositions(headJoint);
			// The vertex count is reset every frame, so changes in chain length show immediately.
			line.SetVertexCount(positions.Count);
			for (int i = 0; i < positions.Count; i++ )
            {
				Vector3 pos = positions[i];
				line.SetPosition(i, pos);
            }
		}
	}
}
