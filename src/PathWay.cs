/*
 * Collects every descendant transform as a path node and draws magenta lines one unit above
 * consecutive nodes, in the editor as well as in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PathWay : MonoBehaviour {

	public Transform[] nodes;
	public bool isCircular;

	void Start(){
		// The component's own transform comes first in this array, so copying starts at index 1.
		Transform[] node=GetComponentsInChildren<Transform> ();
		nodes = new Transform[node.Length - 1];

		for (int i=0; i<nodes.Length;i++) {
			nodes[i]=node[i+1];
		}
	}

	void Update () {
		for (int i=0; i<nodes.Length-1;i++) {
			Debug.DrawLine(nodes[i].position-Vector3.down,nodes[i+1].position-Vector3.down,Color.magenta);
		}
	}
}
