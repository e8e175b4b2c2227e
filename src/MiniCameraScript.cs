using UnityEngine;

public class MiniCameraScript : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
		gameObject.SetActive(true);
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	public virtual void Destroy(){
		
		gameObject.SetActive(false);
	}
	
	public virtual void Main() {
	}
}
