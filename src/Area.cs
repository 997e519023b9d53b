// area to map with node
[System.Serializable]
public class Area
{
	/// <summary>
	/// The area spans (startX, startZ) to (startX + widthX, startZ + widthZ) on the x-z plane.
	/// </summary>
	public float startX;
	public float startZ;
	public float widthX;
	public float widthZ;
	
	public Area(float startX, float startZ, float widthX, float widthZ)
	{
		this.startX = startX;
		this.startZ = startZ;
		this.widthX = widthX;
		this.widthZ = widthZ;
	}
}
