// Stand-ins for the aeroplane controller and AI of Unity's sample assets.
public class AeroplaneController : UnityEngine.MonoBehaviour { }
public class AeroplaneAIControl : UnityEngine.MonoBehaviour { }
