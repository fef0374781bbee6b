/*
 * Sets up a level when the scene starts and then spawns boards over time. Start shows only the
 * enemy-position group for the current level, collects the spawn points tagged "Position" and
 * writes that level's tuning values into the static Constants fields. Only then does it start the
 * coroutine, so the coroutine always reads the values for this level. Every three seconds the
 * coroutine picks one of three board prefabs and places it at a random spawn point not yet used.
 * It stops once the level's enemy count minus its extra enemies has been spawned. The coroutine
 * and PickFreePosition share positionIndex and occupiedArray.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour {

	/// <summary>
	/// Indexed by Constants.Level minus one, so it needs at least as many entries as the highest
	/// level played.
	/// </summary>
	public GameObject[] LevelsEnemyPositionsArray;
	/// <summary>
	/// Any value set in the Inspector is replaced in Start by the tag lookup.
	/// </summary>
	public GameObject[] Level1Positions;
	public GameObject board1;
	public GameObject board2;
	public GameObject board3;

	/// <summary>
	/// Random value of 0, 1 or 2. Note the mapping below: 1 selects board3 and 2 selects board2.
	/// </summary>
	private int boardType;
	/// <summary>
	/// Compared against enemyPerLevel minus numberOfExtraEnemies to decide when spawning ends.
	/// </summary>
	private int spawnedBoards;
	/// <summary>
	/// Written by PickFreePosition and read right after it by the spawn code.
	/// </summary>
	private int positionIndex;

	/// <summary>
	/// One flag per spawn point: 0 means free and 1 means taken. It has room for 100 points, so no
	/// more than 100 tagged positions may exist.
	/// </summary>
	private int[] occupiedArray = new int[100]; 



	// Use this for initialization
	void Start () {



		// Turns every group off first so that only the current level's group ends up active.
		for(int m =0; m<LevelsEnemyPositionsArray.Length;m++){
			LevelsEnemyPositionsArray [m].SetActive (false);        
		}
		print (Constants.Level);
		// Level 1 maps to index 0. A Level of 0, or one past the array's length, throws an
		// IndexOutOfRangeException.
		LevelsEnemyPositionsArray [Constants.Level-1].SetActive (true);



		// Runs after the activation above. The tag lookup returns only active objects, so tagged
		// positions inside groups switched off above are not found.
		Level1Positions = GameObject.FindGameObjectsWithTag ("Position");


		// Marks each spawn point that was found as free.
		for (int l = 0; l < Level1Positions.Length; l++) {
			occupiedArray [l] = 0;
		}


		/********************  Level 1  ***************************/
		if (Constants.Level == 1) {
			// Each level block sets all five values. A Level outside 1 to 20 matches no block and
			// keeps whatever values the static fields already held.
			Constants.numberOfExtraEnemies = 0;
			Constants.enemyPerLevel = 2;
			Constants.numOfTransitionEnemies = 10;
			Constants.headShots = 0;
			Constants.Timing=300;
		}


		/********************  Level 2  ***************************/
		if (Constants.Level == 2) {
			Constants.enemyPerLevel = 3;
			Constants.numberOfExtraEnemies = 0;
			Constants.numOfTransitionEnemies = 10;
			Constants.headShots = 0;
			Constants.Timing=300;
		}




		/********************  Level 3  ***************************/
		if (Constants.Level == 3) {
		
			Constants.enemyPerLevel = 4;
			Constants.numberOfExtraEnemies = 1;
			Constants.numOfTransitionEnemies = 8;
			Constants.headShots = 0;
			Constants.Timing=300;
		}



		/********************  Level 4  ***************************/
		if (Constants.Level == 4) {

			Constants.enemyPerLevel = 6;
			Constants.numberOfExtraEnemies = 0;
			Constants.numOfTransitionEnemies = 9;
			Constants.headShots = 6;
			Constants.Timing=300;

		}


		/********************  Level 5  ***************************/
		if (Constants.Level == 5) {
			Constants.enemyPerLevel = 8;
			Constants.numberOfExtraEnemies = 1;
			Constants.numOfTransitionEnemies = 5;
			Constants.headShots = 0;
			Constants.Timing=300;
		}


		/********************  Level 6  ***************************/
		if (Constants.Level == 6) {
			Constants.enemyPerLevel = 8;
			Constants.numberOfExtraEnemies = 2;
			Constants.numOfTransitionEnemies = 7;
			Constants.headShots = 0;
			Constants.Timing=300;
		}


		/********************  Level 7  ***************************/
		if (Constants.Level == 7) {

			Constants.enemyPerLevel = 10;
			Constants.numberOfExtraEnemies = 1;
			Constants.numOfTransitionEnemies = 7;
			Constants.headShots = 0;
			Constants.Timing=500;
		}




		/********************  Level 8  ***************************/
		if (Constants.Level == 8) {

			Constants.enemyPerLevel = 10;
			Constants.numberOfExtraEnemies = 2;
			Constants.numOfTransitionEnemies = 10;
			Constants.headShots = 0;
			Constants.Timing=500;
		}



		/********************  Level 9  ***************************/
		if (Constants.Level == 9) {
	
			Constants.enemyPerLevel = 10;
			Constants.numberOfExtraEnemies = 2;
			Constants.numOfTransitionEnemies = 8;
			Constants.headShots = 10;
			Constants.Timing=500;
		}


		/********************  Level 10  ***************************/
		if (Constants.Level == 10) {
			
			Constants.enemyPerLevel = 11;
			Constants.numberOfExtraEnemies = 2;
			Constants.numOfTransitionEnemies = 15;
			Constants.headShots = 4;
			Constants.Timing=500;
		}


		/********************  Level 11  ***************************/
		if (Constants.Level == 11) {
			Constants.numberOfExtraEnemies = 4;
			Constants.enemyPerLevel = 4;
			Constants.numOfTransitionEnemies = 10;
			Constants.headShots = 0;
			Constants.Timing=300;
		}



		/********************  Level 12  ***************************/
		if (Constants.Level == 12) {
			Constants.enemyPerLevel = 5;
			Constants.numberOfExtraEnemies = 3;
			Constants.numOfTransitionEnemies = 10;
			Constants.headShots = 2;
			Constants.Timing=300;
		}


		/********************  Level 13  ***************************/
		if (Constants.Level == 13) {
			Constants.enemyPerLevel = 8;
			Constants.numberOfExtraEnemies = 0;
			Constants.numOfTransitionEnemies = 8;
			Constants.headShots = 8;
			Constants.Timing=300;
		}


		/********************  Level 14  ***************************/
		if (Constants.Level == 14) {
			Constants.enemyPerLevel = 6;
			Constants.numberOfExtraEnemies = 6;
			Constants.numOfTransitionEnemies = 9;
			Constants.headShots = 0;
			Constants.Timing=300;
		}


		/********************  Level 15  ***************************/
		if (Constants.Level == 15) {
			Constants.enemyPerLevel = 11;
			Constants.numberOfExtraEnemies = 3;
			Constants.numOfTransitionEnemies = 5;
			Constants.headShots = 4;
			Constants.Timing=300;
		}




		/********************  Level 16  ***************************/
		if (Constants.Level == 16) {
			Constants.enemyPerLevel = 15;
			Constants.numberOfExtraEnemies = 4;
			Constants.numOfTransitionEnemies = 7;
			Constants.headShots = 3;
			Constants.Timing=300;
		}


		/********************  Level 17  ***************************/
		if (Constants.Level == 17) {
			Constants.enemyPerLevel = 15;
			Constants.numberOfExtraEnemies = 5;
			Constants.numOfTransitionEnemies = 7;
			Constants.headShots = 8;
			Constants.Timing=500;
		}


		/********************  Level 18  ***************************/
		if (Constants.Level == 18) {
			Constants.enemyPerLevel = 16;
			Constants.numberOfExtraEnemies = 2;
			Constants.numOfTransitionEnemies = 10;
			Constants.headShots = 10;
			Constants.Timing=500;
		}




		/********************  Level 19  ***************************/
		if (Constants.Level == 19) {
			Constants.enemyPerLevel = 16;
			Constants.numberOfExtraEnemies = 6;
			Constants.numOfTransitionEnemies = 8;
			Constants.headShots = 4;
			Constants.Timing=500;
		}


		/********************  Level 20  ***************************/
		if (Constants.Level == 20) {
			Constants.enemyPerLevel = 18;
			Constants.numberOfExtraEnemies = 4;
			Constants.numOfTransitionEnemies = 15;
			Constants.headShots = 10;
			Constants.Timing=500;
		}

	
	

		

		// Started last so that the loop condition sees the values set above.
		StartCoroutine (waitForNext());

	}
	
	void Update () {
	
	}



	/***************** Coroutine ************************/
	IEnumerator waitForNext(){
		
		// The target is enemyPerLevel minus numberOfExtraEnemies. For example, Level 3 gives 4 - 1
		// = 3 boards, and Level 14 gives 6 - 6 = 0, so the loop body never runs.
		while (spawnedBoards < Constants.enemyPerLevel-Constants.numberOfExtraEnemies) {
			print (spawnedBoards +" "+Constants.enemyPerLevel);
			// The wait comes before the spawn, so the first board appears three seconds after
			// Start, and each later board three seconds after the one before.
			yield return new WaitForSeconds (3f);
			// The integer overload excludes the upper bound, so boardType is 0, 1 or 2.
			boardType = Random.Range (0, 3);
			// Must run before the Instantiate calls because they read the positionIndex it sets.
			PickFreePosition ();
			if(spawnedBoards==Constants.enemyPerLevel){
				StopCoroutine (waitForNext ());
			}
			if (boardType == 0) {
				// Each board copies the chosen spawn point's position and rotation.
				Instantiate (board1, Level1Positions [positionIndex].transform.position, Level1Positions [positionIndex].transform.rotation);
			} else if (boardType == 1) {
				Instantiate (board3, Level1Positions [positionIndex].transform.position, Level1Positions [positionIndex].transform.rotation);
			} else if (boardType == 2) {
				Instantiate (board2, Level1Positions [positionIndex].transform.position, Level1Positions [positionIndex].transform.rotation);
			}
			// Counted after the spawn, so the loop condition above checks the updated total before
			// the next wait.
			spawnedBoards++;
		}

	}



	/// <summary>
	/// Picks a spawn spot that is not yet taken, stores it in positionIndex and marks it taken.
	/// </summary>
	void PickFreePosition(){

		// With the integer overload, the upper bound is excluded, so the index falls between 0 and
		// Length - 1.
		positionIndex = UnityEngine.Random.Range (0, Level1Positions.Length);
	
		if (occupiedArray [positionIndex] == 0) {
			occupiedArray [positionIndex] = 1;
		} else {
			// Tries again with a new random index until it hits a free spot. The number of boards
			// spawned therefore has to stay at or below the number of tagged positions.
			PickFreePosition ();
		}

	}


}
