using System.Collections.Generic;
using UnityEngine;
using Xunit;

// the path-finding kit (graphs, A*, binary heap, five agents) in the example's Pathfinding scene
public class PathfindingTests
{
	static void Load(_GraphType type)
	{
		Scenes.GraphType = type;
		Play.Load("Pathfinding");
		Scenes.GraphType = _GraphType.Grid;
		Play.Frames(1);
	}

	static Node NodeAt(float x, float z)
	{
		foreach (Node node in NodeGeneratorC.GetNodeGraph())
			if (Mathf.Abs(node.pos.x - x) < 0.01f && Mathf.Abs(node.pos.z - z) < 0.01f) return node;
		return null;
	}

	static List<Vector3> Path(Vector3 from, Vector3 to)
	{
		List<Vector3> path = null;
		PathFinderC.GetPath(from, to, p => path = p);
		return path;
	}

	// the pixel under which the scene's camera (60 up, looking down) sees a floor point
	static Vector2 Pixel(float x, float z)
	{
		return new Vector2(512 * (1 + (x - 25) / (60 * Mathf.Tan(Mathf.PI / 6) * 4 / 3)), 384 * (1 + (z - 25) / (60 * Mathf.Tan(Mathf.PI / 6))));
	}

	// a right click that sends the unit to a floor point, and the time it takes
	static void Send(float x, float z)
	{
		Vector2 pixel = Pixel(x, z);
		Play.Click(pixel.x, pixel.y, 1);
		Play.Seconds(5);
	}

	static float Distance(string agent, float x, float z)
	{
		Vector3 p = Play.Find(agent).transform.position;
		return Vector3.Distance(new Vector3(p.x, 0, p.z), new Vector3(x, 0, z));
	}

	[Fact]
	public void GridGraphLeavesOutObstaclesTheirSidesAndSlopesAndSplitsClosedAreasIntoSections()
	{
		Load(_GraphType.Grid);
		Node open = NodeAt(5.5f, 5.5f);
		Assert.True(open.walkable);
		Assert.Equal(1f, open.pos.y, 3);
		Assert.False(NodeAt(20.5f, 20.5f).walkable);
		Assert.False(NodeAt(21.5f, 20.5f).walkable);
		Assert.True(NodeAt(23.5f, 20.5f).walkable);
		Assert.False(NodeAt(7.5f, 45.5f).walkable);
		Assert.True(NodeAt(10.5f, 45.5f).walkable);
		Assert.NotEqual(open.section, NodeAt(10.5f, 45.5f).section);
		Assert.NotEqual(open.section, NodeAt(43.5f, 43.5f).section);
		Assert.Equal(open.section, NodeAt(30.5f, 30.5f).section);

		// a grid size that the area is no whole number of, added up in steps that drift
		NodeGeneratorC generator = Play.Get<NodeGeneratorC>("NodeGenerator");
		generator.area = new Area(0, 0, 10, 10.2f);
		generator.gridSize = 0.4f;
		generator.GenerateGraph();
		Assert.Equal(4, NodeAt(5, 5).neighbourNode.Length);
	}

	[Fact]
	public void AGridGraphMakesANodesAndKeepsOnlyTheWalkableList()
	{
		Load(_GraphType.AGrid);
		ANode[] aNodes = NodeGeneratorC.GetNodeGraphA();
		Assert.NotEmpty(aNodes);
		Assert.Null(NodeGeneratorC.GetNodeGraph());
		bool[] walkable = NodeGeneratorC.GetWalkableList();
		Assert.True(walkable[5 * 50 + 5]);
		Assert.False(walkable[20 * 50 + 20]);
		foreach (ANode a in aNodes)
		{
			Assert.Equal(a.neighboursList.Length, a.sortedNeighbourNodes.Count);
			Assert.True(a.width >= 1 && a.length >= 1);
		}

		// without erosion, the last row and the node beside the obstacle's corner are walkable too, and ANodes one node long leave both to start their own
		NodeGeneratorC generator = Play.Get<NodeGeneratorC>("NodeGenerator");
		generator.area = new Area(16, 15, 10, 10);
		generator.erodeIteration = 0;
		generator.maxANodeSize = 1;
		generator.GenerateGraph();
		float covered = 0;
		foreach (ANode a in NodeGeneratorC.GetNodeGraphA()) covered += a.width * a.length;
		Assert.Equal(System.Array.FindAll(NodeGeneratorC.GetWalkableList(), w => w).Length, covered);
	}

