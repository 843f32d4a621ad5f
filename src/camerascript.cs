/*
 * Runs the camera, score and endless track for a runner. Each frame Update keeps the camera next
 * to the object named road-roller and adds one point per second until the static dead flag is set.
 * It also picks the static color from score ranges and achievement unlocks. When the player gets
 * within 14 units of the end of the last piece, it spawns one of three pooled track pieces, spaced
 * by the kind of the piece before it, and drops a coin clone on each climbing piece. roadDelete
 * reads color; roller sets dead, resets the score and reads thisColor.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class camerascript : MonoBehaviour {
	/// <summary>
	/// Shared with roadDelete, which paints each road piece with it every physics step. It is
	/// static, so it outlives scene loads, and Start resets it.
	/// </summary>
	public static Color32 color = new Color32 (134,223,195, 1);
	Transform player;
	/// <summary>
	/// Static score in meters. roller.Start also sets it back to zero.
	/// </summary>
	public static int scoreplayer;
	Text scoretxt;
	float pathcountdown = 0.3f;
	int childcount = 1;
	GameObject possphere;
	/// <summary>
	/// Kind of the last spawned piece: straight, up or upsmall. It decides the spacing of the next
	/// piece.
	/// </summary>
	string block = "straight";
	float pointscountdown = 1.0f;

	//harunji datas
	GameObject upobj;
	GameObject upobjchild;

	GameObject upsmallobj;
	GameObject upsmallobjchild;

	GameObject straightobj;
	GameObject straightobjchild;

	GameObject coin;
	GameObject coinchild;

	bool warmup = true;
	/// <summary>
	/// For the first 13 seconds, only up and straight pieces are rolled.
	/// </summary>
	float warmupcountdown = 13f;

	bool achievement1;
	bool achievement2;
	bool achievement3;
	bool achievement4;
	bool achievement5;

	/// <summary>
	/// End point of the last spawned piece. Each new piece is placed relative to it.
	/// </summary>
	Vector3 previouspos;
	void Start()
	{
		scoreplayer = 0;
		// Static fields survive a reload of the play scene, so the death flag and color must be
		// reset here.
		dead = false;
		color = new Color32(134,223,195, 1);
		scoretxt = GameObject.Find("score").GetComponent<Text>();
		player = GameObject.Find("road-roller").transform;
		upobj = GameObject.Find("upcube");
		upsmallobj = GameObject.Find("upcubesmall");
		coin = GameObject.Find ("coin");
		straightobj = GameObject.Find("straight");
		possphere = GameObject.Find ("spherepos");
		previouspos = new Vector3(-18.67f,-0.72f,-1.55f);

		//start pool
		straightobj.CreatePool(12);
		// Update spawns pieces from these three objects. The coin is cloned with Instantiate
		// instead, and each clone removes itself.
		upobj.CreatePool(12);
		upsmallobj.CreatePool(12);

	}
	/// <summary>
	/// Set by roller when it falls. It stops the score from rising.
	/// </summary>
	public static bool dead;
	/// <summary>
	/// Holds the last range or achievement color. roller copies it back into color when a slowdown
	/// ends.
	/// </summary>
	public static Color32 thisColor;
	void Update()
	{
		Vector3 position = player.position;
		// The camera follows the player's x, keeps its own height and sits 1.2 units further along
		// z.
		position.y = transform.position.y;
		position.z +=1.2f;
		transform.position = position;
		scoretxt.text = camerascript.scoreplayer+"m";

		//limit pathmaking
		if (warmupcountdown > 0)
			warmupcountdown -= Time.deltaTime;
		else
			warmup = false;
		if (!dead) {
			// Adds one point each time a full second has passed, so the score counts seconds
			// alive.
			if(pointscountdown > 0)
				pointscountdown -= Time.deltaTime;
			else{
				scoreplayer +=1;
				pointscountdown = 1.0f;
			}
		}
		//make color
		if (scoreplayer >= 150 && scoreplayer <=199) {
			color = new Color32 (191, 73, 149, 1);
			thisColor = new Color32 (191, 73, 149, 1);
		}
		if (scoreplayer>= 200 && scoreplayer <=249) {
			color = new Color32 (145, 69, 116, 1);
			thisColor = new Color32 (145, 69, 116, 1);
		}
		if (scoreplayer >= 250 && scoreplayer <= 300) {
			color = new Color32 (97, 174, 194, 1);
			thisColor = new Color32 (97, 174, 194, 1);
		}
		if (scoreplayer >= 300 && scoreplayer <= 349) {
			color = new Color32 (255, 169, 86, 1);
			thisColor = new Color32 (255, 169, 86, 1);
		}
		if (scoreplayer >= 350 && scoreplayer <= 399) {
			color = new Color32 (88, 173, 166, 1);
			thisColor = new Color32 (88, 173, 166, 1);
		}
		if (scoreplayer >= 400 && scoreplayer <= 449) {
			color = new Color32 (120, 63, 104, 1);
			thisColor = new Color32 (120, 63, 104, 1);
		}
		//achievements
		if (scoreplayer >= 100&& !achievement2) {
			color = new Color32(242,87,91,1);
			thisColor = new Color32(242,87,91,1);
			Social.ReportProgress ("ACHIEVEMENT_ID_2", 100.0f, (bool success) => {});
			achievement2 = true;
		} 
		else if (scoreplayer >=50 && !achievement1) {
			color = new Color32(255,235,104,1);
			thisColor = new Color32(255,235,104,1);
			Social.ReportProgress ("ACHIEVEMENT_ID_1", 100.0f, (bool success) => {});
			achievement1 = true;
		}
		else if (scoreplayer >=450 && !achievement3) {
			color = new Color32(255,108,63,1);
			thisColor = new Color32(255,108,63,1);
			Social.ReportProgress ("ACHIEVEMENT_ID_3", 100.0f, (bool success) => {});
			achievement3 = true;
		}
		else if (scoreplayer >=700 && !achievement4) {
			color = new Color32(104,242,79,1);
			thisColor = new Color32(104,242,79,1);
			Social.ReportProgress ("ACHIEVEMENT_ID_4", 100.0f, (bool success) => {});
			achievement4 = true;
		}
		else if (scoreplayer >=50000 && !achievement5) {
			color = new Color32(248,255,71,1);
			thisColor = new Color32(248,255,71,1);
			Social.ReportProgress ("ACHIEVEMENT_ID_5", 100.0f, (bool success) => {});
			achievement5 = true;
		}
		// Spawns at most one piece per frame, once the player's x plus 14 passes the last end.
		// With the starting end at -18.67, spawning begins when the player passes -32.67.
		if (position.x + 14f > previouspos.x) {
			int x; 
			// Random.Range with ints excludes the upper bound. During warmup the roll is 4 to 9,
			// so up pieces take 3 of 6 rolls. Afterwards 0 to 9 gives up 3, straight 3 and upsmall
			// 4 chances in 10.
			if(warmup)
				x = Random.Range(4,10);
			else
				x = Random.Range(0,10);
			if(x >= 7){
				// The offset depends on the previous kind so that the pieces join. For example, an
				// up piece after a straight one moves the end 5.05 along x and 2.55 along z.
				if(block.Equals("straight")){
					upobj.Spawn (new Vector3 (previouspos.x + 5.05f, previouspos.y, previouspos.z + 2.55f), upobj.transform.rotation);
					previouspos = new Vector3(previouspos.x+5.05f,previouspos.y,previouspos.z + 2.55f);
				}
				else if(block.Equals("up")){
					upobj.Spawn(new Vector3(previouspos.x+5.05f,previouspos.y,previouspos.z +3.9f),upobj.transform.rotation);
					previouspos = new Vector3(previouspos.x+5.05f,previouspos.y,previouspos.z + 3.9f);
				}
				else{
					upobj.Spawn (new Vector3 (previouspos.x + 5.05f, previouspos.y, previouspos.z + 4.5f), upobj.transform.rotation);
					previouspos = new Vector3(previouspos.x+5.05f,previouspos.y,previouspos.z + 4.5f);
				}
				block = "up";
				// A coin sits 1.9 above each climbing piece. The coinchild tag lets coinrotate
				// delete it once it has been passed and lets roller count it.
				coinchild = (GameObject) Instantiate(coin,new Vector3(previouspos.x,previouspos.y+1.9f,previouspos.z),coin.transform.rotation);
				coinchild.tag = "coinchild";
			}
			else if(x <= 6 && x>= 4)
			{
				//palu
				if(block.Equals("up")){
					straightobj.Spawn(new Vector3(previouspos.x+1.4f,previouspos.y,previouspos.z + 1.42f),straightobj.transform.rotation);
					previouspos = new Vector3(previouspos.x+1.4f,previouspos.y,previouspos.z + 1.42f);
				}
				else if(block.Equals("straight")){
					// A straight piece after a straight one moves only along x: from -18.67 the
					// end becomes -15.17.
					straightobj.Spawn (new Vector3 (previouspos.x + 3.5f, previouspos.y, previouspos.z), straightobj.transform.rotation);
					previouspos = new Vector3(previouspos.x+3.5f,previouspos.y,previouspos.z);
				}
				else{
					straightobj.Spawn(new Vector3(previouspos.x+3.8f,previouspos.y,previouspos.z + 1.99f),straightobj.transform.rotation);
					previouspos = new Vector3(previouspos.x+3.8f,previouspos.y,previouspos.z + 1.99f);
				}
				
				block = "straight";
			}
			else{
				if(block.Equals("up")){
					upsmallobj.Spawn (new Vector3 (previouspos.x + 6f, previouspos.y, previouspos.z + 2.85f), upsmallobj.transform.rotation);
					previouspos = new Vector3(previouspos.x+6f,previouspos.y,previouspos.z + 2.85f);
				}
				else if(block.Equals("straight")){
					upsmallobj.Spawn(new Vector3(previouspos.x+3.5f,previouspos.y,previouspos.z + 1.5f),upsmallobj.transform.rotation);
					previouspos = new Vector3(previouspos.x+3.5f,previouspos.y,previouspos.z + 1.5f);
				}
				else{
					upsmallobj.Spawn(new Vector3(previouspos.x+3f,previouspos.y,previouspos.z + 3.5f),upsmallobj.transform.rotation);
					previouspos = new Vector3(previouspos.x+3f,previouspos.y,previouspos.z + 3.5f);
				}
				// Small climbing piece. Its offsets again depend on the previous kind.
				block = "upsmall";
				coinchild = (GameObject) Instantiate(coin,new Vector3(previouspos.x,previouspos.y+1.9f,previouspos.z),coin.transform.rotation);
				coinchild.tag = "coinchild";
			}

			pathcountdown = 0.3f;
			childcount += 1;
		}
	}
	
}
