using UnityEngine;
using System.Collections.Generic;

// a node of the graph made by NodeGeneratorC
public class Node
{
	public Vector3 pos;
	public int ID;
	public bool walkable = true;
	
	// connected area the node belongs to, 0 until clustered
	public int section = 0;
	
	// ANode the node is part of, -1 until put in one
	public int aNodeID = -1;
	
	public Node[] neighbourNode = new Node[0];
	public float[] neighbourCost = new float[0];
	public List<int> neighbourANodeID = new List<int>();
	
	public Node(Vector3 pos, int ID)
	{
		this.pos = pos;
		this.ID = ID;
	}
	
	public void SetNeighbour(List<Node> nodes, List<float> costs)
	{
		neighbourNode = nodes.ToArray();
		neighbourCost = costs.ToArray();
	}
}