	[Fact]
	public void WayPointGraphLinksWaypointsInSightOnly()
	{
		Load(_GraphType.WayPoint);
		Node[] graph = NodeGeneratorC.GetNodeGraph();
		Assert.Equal(9, graph.Length);
		Assert.Equal(new Vector3(5, 1, 20), graph[3].pos);
		Assert.DoesNotContain(graph[6], graph[3].neighbourNode);
		Assert.Contains(graph[4], graph[3].neighbourNode);
		Assert.Empty(graph[8].neighbourNode);
		Assert.NotEqual(graph[0].section, graph[8].section);
	}

	[Theory]
	[InlineData(_GraphType.Grid)]
	[InlineData(_GraphType.AGrid)]
	[InlineData(_GraphType.WayPoint)]
	public void PathGoesAroundTheObstacleAndNoneLeadsIntoTheWalledOffRoom(_GraphType type)
	{
		Load(type);
		Vector3 start = new Vector3(15, 1, 20), end = new Vector3(25, 1, 20);
		List<Vector3> path = Path(start, end);
		Assert.NotEmpty(path);
		Assert.True(Vector3.Distance(path[path.Count - 1], end) < (type == _GraphType.WayPoint ? 6 : 1));
		Vector3 from = type == _GraphType.WayPoint ? path[0] : start;
		foreach (Vector3 point in path)
		{
			Assert.False(Physics.Linecast(from, point, 1 << Scenes.k_Walkable), from + " to " + point + " crosses an obstacle");
			from = point;
		}
		Assert.Empty(Path(start, new Vector3(43, 1, 43)));
	}

