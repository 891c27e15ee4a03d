/*
 * SceneEffect variant whose SetModelUrl only loads the model, with no 30x scale and no timed
 * return to the pool.
 */
using UnityEngine;

public class UIEffect : SceneEffect {
    
    public UIEffect()
    {
    }    
    
	public override void SetModelUrl(string url)
    { 
        LoadModel(url); 
    }  
}
