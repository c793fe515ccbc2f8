// Stand-ins for the aeroplane controller and AI of Unity's sample assets: plain behaviours that plane.GetDown switches off.
public class AeroplaneController : UnityEngine.MonoBehaviour { }
public class AeroplaneAIControl : UnityEngine.MonoBehaviour { }
