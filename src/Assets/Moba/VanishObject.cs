/*
 * Fades this object's material alpha by time per second and then destroys the object; with the
 * defaults 1 and 0.5 that takes about two seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class VanishObject : MonoBehaviour
{
	public float aValue;
	
	public float time;
	
	public VanishObject()
	{
		aValue = 1;
		time = 0.5f;
	}
	
	public virtual void Start()
	{
		StartCoroutine(Vanish());
	}
	
	public virtual IEnumerator Vanish()
	{
	    while(true) {
		    if(aValue > 0) {
		        aValue -= Time.deltaTime * time;
	        } else if(!(aValue > 0)) {
	            // Destroy takes effect at the end of the frame, so the color write below still
	            // runs, possibly with a slightly negative alpha.
	            Destroy(this.gameObject);
	        }
	        
	        Color color = this.renderer.material.color;
	        color.a = aValue;
	        this.renderer.material.color = color;
	        
	        yield return null;
	    }
	}
	
	public virtual void Main()
	{
		
	}
}
