/*
 * Drives an animal or vehicle along the nodes of a PathWay: each frame it turns toward the current
 * target, steps along its own forward axis, and moves to the next target when within 2 units of a
 * node. Start or setCustomStartNode choose the first node. Movement only runs while follow is
 * true, which setCustomStartNode sets and Start and setNewPath clear. At the end of a non-circular
 * path it swaps the two follow cameras.
 */
using UnityEngine;

public class Way_Points : MonoBehaviour {
	
	public Transform objectToMoveTowards;
	public PathWay path;
	public float speed ;
	public float turnSpeed;
	public int currentNodeIndex;
	public GameObject cameraFollow1;
	public GameObject cameraFollow2;
	Transform currentNodeTransform;
	//Player and behaviours
	public bool isCustomStart = false;

	
	bool follow=true;
	public Transform myBike;
	public Transform player;
	
	Animator animator;
	void Start()
	{
		animator = player.GetComponent<Animator>();


		follow=false;
		Debug.Log("TrainWayPointFollow starts");
		
		if(isCustomStart)
		{
			setCustomStartNode(objectToMoveTowards.gameObject);
		}
		else
		{
			//get the gameobject of the current node
			currentNodeTransform = path.nodes[currentNodeIndex].transform;
		}
	}
	

	void Update () 
	{
		// Plays the running clip that matches this object's GameObject name, once every frame.
		if(gameObject.name.Equals("LION")|| gameObject.name.Equals("BEAR") || gameObject.name.Equals("HIPPOPOTAMUS"))
		{	gameObject.animation.Play("run");}

		if(gameObject.name.Equals("Deer new2"))
		{	gameObject.animation.Play("RunLoop");}
		
		if(gameObject.name.Equals("Deer new2"))
		{	gameObject.animation.Play("RunLoop");}
		
		if(gameObject.name.Equals("Wolf")||gameObject.name.Equals("cheetah")|| gameObject.name.Equals("cheetah_black"))
		{	gameObject.animation.Play("Run");}
		
		if(gameObject.name.Equals("ZEBRA"))
		{	gameObject.animation.Play("galop");}
		
		if(gameObject.name.Equals("ELEPHANT"))
		{	gameObject.animation.Play("amble");}

		if (follow)
		{
			// The Slerp fraction is clamped to 0..1, so a high turnSpeed snaps straight to the
			// target heading.
			float rotationSpeed =Mathf.Clamp01(turnSpeed * Time.deltaTime);
			

			transform.rotation = Quaternion.Slerp(transform.rotation, 
			                                      Quaternion.LookRotation(objectToMoveTowards.position - transform.position), 
			                                      rotationSpeed);
			
			// Also clamped: speed 10 at 0.02 s per frame moves 0.2 units, and no frame moves more
			// than 1 unit.
			float movingSpeed = Mathf.Clamp01(speed * Time.deltaTime);


			
			Debug.DrawLine(transform.position,objectToMoveTowards.position, Color.cyan);
			
			Debug.Log("Current Node index:" + currentNodeIndex + " Length:" + path.nodes.Length);
			if(currentNodeIndex < path.nodes.Length)
			{
				
				transform.position += transform.forward * movingSpeed;
				checkAndChangeNextNode();
			}
			else
			{
				cameraFollow1.SetActive(false);
				cameraFollow2.SetActive(true);
			}
			
			
		}//follow check
		
	}
	
	void checkAndChangeNextNode()
	{
		//if the distance between this transform and the current node is <2 then change the objective to the next node
		if((this.transform.position - path.nodes[currentNodeIndex].transform.position).magnitude < 2.0f) {
			currentNodeIndex++;
			if(currentNodeIndex < path.nodes.Length)
			{
				objectToMoveTowards = path.nodes[currentNodeIndex];
			}
			
		}
		
		
		// On a circular path the index wraps to 0 as soon as it reaches the last node, so motion
		// carries on toward the first node.
		if(path.isCircular && (path.nodes.Length-1) == currentNodeIndex)
		{
			currentNodeIndex =0;
			objectToMoveTowards = path.nodes[currentNodeIndex];
			currentNodeTransform = path.nodes[currentNodeIndex].transform;
		}
	}
	
	
	public void setNewPath(PathWay path_)
	{
		Debug.Log("setting New Path for" + gameObject.name);
		path=path_;
		currentNodeIndex = 0;
		objectToMoveTowards = path.nodes[currentNodeIndex];
		currentNodeTransform = path.nodes[currentNodeIndex].transform;
		follow=false;
	}
	
	public void setCustomStartNode(GameObject customStartNode)
	{
		Debug.Log("setting new path with custom node");
		// Matches by name and takes the first match; with no match the previous index and target
		// stay, yet follow is still turned on.
		for(int i=0; i<path.nodes.Length;i++)
		{
			//find the index of the custom start node
			if(customStartNode.name == path.nodes[i].name)
			{
				Debug.Log("---->customNodeIndex:" + i);
				currentNodeIndex = i;
				objectToMoveTowards = path.nodes[i];
				currentNodeTransform = objectToMoveTowards.transform;
				break;
			}
		}


		follow=true;
		
	}
	
	
}
