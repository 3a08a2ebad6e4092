using UnityEngine;

public class WorkshopHandler : MonoBehaviour 
{
	
	/*
	 * Start() - called the first frame update only, only if the script instance is enabled.
	 */
	private void Start()
	{
		
		
	}
	
	
	/*
	 * Update() - called per frame, only if the script instance is enabled.
	 */
	private void Update()
	{
	
	}
	
    
}
