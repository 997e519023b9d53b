using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent ( typeof(PathFinderC) )]

public class NodeGeneratorC : MonoBehaviour 
{
	 
	// Node mapping type
	public _GraphType graphType = _GraphType.AGrid;
	
	// area to map with node
	public	Area area = new Area(0, 0, 50, 50);
	
	// size of a node in grid map. node is connected horizontally and vertically, not diagonally. distance between each node is grid size.
	// when using waypoint, grid size will be radius of search area for neighbors to each waypoint
	public float gridSize = 1.0f;
	
	// any area with slope greater than this value will be marked unwalkable	
	public float maxSlope = 10;
	
	//erode iteration - erose nodeGraph to cut unwalkable and unsuitable area. 
	public int erodeIteration = 1;
	 
	// size of agent, this affect area to be marked as unwalkable
	public float agentRadius = 1.0f;
	
	// height of agent, this affect area to be marked as unwalkable
	public float agentHeight = 2.0f;
	
	// maximum size of ANode
	public float maxANodeSize = 20.0f;
	
	// layer of walkable area
	public LayerMask walkableLayer;
	
	public bool showGizmo = true;
	
	public bool showDebugMessage = false;
	
 	// node mapping
	Node[] nodeGraph;
	
	// AMap - mapping of large node
	ANode[] nodeGraphMacro;
	
	// list indicating each node's walk-ability
	bool[] walkableList;  // list of walkable node

	public static NodeGeneratorC nodeGenerator;  //static reference of this script. To be accessed by other scripts
 
	public Transform waypoint;  // waypoints for mapping node
 
	// whether to cut diagonal neighbours
	public bool connectDiagonalNeighbour = false;
	
	// color of each section 
	[HideInInspector] public Color[] sectionColor;
	

	Node debugCurrentNode;  // node uses for debugging
	
