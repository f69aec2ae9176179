/*
 * Holds a node's water amount, flow direction, position and vertex links, and copies them into a
 * new node.
 */
using UnityEngine;
using System.Collections;

internal class FlowNode : Object
{
	public int[] vertexlinks;
	public ArrayList vertexlinks_list = new ArrayList ();
	public float water;
	public Vector3 flowdirection;
	public Vector3 worldposition;
	public float additionalheight;
	public bool isEdge;
	public float linkedTriangles;

	public FlowNode Clone ()
	{
		FlowNode copyNode = new FlowNode ();
		
		// The array and list are assigned by reference, so the copy shares them with this node and
		// edits to either show in both.
		copyNode.vertexlinks = vertexlinks;
		copyNode.water = water;
		copyNode.flowdirection = flowdirection;
		copyNode.worldposition = worldposition;
		copyNode.additionalheight = additionalheight;
		copyNode.isEdge = isEdge;
		copyNode.vertexlinks_list = vertexlinks_list;
		copyNode.linkedTriangles = linkedTriangles;
		
		return copyNode;
	}
}
