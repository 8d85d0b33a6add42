/*
 * Snaps an object onto terrain and offers placement checks. UpdatePosition casts a ray up, then
 * down, and moves the object to the terrain hit point plus offset, re-enabling its sprite and
 * collider and clearing collected.
 */
using UnityEngine;

public class ReusableItem : MonoBehaviour {
	public Transform Player;
	public LayerMask layerToCheck;
	public float overlapCheckRadius = 3;
	protected bool collected;
	protected float offset;
	protected SpriteRenderer spriteRenderer;
	
	// Use this for initialization
	void Start () {	
		if (Player == null) {
			Player = FindObjectOfType<Car>().transform;
		}
	}

	public bool CheckOverlapping(){
		bool isOverlappingBoard = false;
		// Only the last collider found decides the result: a later non-board hit resets it to
		// false. With no hits it stays false.
		foreach(Collider2D itemToCheck in Physics2D.OverlapCircleAll (transform.position, overlapCheckRadius, layerToCheck)){
			if(itemToCheck.CompareTag("board")){
				isOverlappingBoard = true;
				continue;
			}else{
				isOverlappingBoard = false;
			}
		}
		return isOverlappingBoard;
	}

	public bool CheckSteepPlacement(int previousY, int currentY){
		bool isSteep = false;
		// A gap above 6 counts as steep. For example, 10 and 3 give true, while 10 and 4 give
		// false.
		if( Mathf.Abs(previousY - currentY) > 6 )
		{
			isSteep = true;
		}
		return isSteep;
	}

	public void UpdatePosition(){
		// Layer 2 is Unity's Ignore Raycast layer, so the rays below skip this object's own
		// collider.
		gameObject.layer = 2;
		RaycastHit2D hitRayCast = Physics2D.Raycast(transform.position, Vector2.up);
		if(hitRayCast.collider != null && (hitRayCast.collider.gameObject.name == "New Terrain2D" || hitRayCast.collider.CompareTag("terrain"))){
			transform.position = new Vector3(transform.position.x, hitRayCast.point.y + offset, transform.position.z);
			collected = false;
			if(spriteRenderer != null){
				spriteRenderer.enabled = true;
			}
			if(collider2D != null){
				collider2D.enabled = true;
			}
		}else{
			// If neither ray hits terrain, the object is left where it is.
			hitRayCast = Physics2D.Raycast(transform.position, Vector2.up * -1);
			if(hitRayCast.collider != null){
				if(hitRayCast.collider.gameObject.name == "New Terrain2D" || hitRayCast.collider.CompareTag("terrain")){
					transform.position = new Vector3(transform.position.x, hitRayCast.point.y + offset, transform.position.z);
					collected = false;
					if(spriteRenderer != null){
						spriteRenderer.enabled = true;
					}
					if(collider2D != null){
						collider2D.enabled = true;
					}
				}
			}
		}
		gameObject.layer = 16;
	}
}
