// Stand-in for NGUI's label: only the text that the scripts write.
public class UILabel : UnityEngine.MonoBehaviour {
	public string text;
}
