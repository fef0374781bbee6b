using UnityEngine;

/// <summary>
/// A target board carried by a hoMove path; PlayerController counts its hits in boardLife and
/// marks it killed with boardKill.
/// </summary>
public class MovingBoardScript : MonoBehaviour {

	public int boardLife;
	public bool boardKill;
}