	// Awake is called when the script instance is being loaded
	void Awake ()
	{
		// Set in Awake so the reference exists before any Start runs, including GenerateGraph.
		nodeGenerator = this;
	}
	
	
	// Use this for initialization
	// whereever possible, anything that can be precalculated is usually done at start to prevent burden on runtime use
	void Start () 
	{
		GenerateGraph();
	}
	
	
	// generate mapping for graph
	public void GenerateGraph ()
	{
		// With WayPoint selected and no waypoint assigned, nothing is generated and nodeGraph
		// keeps its previous value.
		if ( graphType == _GraphType.Grid || graphType == _GraphType.AGrid )
		{
			GenerateNode();
		}
		else if ( graphType == _GraphType.WayPoint && waypoint != null)
		{
			GenerateWPMap();
		}
	}
	
	
	// generate node map for waypoint nodeGenerator
	void GenerateWPMap ()
	{
		// One node per direct child of waypoint, in child order.
		nodeGraph = new Node[waypoint.childCount];
		
		//		check whether a straight line from one waypoint to another is unwalkable
		RaycastHit hit;
		
		//		generate nodes at waypoints location
		int count = 0;
		
		foreach (Transform TF in waypoint)
		{ 
			nodeGraph[count] = new Node( TF.position, count );
			count++;
		}
		
		if ( showDebugMessage ) 	{	Debug. Log (count + " nodes generated"); 	}
		
		
		// connect neighbour
		count = 0;
		
		foreach (Node node1 in nodeGraph)
		{ 
			List<Node> neighbourList = new List<Node>();
			List<float> distList = new List<float>();
			
			foreach (Node node2 in nodeGraph)
			{
				// skip if its own node
				if ( node1 == node2)	{	continue;	}
				
				// calculate euclidian distance of two nodes
				Vector3 dirNormalized = (node2.pos - node1.pos).normalized;
				float dist = Vector3.Distance(node1.pos, node2.pos) ;
				
				// check whether a direct straight line from node1 to node2 hit anything unwalkable
				if ( Physics.SphereCast( node1.pos, agentRadius, dirNormalized, out hit, dist ) == false  )
				{						
					neighbourList.Add ( node2 );  // add node2 to node1 neighbourNode	
					distList.Add ( dist );   // add neighbourDist
				}
			} 
			
			node1.SetNeighbour(neighbourList,distList);
			
			if ( showDebugMessage )
			{
				if ( neighbourList.Count == 0 )		{	Debug. Log ("node " + count + " has zero neighbour");	}
			}
			
			count ++;
		}
		
		// find clustering section. section is used to determine if area in the map is connected
		Clustering();
	}
	
	
	// generate node for nodeGenerator type grid
	public void GenerateNode ()
	{		
		//Mapping node
		nodeGraph = new Node[ ( (int) Mathf.Ceil (area.widthX/gridSize ) * (int) Mathf.Ceil (area.widthZ/gridSize) ) ];
		
		// debug message
		float time = Time.realtimeSinceStartup;				// debug
		
		int count = 0;  // count no. of node generated
		float widthOffset = agentHeight/2;
		
		// generate location of node
		float startX = area.startX;
		for ( int x = 0 ; x < (int) Mathf.Ceil (area.widthX/gridSize ); x++ ) 
		{
			float i = startX + x * gridSize;
			float startY = area.startZ;
			for ( int z = 0 ; z < (int) Mathf.Ceil (area.widthZ/gridSize); z++ ) 
			{
				float j = startY + z * gridSize;
				// Casts down from a height of 500, so ground above that height is never found.
				Ray ray = new Ray( new Vector3(i+ gridSize/2 , 500.0f , j+ gridSize/2), -Vector3.up);
				
				RaycastHit hit;
				
				if ( Physics.Raycast ( ray, out hit, Mathf.Infinity, walkableLayer ) )
				{ 
					// The node is lifted by half the agent height; the gizmo code lowers it back
					// by the same amount.
					nodeGraph[count] = new Node( new Vector3(i + gridSize/2  , hit.point.y + widthOffset , j + gridSize/2 ), count );	
				}
				else
				{
					// With no ground below, a placeholder at the origin keeps every array slot
					// filled, and it is marked unwalkable.
					nodeGraph[count] = new Node( new Vector3(0,0,0), count );	
					nodeGraph[count].walkable = false;
				}
				
				count ++;
			}				
		}
		
		if ( showDebugMessage )
		{
			float elapsedTime = Time.realtimeSinceStartup - time;				// debug
			Debug. Log ("generate " + count + " nodes, used " + elapsedTime + "seconds");				// debug
		}
		
		
		// mark nodes whose space is blocked by an obstacle as unwalkable
		count = 0;
		foreach (Node node in nodeGraph)
		{ 
			RaycastHit hit;
			
			// The sphere centre sweeps from ground + 1.6 x agentHeight down to ground + 0.6 x
			// agentHeight, and only walkableLayer colliders count. With agentHeight 2 that is 3.2
			// down to 1.2.
			if ( node.walkable && Physics.SphereCast ( node.pos + new Vector3(0, agentHeight+ agentHeight*0.1f,0) , agentRadius, -Vector3.up, out hit, agentHeight, walkableLayer ) )
			{
				node.walkable = false;
				count ++;
			}
		} 
		
		
		// connect node neighbours
		float meshDist = 0;
		float maxDist = 0;
		// 1.5 admits diagonals (1.414 x gridSize) but no node two steps away; 1.1 admits only
		// straight steps. With gridSize 1 the limits are 1.5 and 1.1.
		if ( connectDiagonalNeighbour )		{	maxDist = gridSize * 1.5f;	}  // including diagonal node - max dist = 1.414*gridSize where 1.414 is square root of 2
		else								{	maxDist = gridSize * 1.1f;	}
		
		time =  Time.realtimeSinceStartup;		//debug
		
		int rowLength = (int) Mathf.Ceil ( area.widthX / gridSize );
		int columnLength = (int) Mathf.Ceil ( area.widthZ / gridSize ); 
		
		count = 0;
		foreach (Node node in nodeGraph)
		{
			if ( node.walkable )
			{
				List<Node> neighbourList = new List<Node>();
				List<float> distList = new List<float>();
				
				// ID equals the node's index in nodeGraph because nodes were built with count as
				// their ID.
				int totalCount = node.ID;	
				Node[] nodeNeighbour;  // temp save the possible neighbour node
				
				List<Node> potentialNeighbour = new List<Node>();  // store potential neighbour node
				
				// IDs run z fastest (ID = x * columnLength + z), so ±columnLength moves along x
				// and ±1 along z. This branch covers every x line except the first and last.
				if( totalCount > columnLength -1 &&  totalCount < columnLength * rowLength - columnLength				)
				{
					if ( totalCount != columnLength )	{		potentialNeighbour.Add ( nodeGraph[totalCount - columnLength -1 ] );	}
					
					potentialNeighbour.Add ( nodeGraph[totalCount - columnLength ] );
					potentialNeighbour.Add ( nodeGraph[totalCount - columnLength + 1] );
					
					potentialNeighbour.Add ( nodeGraph[totalCount - 1] );
					potentialNeighbour.Add ( nodeGraph[totalCount + 1] );
					
					potentialNeighbour.Add ( nodeGraph[totalCount + columnLength -1 ] );
					potentialNeighbour.Add ( nodeGraph[totalCount + columnLength ] );
					
					if ( totalCount != columnLength * rowLength - columnLength -1 )	{		potentialNeighbour.Add ( nodeGraph[totalCount + columnLength +1 ] );	}
					
				}
				else if ( totalCount <= columnLength -1 )
				{
					// avoid first node
					if ( totalCount != 0 )	{		potentialNeighbour.Add ( nodeGraph[totalCount - 1] );	}
					// avoid last node	
					if ( nodeGraph.Length > totalCount + 1 )		 { potentialNeighbour.Add ( nodeGraph[totalCount + 1] );	}
					
					if(rowLength>0)
					{
						if( nodeGraph.Length > totalCount + columnLength -1 )	{		potentialNeighbour.Add ( nodeGraph[totalCount + columnLength -1 ] ); }
						if( nodeGraph.Length > totalCount + columnLength )		{		potentialNeighbour.Add ( nodeGraph[totalCount + columnLength  ] ); }
						if( nodeGraph.Length > totalCount + columnLength +1 )	{		potentialNeighbour.Add ( nodeGraph[totalCount + columnLength +1  ] ); }
					}
				}	
				else if ( totalCount >= columnLength * rowLength - columnLength )
				{
					potentialNeighbour.Add ( nodeGraph[totalCount - 1] );
					
					if ( totalCount != columnLength * rowLength -1 )	{		potentialNeighbour.Add ( nodeGraph[totalCount + 1 ] );	}
					
					potentialNeighbour.Add ( nodeGraph[totalCount - columnLength -1 ] );
					potentialNeighbour.Add ( nodeGraph[totalCount - columnLength ] );
					potentialNeighbour.Add ( nodeGraph[totalCount - columnLength +1] );
					
				} 
				
				// walkable neighbour - remove unwalkable node
				nodeNeighbour = potentialNeighbour.ToArray();
				
				// nodeNeighbour potentially contain unwalkable node			
				foreach (Node neighbourNode in nodeNeighbour)
				{
					if ( neighbourNode.walkable )
					{
						meshDist = GetHorizontalDistance( node.pos , neighbourNode.pos );
						
						// Besides blocking by walls and steep slopes, the maxDist test drops the
						// ±1 entries that wrap from the end of one x line to the start of the
						// next, since those lie a whole area width apart.
						if ( meshDist < maxDist && !Physics.Linecast ( node.pos, neighbourNode.pos, walkableLayer )
						     && Mathf.Abs(GetSlope(node.pos, neighbourNode.pos)) <= maxSlope )
						{// add neighbour node
							neighbourList.Add(neighbourNode);
							distList.Add(meshDist);
						}
					}
				}
		
				node.SetNeighbour(neighbourList,distList);
				
				if ( showDebugMessage )
				{
					if (neighbourList.Count == 0 ) 			{	Debug. Log ("no heighbour. node number " + count + "  " + neighbourList.Count  );	}
				}
			}
			
			count++;
		}
		
		if ( showDebugMessage )
		{
			float elapsedTime = Time.realtimeSinceStartup - time;	  //debug 
			Debug. Log ("connect neighbour for " + count + " nodes, used " + elapsedTime + "seconds");				// debug
		}
		
		Erode ();  // make area more reasonable to use 
		
		
		if ( showDebugMessage )
		{
			count = 0;
			foreach (Node node in nodeGraph)
			{
				if ( !node.walkable )					{	count++;	}
			}
			
			Debug. Log ("total unwalkable nodes: "  + count );				// debug
		}
		
		
		// find clustering section
		// section is used to determine if area in the map is connected
		Clustering ();
		
		
		// GenerateWalkableList reads nodeGraph, so both calls must come before it is cleared.
		// Afterwards GetNodeGraph returns null for AGrid.
		if ( graphType == _GraphType.AGrid )
		{
			// generate ANode
			GenerateMacro(columnLength, rowLength);
			
			// generate walkableList
			GenerateWalkableList();
			
			// remove nodeGraph 
			nodeGraph = null;
		}
	}
	
	
	// generate walkableList
	void GenerateWalkableList ()
	{
		walkableList = new bool[nodeGraph.Length];
		
		for ( int i = 0; i < nodeGraph.Length; i++ )
		{
			walkableList[i] = nodeGraph[i].walkable;
		}
	}
	
	
	// generate ANode (grid of larger size)
	void GenerateMacro(int rowLength, int columnLength)
	{
		List<ANode> listMacro = new List<ANode>();
		
		// Tolerance for how much the neighbour direction's y may change within one block. Example:
		// maxSlope 10, gridSize 1 gives tan(10°) x 1 x 0.25 ≈ 0.044.
		float maxDiff = Mathf.Tan(maxSlope * Mathf.Deg2Rad) * gridSize * 0.25f;
		
		// from bottom left corner to top right
		for (int i = 0; i < nodeGraph.Length; i++ )
		{
			Node node = nodeGraph[i];

			if ( node.walkable && node.aNodeID == -1 )
			{
				// create new node
				List<Node> nodeList = new List<Node>();
				
				int column = 1;	  // record how many columns does it have
				
				int rightCount = 0;
				int upCount = 0;
				
				float slope = 0;
				
				// add itself
				nodeList.Add (node);
				
				// get right - X axis
				while ( true )
				{
					if (rightCount == 0 && i % rowLength + 1 < rowLength)
					{
						slope = ( nodeGraph[i+1].pos - nodeGraph[i].pos ).normalized.y;
					}
					
					rightCount++;
					
					// out of bound for x axis
					if ( i % rowLength + rightCount >= rowLength )	{	break;	}
					
					// if node is walkable
					if ( nodeGraph[i+rightCount].walkable )
					{
						if ( nodeGraph[i+rightCount].aNodeID == -1  )
						{																		
							float tempSlope = ( nodeGraph[i+rightCount].pos - node.pos ).normalized.y;
							
							// check if there is slope around
							if ( Mathf.Abs( tempSlope - slope ) < maxDiff )
							{
								// add the node into list
								nodeList.Add ( nodeGraph[i+rightCount] );
								column ++;
								
								// The start node plus rightCount nodes, so a block reaches at most
								// maxANodeSize + 1 nodes along z; 20 gives 21.
								if ( rightCount >= maxANodeSize )		{	break;	}
							}
							else
							{
								break;
							}
						}
						else
						{
							break;
						}
					}
					else
					{
						break;
					}
				}
				
				// get upward
				while ( true )
				{
					if (upCount == 0 && i + rowLength < nodeGraph.Length)
					{
						slope = ( nodeGraph[i+rowLength].pos - node.pos ).normalized.y;
					}
					
					upCount ++;
					
					// out of bound
					if ( i + upCount * rowLength >= nodeGraph.Length  )		{ 	break; 	}
					
					List<Node> checkLeftRightNode = new List<Node>();
					bool add = true;
					// Only the same `column` nodes are tested on each new line, and a line is
					// added whole or not at all, so every block stays a rectangle.
					for ( int j = 0; j < column; j++) 
					{	
						int checkNodeIndex = i + upCount*rowLength + j;	
						
						if ( nodeGraph[ checkNodeIndex ].walkable )
						{
							if ( nodeGraph[checkNodeIndex].aNodeID == -1 )
							{	
								// check whether there is gradient based on 1 region
								// if there is, not to add
								float tempSlope = ( nodeGraph[checkNodeIndex].pos - nodeGraph[checkNodeIndex- rowLength ].pos ).normalized.y;
								
								if ( Mathf.Abs( tempSlope - slope ) < maxDiff )
								{
									checkLeftRightNode.Add ( nodeGraph[checkNodeIndex]  );
								}
								else
								{
									add = false;
									break;
								}
							}
							else
							{
								add = false;
								break;
							}
						}
						else
						{
							add = false;
							break;
						}
					}
					
					if ( add )
					{
						foreach (Node tempNode in checkLeftRightNode)
						{
							nodeList.Add (tempNode);
						}
						
						if ( upCount >= maxANodeSize )							{	break;	}
					}
					else
					{
						break;
					}		
				}
				
				// create ANode
				ANode newMacro = new ANode(listMacro.Count);
				
				newMacro.allNodesList = nodeList.ToArray();
				
				newMacro.sectionID = newMacro.allNodesList[0].section;	
				
				foreach (Node tempNode in newMacro.allNodesList)
				{
					// aNodeID equals the ANode's index in listMacro and nodeGraphMacro, which lets
					// the neighbour pass index nodeGraphMacro by aNodeID directly.
					tempNode.aNodeID = listMacro.Count;
				}
			
				listMacro.Add(newMacro);
			}
		}
		
		nodeGraphMacro = listMacro.ToArray();
		
		// find neighbours for ANodes
		foreach ( ANode node1 in nodeGraphMacro )
		{
			List<ANode> neighbourList = new List<ANode>();
			List<Node> tempBoundaryNode = new List<Node>();
			List<List<Node>> listSortedNeighbourNodes = new List<List<Node>>();

			foreach ( Node node in node1.allNodesList )
			{
				// find node position
				node1.pos += node.pos;
				
				// ConnectNeighbours
				foreach ( Node neighbourNode in node.neighbourNode )
				{
					// find some new neighbourANode Node
					if ( neighbourNode.aNodeID != node1.ID ) 
					{
						if ( !node.neighbourANodeID.Contains( neighbourNode.aNodeID ) )			{	node.neighbourANodeID.Add(neighbourNode.aNodeID);	}
						if ( !tempBoundaryNode.Contains ( node ) ) 								{	tempBoundaryNode.Add (node);						}
						if ( !neighbourList.Contains ( nodeGraphMacro[ neighbourNode.aNodeID ] ) )	{	neighbourList.Add( nodeGraphMacro[ neighbourNode.aNodeID ] );	}
					}
				}
			}
			
			
			for ( int i = 0; i < neighbourList.Count; i++ )  // neighbourList may have increased so i< neighbourList.Count
			{				
				// order tempBoundaryNode
				List<Node> pairedNodes = new List<Node>();
				
				foreach ( Node pairNeighbour in tempBoundaryNode )
				{
					if ( pairNeighbour.neighbourANodeID.Contains ( neighbourList[i].ID ) )
					{
						pairedNodes.Add ( pairNeighbour );
					}
					
				}
				
				// sort pairedNodes
				if ( pairedNodes.Count > 1 )
				{
					Node node1_1 = null;
					Node node1_2 = null;
					
					Vector3 posDiff = pairedNodes[0].pos - pairedNodes[1].pos;
					
					float max = float.NegativeInfinity;
					float min = float.PositiveInfinity;
					
					// z like 
					if ( posDiff.x == 0 )
					{
						foreach ( Node pairedNode in pairedNodes )
						{
							if ( pairedNode.pos.z > max)
							{
								max = pairedNode.pos.z;
								node1_1 = pairedNode;
							}
							
							if ( pairedNode.pos.z < min )
							{
								min= pairedNode.pos.z;
								node1_2 = pairedNode;
							}
						}
					}
					
					if ( posDiff.z == 0 )
					{
						foreach ( Node pairedNode in pairedNodes )
						{
							if ( pairedNode.pos.x > max)
							{
								max = pairedNode.pos.x;
								node1_1 = pairedNode;
							}
							
							if ( pairedNode.pos.x < min )
							{
								min = pairedNode.pos.x;
								node1_2 = pairedNode;
							}
						}
					}
					
					pairedNodes = new List<Node>();
					
					pairedNodes.Add(node1_1);
					pairedNodes.Add(node1_2);
				}
				
				
				if ( pairedNodes.Count > 0 )
				{
					listSortedNeighbourNodes.Add( pairedNodes );	
				}
				
				
				
			}
			
			node1.pos /= node1.allNodesList.Length;
			node1.neighboursList = neighbourList.ToArray();
			
			foreach ( List<Node> pNode in listSortedNeighbourNodes )
			{
				node1.sortedNeighbourNodes.Add( pNode.ToArray() );
			}
			
			
			// find width and length for ANode
			float maxX = float.NegativeInfinity;
			float minX = float.PositiveInfinity;
			float maxZ = float.NegativeInfinity;
			float minZ = float.PositiveInfinity;
			
			for ( int i = 0; i < node1.allNodesList.Length; i ++)
			{
				Node node = node1.allNodesList[i];	
				
				if ( node.pos.x > maxX )	{	maxX = node.pos.x;	}
				if ( node.pos.x < minX )	{	minX = node.pos.x;	}
				if ( node.pos.z > maxZ )	{	maxZ = node.pos.z;	}
				if ( node.pos.z < minZ )	{	minZ = node.pos.z;	}
			}
			
			// Positions are cell centres, so one gridSize is added for the half cells at each
			// edge. Nodes at x 0.5 and 3.5 with gridSize 1 give width 4.
			node1.width = maxX - minX + gridSize;
			node1.length = maxZ - minZ + gridSize;
			
			// Released here; the per-node lists are no longer reachable from an ANode after this.
			node1.allNodesList = null;
		}
		
		if ( showDebugMessage )		{	Debug. Log ("finish generating nodeGraphMacro, total ANode count: " + nodeGraphMacro.Length); 	}
	
		
		// generate color for each section
		GenerateColor(listMacro.Count+2);   // must +2 otherwise array out of bound at NodeGenerator.OnDrawGizmos()
	}
	
	
	// erode mapping area
	private void Erode ()
	{
		if ( showDebugMessage )		{	Debug. Log ("Erode" );	}
		
		// erode unsuitable space
		int neighbourCountToCheck = 4;
		if ( connectDiagonalNeighbour )		{	neighbourCountToCheck = 8;	}
		
		for ( int i = 0; i < erodeIteration; i ++ )
		{	
			foreach (Node node in nodeGraph)
			{
				// Any node missing a neighbour becomes unwalkable, so each iteration strips one
				// ring from every boundary.
				if ( node.neighbourNode.Length < neighbourCountToCheck )
				{
					node.walkable = false;
				}
			}
			
			// Neighbour arrays must be refreshed before the next iteration, or the counts would
			// still include nodes removed in this one.
			ResetNeighbour();
		}
		
		
		// remove pointy end
		if ( !connectDiagonalNeighbour )
		{
			int rowLength = (int) Mathf.Ceil ( area.widthX / gridSize );
			int columnLength = (int) Mathf.Ceil ( area.widthZ / gridSize );
			
			for ( int i = 0; i < nodeGraph.Length; i ++ )
			{
				Node node = nodeGraph[i];
				
				// Runs only without diagonals. A node with two or fewer neighbours but more than
				// two walkable diagonal corners is removed.
				if ( node.walkable && node.neighbourNode.Length <= 2 )
				{
					int walkableCount = 0;
					
					if ( i > columnLength -1 &&  i < columnLength * rowLength - columnLength )
					{
						// count corner one
						if ( i - columnLength -1 >= 0 && nodeGraph[i - columnLength -1 ].walkable )
						{	walkableCount++;	}
						
						if ( i - columnLength + 1 < nodeGraph.Length && nodeGraph[i - columnLength + 1].walkable	)
						{	walkableCount++;		}
						
						if ( i + columnLength -1 < nodeGraph.Length && nodeGraph[i + columnLength -1 ].walkable	)
						{	walkableCount++;		}
						
						if( i + columnLength +1 < nodeGraph.Length && nodeGraph[i + columnLength +1 ].walkable )
						{	walkableCount++;		}
						
						if ( walkableCount > 2 )
						{	node.walkable = false;	}
					}
				}
				
			}
			
			ResetNeighbour();
		}
	}
	
	
	// refresh neighbour array
	void ResetNeighbour ()
	{
		foreach ( Node node in nodeGraph )
		{
			if ( node.walkable )
			{
				List<Node> neighbourList = new List<Node>();
				List<float> distList = new List<float>();
				
				int count = 0;
				
				foreach ( Node neighbour in node.neighbourNode )
				{
					if ( neighbour.walkable )
					{
						neighbourList.Add( neighbour );
						distList.Add ( node.neighbourCost[count] );
					}
					
					// Count advances for dropped neighbours too, so each kept entry still reads
					// its own cost from neighbourCost.
					count ++;
				}
				
				node.SetNeighbour(neighbourList, distList);
			}
		}
	}
	
	
	// cluster together - for function isConnected
	void Clustering () 
	{
		// Sections start at 1 because 0 means not yet assigned; the gizmo code subtracts 1 when
		// picking a colour.
		int sectionNum = 1; // number of section
	
		List<Node> waitList = new List<Node>();
		
		Node tNode = GetUnsectionedNode();
		if ( tNode != null )	{	tNode.section = sectionNum;	}

		while ( tNode != null )
		{
			foreach (Node neighbourNode in tNode.neighbourNode )
			{
				if ( neighbourNode.section == 0 && neighbourNode.walkable ) 
				{
					// A node is marked when it is queued, not when it is dequeued, so it is never
					// queued twice.
					neighbourNode.section = sectionNum;
					waitList.Add ( neighbourNode );
				}
			}
			
			// check whether all node in section list is found ( or all connected nodes are clustered - till all neighbournode for this section is found )
			if ( waitList.Count > 0 )
			{
				tNode = waitList[0];
				waitList.RemoveAt(0);						
			}
			else		// all neighbour node already clustered
			{
				tNode = null;	
			}
						
			if ( tNode == null )
			{
				tNode = GetUnsectionedNode();
				
				if ( tNode != null )
				{
					sectionNum ++;
					tNode.section = sectionNum;			
				}	
			}		
		}
		
		// With no walkable nodes sectionNum stays 1, so one colour is still made.
		GenerateColor(sectionNum);
		
		if ( showDebugMessage )
		{
			Debug. Log ("Total section count: " + sectionNum);
		}
	}
	
