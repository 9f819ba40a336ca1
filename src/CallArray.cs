/// <summary>
/// One row of a spawn pattern: the x of each enemy, and the x of each pickup call.
/// </summary>
[System.Serializable]
public class CallArray {
	public float[] enemy_position;
	public float[] addcall_position;
}
