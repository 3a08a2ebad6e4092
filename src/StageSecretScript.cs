/*
 * Moves eight of the secret stage's highlights back and forth between two points every frame with
 * Mathf.PingPong, four on a 2 s cycle and four on a 1.5 s cycle. Some endpoints take fresh random
 * offsets each frame, so those highlights jitter along their paths. highlights needs at least 12
 * entries.
 */
using UnityEngine;

public class StageSecretScript : StageScript {
	
	public GameObject[] highlights;
	public GameObject leftBall, rightBall;
	protected int centerHighlightIndex = 0;
	// Use this for initialization
	protected override void Awake()
	{
		base.Awake();
	}
	protected override void Start () {
		base.Start();
	}
	
	
	
	protected override void Update () {
		base.Update();
		
		MoveAllSmallHighlights();
		MoveCenterHighlight();
	}
	
	
	
	protected void MoveAllSmallHighlights()
	{
		float moveTime = 2;
		// Moves from the top wall's local x a fraction deltaTime × 2 toward a random integer from
		// -4 to 3; e.g. from x 0 with deltaTime 0.02 and a pick of 3, xi is 0.12. xj does the same
		// from the left wall's local y, and either is 0 without its wall.
		float xi = topWall != null ? Mathf.Lerp(topWall.transform.localPosition.x, Random.Range(-4, 4), Time.deltaTime * 2) : 0;
		float xj = leftWall != null ? Mathf.Lerp(leftWall.transform.localPosition.y, Random.Range(-4, 4), Time.deltaTime * 2) : 0;
		MoveHightlight(highlights[1].gameObject, new Vector3(xi,8,0), new Vector3(xi,4.5f,0), moveTime);
		MoveHightlight(highlights[3].gameObject, new Vector3(-4.5f,4,0), new Vector3(-9.2f,-xj,0), moveTime);
		MoveHightlight(highlights[9].gameObject, new Vector3(-xj,-8.5f,0), new Vector3(xi,-4.5f,0), moveTime);
		MoveHightlight(highlights[11].gameObject, new Vector3(4.5f,-3.5f,0), new Vector3(9.2f,xj,0), moveTime);
	}
	
	protected void MoveCenterHighlight()
	{
		float moveTime = 1.5f;
		float xi = topWall != null ? Mathf.Lerp(topWall.transform.localPosition.x, Random.Range(-4, 4), Time.deltaTime * 2) : 0;
		float xj = leftWall != null ? Mathf.Lerp(leftWall.transform.localPosition.y, Random.Range(-4, 4), Time.deltaTime * 2) : 0;
		MoveHightlight(highlights[0].gameObject, new Vector3(-4.5f,4f,0), new Vector3(xi,4.5f,0), moveTime);
		MoveHightlight(highlights[5].gameObject, new Vector3(xi,-xj,0), new Vector3(9.2f,xj,0), moveTime);
		MoveHightlight(highlights[4].gameObject, new Vector3(9.2f,-xj,0), new Vector3(xi,-4.5f,0), moveTime);
		MoveHightlight(highlights[8].gameObject, new Vector3(xi,-4,0), new Vector3(-4.5f,xj,0), moveTime);
	}	
	
	protected void MoveHightlight(GameObject highLight, Vector3 startPOS, Vector3 endPOS, float moveTime)
	{
		// The highlight runs from start to end in moveTime seconds and back again, over the frames.
		float moveVariable = Mathf.PingPong(Time.time, moveTime);
		// E.g. moveTime 2 at Time.time 3 gives PingPong 1, so the highlight is halfway back from
		// the end point.
		highLight.transform.localPosition =  Vector3.Lerp(startPOS, endPOS, moveVariable/moveTime);
	}
	
	
}
