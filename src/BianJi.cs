using UnityEngine;

public class BianJi : MonoBehaviour {

	// Use this for initialization
	void Start () {
		CreateCulb();
	}

	public void CreateCulb()
	{
		for(int i=0;i<14;i++)
		{
			for(int j=0;j<14;j++)
			{
				GameObject obj = GameObject.CreatePrimitive(PrimitiveType.Cube);
				// Lays out a 14 by 14 isometric grid. Each step in j moves +2 on x, and each step
				// in i moves -2. Both steps drop 1.24 on y.
				obj.transform.position=new Vector3(-2*i+2*j,-6.7f-1.24f*i-1.24f*j,0);
				// Names cubes "i,j" so they can be found by grid position.
				obj.name=i+","+j;
				obj.transform.parent=this.transform;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
