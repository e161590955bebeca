/*
 * Keeps the four walls in a ring and moves the compass tags between them when the world turns a
 * quarter. Start must run first: it queues the walls and lists their starting tags, both in up,
 * right, down, left order, and rotateBoundaries cycles the queue, then retags each wall by its
 * position.
 */
using UnityEngine;
using System.Collections;

// Ne pas TOUCHER !!!
public class Boundary : MonoBehaviour {

	GameObject upBound;
	GameObject downBound;
	GameObject leftBound;
	GameObject rightBound;
	Queue walls_o_round;
	ArrayList tags_o_no_round;
	
	// Use this for initialization
	void Start () {
		walls_o_round = new Queue ();
		tags_o_no_round = new ArrayList ();
		
		upBound = GameObject.FindGameObjectWithTag(tags.northWall);
		downBound = GameObject.FindGameObjectWithTag(tags.southWall);
		leftBound = GameObject.FindGameObjectWithTag(tags.westWall);
		rightBound = GameObject.FindGameObjectWithTag(tags.eastWall);
			
		walls_o_round.Enqueue(upBound);
		walls_o_round.Enqueue(rightBound);
		walls_o_round.Enqueue(downBound);
		walls_o_round.Enqueue(leftBound);

		tags_o_no_round.Add(upBound.tag);
		tags_o_no_round.Add(rightBound.tag);
		tags_o_no_round.Add(downBound.tag);
		tags_o_no_round.Add(leftBound.tag);

	}

	/// <summary>
	/// Three single steps around a four-wall queue equal one step back, so clockwise turns
	/// [up,right,down,left] into [left,up,right,down] and the old west wall takes the north tag.
	/// </summary>
	public void rotateBoundaries(bool clockwise)
	{

		if(clockwise == true)
		{
			for(int g = 0; g < 3; g++)
			{
				GameObject currentWall = (GameObject) walls_o_round.Dequeue();
				walls_o_round.Enqueue(currentWall);

			}

		}
		else
		{
			GameObject currentWall = (GameObject) walls_o_round.Dequeue();
			walls_o_round.Enqueue(currentWall);
		}

		// Count stays four because each wall is re-enqueued, so position h always lines up with
		// tags_o_no_round[h].
		for(int h = 0; h < walls_o_round.Count; h++)
		{
			GameObject currentWall = (GameObject) walls_o_round.Dequeue ();
			currentWall.tag = (string) tags_o_no_round[h];
			walls_o_round.Enqueue(currentWall);
		}
	}
}
