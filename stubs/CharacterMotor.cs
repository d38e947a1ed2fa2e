// Stand-in for the standard first-person controller's CharacterMotor: only canControl, which
// SitDown and unfreezecamera switch. It moves nothing.
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public bool canControl = true;
}
