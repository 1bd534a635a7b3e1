// Stand-in for the first-person weapon kit's WeaponBehavior (not the kit itself): only the field
// the crocodile scripts set.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
	public bool fireableUnderwater;
}
