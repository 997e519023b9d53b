/*
 * Finds paths on the graph NodeGeneratorC built, choosing the search by its graph type. Grid and
 * WayPoint graphs are searched node by node, and AGrid graphs ANode by ANode, with the route then
 * turned into crossing points. Both searches are A* with straight-line distance as the heuristic,
 * and both return an empty list without searching when an end maps to no node or the ends lie in
 * different sections. The callback runs before GetPath returns.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathFinderC : MonoBehaviour
{
	// find a path on the graph made by NodeGeneratorC and hand its points to the callback
	// the list is empty when no path exists
	public static void GetPath(Vector3 start, Vector3 end, System.Action<List<Vector3>> callback)
	{
		if (NodeGeneratorC.GetGraphType() == _GraphType.AGrid)
		{
			callback(SearchANodes(start, end));
		}
		else
		{
			callback(SearchNodes(start, end));
		}
	}
	
	// index of the grid node under a point, -1 when off the area
	static int GetGridIndex(Vector3 point)
	{
		Area area = NodeGeneratorC.GetGridArea();
		float gridSize = NodeGeneratorC.GetGridSize();
		// Counts round up, so a width of 60.5 with a grid size of 1 gives 61 cells.
		int rowLength = (int) Mathf.Ceil(area.widthX / gridSize);
		int columnLength = (int) Mathf.Ceil(area.widthZ / gridSize);
		int x = (int) System.Math.Floor((point.x - area.startX) / gridSize);
		int z = (int) System.Math.Floor((point.z - area.startZ) / gridSize);
		
		if (x < 0 || z < 0 || x >= rowLength || z >= columnLength)	{	return -1;	}
		
		// Indices run along z first. With Area(-30, -20, 60, 40) and grid size 1, columnLength is
		// 40, and the point (-20, y, 0) gives x 10, z 20 and index 420.
		return x * columnLength + z;
	}
	
	// centre of a grid node
	static Vector3 GetGridPoint(int index, float height)
	{
		Area area = NodeGeneratorC.GetGridArea();
		float gridSize = NodeGeneratorC.GetGridSize();
		int columnLength = (int) Mathf.Ceil(area.widthZ / gridSize);
		
		// The inverse at the cell centre: index 420 in that area gives (-19.5, height, 0.5).
		return new Vector3(area.startX + (index / columnLength + 0.5f) * gridSize, height, area.startZ + (index % columnLength + 0.5f) * gridSize);
	}
	
	static Node FindNode(Vector3 point)
	{
		Node[] nodeGraph = NodeGeneratorC.GetNodeGraph();
		if (nodeGraph == null)	{	return null;	}
		
		// waypoint - the nearest node
		if (NodeGeneratorC.GetGraphType() == _GraphType.WayPoint)
		{
			Node nearest = null;
			foreach (Node node in nodeGraph)
			{
				// Nearest by straight-line distance only; walkability is not checked, and on a tie
				// the first node found is kept.
				if (nearest == null || Vector3.Distance(node.pos, point) < Vector3.Distance(nearest.pos, point))	{	nearest = node;	}
			}
			return nearest;
		}
		
		int index = GetGridIndex(point);
		// A cell off the area or not walkable gives null, which makes the search return an empty
		// path.
		if (index < 0 || !nodeGraph[index].walkable)	{	return null;	}
		
		return nodeGraph[index];
	}
	
	// A* over the Nodes of a Grid or WayPoint graph
	static List<Vector3> SearchNodes(Vector3 start, Vector3 end)
	{
		List<Vector3> path = new List<Vector3>();
		Node startNode = FindNode(start);
		Node endNode = FindNode(end);
		
		if (startNode == null || endNode == null || startNode.section != endNode.section)	{	return path;	}
		
		Dictionary<Node, float> costSoFar = new Dictionary<Node, float>();
		Dictionary<Node, Node> cameFrom = new Dictionary<Node, Node>();
		HashSet<Node> closed = new HashSet<Node>();
		List<Node> openList = new List<Node>();
		
		// The heap helper is reset before each search's first insert. Its second argument is the
		// node's F, the cost so far plus the distance to the end.
		BinaryHeap.ResetList();
		costSoFar[startNode] = 0;
		openList.Add(startNode);
		BinaryHeap.InsertToList(openList, Vector3.Distance(startNode.pos, endNode.pos));
		
		while (openList.Count > 0)
		{
			// take the node with the lowest F
			Node current = openList[0];
			openList[0] = openList[openList.Count - 1];
			openList.RemoveAt(openList.Count - 1);
			BinaryHeap.RemoveFromList(openList, 0);
			
			if (current == endNode)
			{
				// Walking back through cameFrom puts every point after the start in order, leaving
				// out the start's own position.
				for (Node node = endNode; node != startNode; node = cameFrom[node])	{	path.Insert(0, node.pos);	}
				// When start and end are the same node the walk adds nothing, so the path is that
				// node's position alone.
				if (path.Count == 0)	{	path.Add(endNode.pos);	}
				return path;
			}
			
			// A node can be queued again with a lower cost, and its later, stale entries are
			// skipped here.
			if (!closed.Add(current))	{	continue;	}
			
			for (int i = 0; i < current.neighbourNode.Length; i++)
			{
				Node neighbour = current.neighbourNode[i];
				float cost = costSoFar[current] + current.neighbourCost[i];
				
				if (closed.Contains(neighbour) || (costSoFar.ContainsKey(neighbour) && costSoFar[neighbour] <= cost))	{	continue;	}
				
				costSoFar[neighbour] = cost;
				cameFrom[neighbour] = current;
				openList.Add(neighbour);
				BinaryHeap.InsertToList(openList, cost + Vector3.Distance(neighbour.pos, endNode.pos));
			}
		}
		
		return path;
	}
	
	static ANode FindANode(Vector3 point)
	{
		ANode[] nodeGraphA = NodeGeneratorC.GetNodeGraphA();
		int index = GetGridIndex(point);
		
		if (nodeGraphA == null || index < 0 || !NodeGeneratorC.GetWalkableList()[index])	{	return null;	}
		
		Vector3 centre = GetGridPoint(index, 0);
		foreach (ANode node in nodeGraphA)
		{
			// An ANode contains the cell whose centre lies strictly within half its width in x and
			// half its length in z.
			if (Mathf.Abs(centre.x - node.pos.x) < node.width / 2 && Mathf.Abs(centre.z - node.pos.z) < node.length / 2)	{	return node;	}
		}
		return null;
	}
	
	// A* over the ANodes of an AGrid graph, crossing from one ANode to the next at their boundary nodes
	static List<Vector3> SearchANodes(Vector3 start, Vector3 end)
	{
		List<Vector3> path = new List<Vector3>();
		ANode startNode = FindANode(start);
		ANode endNode = FindANode(end);
		
		if (startNode == null || endNode == null || startNode.sectionID != endNode.sectionID)	{	return path;	}
		
		Dictionary<ANode, float> costSoFar = new Dictionary<ANode, float>();
		Dictionary<ANode, ANode> cameFrom = new Dictionary<ANode, ANode>();
		HashSet<ANode> closed = new HashSet<ANode>();
		List<ANode> openList = new List<ANode>();
		
		BinaryHeap.ResetList();
		costSoFar[startNode] = 0;
		openList.Add(startNode);
		BinaryHeap.InsertToList(openList, Vector3.Distance(startNode.pos, endNode.pos));
		
		while (openList.Count > 0)
		{
			ANode current = openList[0];
			openList[0] = openList[openList.Count - 1];
			openList.RemoveAt(openList.Count - 1);
			BinaryHeap.RemoveFromList(openList, 0);
			
			if (current == endNode)	{	break;	}
			
			if (!closed.Add(current))	{	continue;	}
			
			foreach (ANode neighbour in current.neighboursList)
			{
				float cost = costSoFar[current] + Vector3.Distance(current.pos, neighbour.pos);
				
				if (closed.Contains(neighbour) || (costSoFar.ContainsKey(neighbour) && costSoFar[neighbour] <= cost))	{	continue;	}
				
				costSoFar[neighbour] = cost;
				cameFrom[neighbour] = current;
				openList.Add(neighbour);
				BinaryHeap.InsertToList(openList, cost + Vector3.Distance(neighbour.pos, endNode.pos));
			}
		}
		
		// If the end was never reached, no cost was stored for it and the path is empty. When
		// start and end are one ANode, its cost is stored at once.
		if (!costSoFar.ContainsKey(endNode))	{	return path;	}
		
		List<ANode> route = new List<ANode>();
		for (ANode node = endNode; node != startNode; node = cameFrom[node])	{	route.Insert(0, node);	}
		route.Insert(0, startNode);
		
		float halfGrid = NodeGeneratorC.GetGridSize() / 2;
		Vector3 point = start;
		for (int i = 0; i < route.Count - 1; i++)
		{
			ANode from = route[i];
			ANode to = route[i + 1];
			
			// the point of the boundary nearest to where we are
			Node[] boundary = from.sortedNeighbourNodes[System.Array.IndexOf(from.neighboursList, to)];
			Vector3 cross = boundary[0].pos;
			if (boundary.Length > 1)
			{
				Vector3 line = boundary[1].pos - boundary[0].pos;
				// The point is projected onto the boundary segment and clamped to its ends. From
				// (10,0,0) to (10,0,4) with the point at (6,0,3), t is 12/16 = 0.75, giving the
				// crossing (10,0,3).
				float t = line.magnitude > 0 ? Mathf.Clamp(Vector3.Dot(point - boundary[0].pos, line) / Vector3.Dot(line, line), 0, 1) : 0;
				cross = boundary[0].pos + line * t;
			}
			cross.y = from.pos.y;
			path.Add(cross);
			
			// the node just across, inside the next ANode
			point = new Vector3(Mathf.Clamp(cross.x, to.pos.x - to.width / 2 + halfGrid, to.pos.x + to.width / 2 - halfGrid), to.pos.y,
			                    Mathf.Clamp(cross.z, to.pos.z - to.length / 2 + halfGrid, to.pos.z + to.length / 2 - halfGrid));
			path.Add(point);
		}
		
		// The path ends at the centre of the end's cell, at the end ANode's height. With a
		// one-ANode route the loop adds nothing, and this is the only point.
		path.Add(GetGridPoint(GetGridIndex(end), endNode.pos.y));
		return path;
	}
}
