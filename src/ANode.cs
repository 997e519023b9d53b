using UnityEngine;
using System.Collections.Generic;

// a large node - a rectangle of walkable Nodes
public class ANode
{
	public int ID;
	public Vector3 pos;
	public Node[] allNodesList;
	public int sectionID;
	public ANode[] neighboursList;
	
	// for each neighbour, the boundary node or the two end nodes of the boundary that face it
	public List<Node[]> sortedNeighbourNodes = new List<Node[]>();
	
	public float width;
	public float length;
	
	public ANode(int ID)
	{
		this.ID = ID;
	}
}