	Node GetUnsectionedNode () 
	{
		Node returnNode = null;
		
		foreach (Node node in nodeGraph)
		{
			if ( node.walkable && node.section == 0 )
			{
				returnNode = node;
				break;
			}
		}
		
		return returnNode;
	}

	
	// generate sectionColor[] as color for gizmo to draw on scene
	void GenerateColor (int sum)
	{
		sectionColor = new Color[sum];
		
		for ( int i = 0; i < sum ; i ++ )
		{
			sectionColor[i] = new Color ( Random.Range(0f,1f), Random.Range (0f,1f), Random.Range(0f,1f), 1 );
		}
	}
	
	
	//// add on function - get distance between 2 points ignoring height difference
	float GetHorizontalDistance ( Vector3 p1, Vector3 p2 )
	{
		p1.y = 0 ;
		p2.y = 0 ;
		
		float dist = Vector3.Distance(p1, p2);
	
		return dist;
	}
	
	
	float GetSlope ( Vector3 p1, Vector3 p2 )
	{
		float p1Height = p1.y;
		float p2Height = p2.y;
		
		float dist = GetHorizontalDistance (p1, p2);
		
		// A positive result means p1 is higher; callers take the absolute value.
		float tangent = ( p1Height - p2Height ) / dist ;
		
		return Mathf.Atan (tangent) * Mathf.Rad2Deg;
	}
	
	
	// remove node -- for reset game
	public void ClearNode ()
	{
		nodeGraph = null;
		nodeGraphMacro = null;
	}
	
	
	
