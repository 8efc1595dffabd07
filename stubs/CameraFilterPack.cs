// Stand-ins for the Camera Filter Pack's image effects (a renderer is not rebuilt): only enabled matters.
using UnityEngine;

public class CameraFilterPack_Color_Invert : MonoBehaviour { }

public class CameraFilterPack_Color_RGB : MonoBehaviour { }

public class CameraFilterPack_TV_Vintage : MonoBehaviour { }
