/*
 * Holds probe placement settings and returns the world bounds of this object's MeshRenderer, so
 * GetBounds needs a MeshRenderer on the object.
 */
using UnityEngine;

public class ProbeCreateArea : MonoBehaviour
{
	public bool useThisBounds;
	public float xPositionOffset;
	public float zPositionOffset;
	public bool createProbeCheckers;

	public bool createLowPositionProbe = true;

	public bool createHighPositionProbe = true;

    public Bounds GetBounds()
    {
		return gameObject.GetComponent<MeshRenderer>().bounds;
    }
}