	[Fact]
	public void BinaryHeapKeepsTheLowestFirstInItsFloatHeapAndItsNodeList()
	{
		BinaryHeap.ResetList();
		foreach (float f in new float[] { 5, 3, 8, 1, 4 }) BinaryHeap.InsertToHeap(f);
		List<float> heap = (List<float>)typeof(BinaryHeap).GetField("heapF", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
		Assert.Equal(1f, heap[0]);
		BinaryHeap.RemoveFromHeap(0);
		Assert.Equal(3f, heap[0]);

		BinaryHeap.ResetList();
		List<Node> open = new List<Node>();
		float[] costs = { 6, 2, 9, 4, 1, 7 };
		for (int i = 0; i < costs.Length; i++)
		{
			open.Add(new Node(Vector3.zero, (int)costs[i]));
			BinaryHeap.InsertToList(open, costs[i]);
		}
		List<int> order = new List<int>();
		while (open.Count > 0)
		{
			order.Add(open[0].ID);
			open[0] = open[open.Count - 1];
			open.RemoveAt(open.Count - 1);
			BinaryHeap.RemoveFromList(open, 0);
		}
		Assert.Equal(new[] { 1, 2, 4, 6, 7, 9 }, order);
	}

	[Fact]
	public void ChaseMouseWalksToTheFloorPointUnderTheMouseAndAgainWhenItMoves()
	{
		Load(_GraphType.Grid);
		Vector2 pixel = Pixel(10.5f, 12.5f);
		Engine.SetMouse(pixel.x, pixel.y);
		Play.Seconds(3);
		Assert.True(Distance("ChaseMouse", 10.5f, 12.5f) < 0.5f);
		pixel = Pixel(12.5f, 2.5f);
		Engine.SetMouse(pixel.x, pixel.y);
		Play.Seconds(3);
		Assert.True(Distance("ChaseMouse", 12.5f, 2.5f) < 0.5f);
	}

	[Fact]
	public void RTSUnitGoesWhereTheFloorIsRightClickedAndChaseTransformFollowsItUnlessItCannotMove()
	{
		Load(_GraphType.Grid);
		// its path points lie lower than the agent
		Play.Find("ChaseTransform").transform.position = new Vector3(5, 1.5f, 30);
		Vector2 pixel = Pixel(10.5f, 40.5f);
		Play.Click(pixel.x, pixel.y, 1);
		Play.Seconds(10);
		Assert.True(Distance("ChaseTransform", 10.5f, 40.5f) < 1);
		Play.Get<ChaseTransform>("ChaseTransform").m_CanMove = false;
		pixel = Pixel(3.5f, 35.5f);
		Play.Click(pixel.x, pixel.y, 1);
		Play.Seconds(3);
		Assert.True(Distance("RTSUnit", 3.5f, 35.5f) < 0.5f);
		Assert.True(Distance("ChaseTransform", 10.5f, 40.5f) < 1);
	}

	[Fact]
	public void PatrolVisitsItsWaypointsInTurnAndStartsAgain()
	{
		Load(_GraphType.Grid);
		Transform[] route = Play.Get<Patrol>("Patrol").waypoints;
		List<int> visits = new List<int>();
		for (int frame = 0; frame < 1500 && visits.Count < 4; frame++)
		{
			Play.Frames(1);
			for (int i = 0; i < route.Length; i++)
				if (Distance("Patrol", route[i].position.x, route[i].position.z) < 1 && (visits.Count == 0 || visits[visits.Count - 1] != i)) visits.Add(i);
		}
		Assert.Equal(new[] { 0, 1, 2, 0 }, visits);
	}

	[Fact]
	public void PatrolChaseChasesTheUnitSentNearItsRouteThenGoesBackToPatrollingWhenItGetsAway()
	{
		Load(_GraphType.Grid);
		PatrolChase agent = Play.Get<PatrolChase>("PatrolChase");
		Transform unit = Play.Find("RTSUnit").transform;
		Play.Seconds(0.5f);
		Assert.Equal("Patroling", Play.Field(agent, "state").ToString());
		Vector2 pixel = Pixel(25.5f, 5.5f);
		Play.Click(pixel.x, pixel.y, 1);
		for (int frame = 0; frame < 1000 && Play.Field(agent, "state").ToString() == "Patroling"; frame++) Play.Frames(1);
		Assert.Equal("Chasing", Play.Field(agent, "state").ToString());
		Vector3 before = agent.transform.position;
		Play.Frames(10);
		Assert.True(Vector3.Distance(agent.transform.position, unit.position) < Vector3.Distance(before, unit.position));
		pixel = Pixel(45.5f, 25.5f);
		Play.Click(pixel.x, pixel.y, 1);
		Play.Seconds(3);
		Assert.Equal("Patroling", Play.Field(agent, "state").ToString());

		// without waypoints it stays where it lost the unit; a destroyed unit is lost too
		Load(_GraphType.Grid);
		agent = Play.Get<PatrolChase>("PatrolChase");
		agent.waypoints = new Transform[0];
		Send(12.5f, 12.5f);
		Assert.Equal("Chasing", Play.Field(agent, "state").ToString());
		Send(45.5f, 25.5f);
		Assert.Equal("Patroling", Play.Field(agent, "state").ToString());
		Send(12.5f, 12.5f);
		Assert.Equal("Chasing", Play.Field(agent, "state").ToString());
		Object.Destroy(Play.Find("RTSUnit"));
		Play.Frames(2);
		Assert.Equal("Patroling", Play.Field(agent, "state").ToString());
		Assert.DoesNotContain(Engine.Output, line => line.StartsWith("Exception"));
	}
}
