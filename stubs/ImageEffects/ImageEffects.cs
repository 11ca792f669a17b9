// Stand-in for Unity's image effects on the camera. They render, so here they only hold the
// enabled flag that the game's scripts set.
using UnityEngine;

public class SSAOEffect : MonoBehaviour { }
public class AmbientObscurance : MonoBehaviour { }
public class Vignetting : MonoBehaviour { }
public class DepthOfFieldScatter : MonoBehaviour { }
public class EdgeDetectEffectNormals : MonoBehaviour { }
public class BloomAndLensFlares : MonoBehaviour { }
public class SimplePixelizer : MonoBehaviour { }
public class AntialiasingAsPostEffect : MonoBehaviour { }