	//// static function
	// to query the type of graph
	public static _GraphType GetGraphType ()
	{
		return nodeGenerator.graphType;
	}
	
	// to get the node graph. graph made up of Nodes 0,1,2,..
	public static Node[] GetNodeGraph ()
	{
		if ( nodeGenerator != null)
		{
			return nodeGenerator.nodeGraph;
		}
		else
		{
			return null;
		}
	}
	
	// to get the node graph made up of ANodes. graph of ANodes 0,1,2..
	public static ANode[] GetNodeGraphA ()
	{
		if ( nodeGenerator != null)
		{
			return nodeGenerator.nodeGraphMacro;
		}
		else
		{
			return null;
		}
	}
	
	// to get the list of walkable Node - list of which node is walkable
	public static bool[] GetWalkableList ()
	{
		return nodeGenerator.walkableList;
	}
	
	// return gridSize.
	public static float GetGridSize ()
	{
		return nodeGenerator.gridSize;
	}

	// return area.
	public static Area GetGridArea()
	{
		return nodeGenerator.area;
	}
	
	IEnumerator CycleNode ()  	// coroutine to cycle around all node for debugging
	{
		int counter = 0;
		
		while ( true )
		{
			yield return new WaitForSeconds(0.02f);
			debugCurrentNode = nodeGraph[counter];
			counter ++;
			if ( counter == nodeGraph.Length )		{	counter = 0;	}	// restart count
		}
	}

	
	private void OnDrawGizmos () 
	{
		if ( showGizmo )
		{
			float x = area.startX + area.widthX/2;
			float z = area.startZ + area.widthZ/2;
			
			// draw nodeGenerator area
			Gizmos.DrawWireCube ( new Vector3(x, 0, z),  new Vector3 (area.widthX, 0 , area.widthZ) ); 
			
			
			// draw node
			if ( nodeGraph != null )
			{
				foreach (Node node in nodeGraph)
				{
					if ( node != null && node.walkable )
					{
						if ( node.section > 0 )
						{
							// Nodes with section 0 are skipped above, so section - 1 is never
							// negative.
							if ( sectionColor != null )		{	Gizmos.color = sectionColor[node.section - 1];	}
						
							if (graphType == _GraphType.Grid)
							{
								Gizmos.DrawWireCube ( node.pos + new Vector3 (0, -agentHeight/2, 0) , new Vector3 (gridSize , 0 , gridSize)	 );
							}
							else if (graphType == _GraphType.WayPoint)
							{
								Gizmos.DrawWireSphere (  node.pos + new Vector3 (0, -agentHeight/2, 0) , gridSize );
								
								// draw neibour
								foreach (Node neighbourNode in node.neighbourNode )
								{
									Gizmos.DrawLine ( node.pos, neighbourNode.pos  );
								}
							}
						}
					}
				}
			}
			
			
			// draw nodeGenerator macro nodes if any
			if ( nodeGraphMacro != null && nodeGraphMacro.Length > 0 )
			{
				foreach ( ANode macro in nodeGraphMacro )
				{
					Gizmos.color = sectionColor[macro.ID];
					
				Vector3 centralPos = macro.pos;
				float width = macro.width/2 ;
				float length = macro.length/2 ;
					
				Gizmos.DrawLine ( centralPos + new Vector3(width,0,-length) , centralPos + new Vector3(width,0,length) );
				Gizmos.DrawLine ( centralPos + new Vector3(width,0,-length) , centralPos + new Vector3(-width,0,-length) );
					
				Gizmos.DrawLine ( centralPos + new Vector3(-width,0,length) , centralPos + new Vector3(-width,0,-length) );
				Gizmos.DrawLine ( centralPos + new Vector3(-width,0,length) , centralPos + new Vector3(width,0,length) );
				
				}
			}
		}
	}
}
