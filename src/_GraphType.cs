// Node mapping type of NodeGeneratorC
public enum _GraphType { Grid, AGrid, WayPoint }
