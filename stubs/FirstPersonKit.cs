// Stand-in for the first-person kit that the levels use: the scripts only switch these behaviours' enabled.
using UnityEngine;

public class FPSController : MonoBehaviour { }
public class FPSInputControllerMobile : MonoBehaviour { }
public class GunHanddle : MonoBehaviour { }
