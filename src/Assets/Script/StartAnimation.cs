/*
 * Plays an entrance animation at Start. It can fade alpha up to aValue_Max, either through
 * material color or, when isParticle is set, through the "_TintColor" shader property. It can also
 * grow the x and z scale from 0 to size_Max. Each part is enabled by its own flag, and Awake hides
 * the object first when fading is on.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartAnimation : MonoBehaviour {

	private float aValue;
	public float aValue_timeWeight;
	public float aValue_Max;
	private float size;
	public float size_timeWeight;
	public float size_Max;
	public bool isAValue;
	public bool isSize;
	public bool isParticle;
	private Color particleBgColor;

	public StartAnimation() {
		this.aValue_timeWeight = 0.8f;
		this.aValue_Max = 1;
		this.size_timeWeight = 0.6f;
		this.size_Max = 1;
	}

	public virtual void Awake () {
		if(isAValue)
		{
			if(isParticle == false)
			{
				Color color = this.renderer.material.color;
				color.a = 0;
				this.renderer.material.color = color;
			}
			else
			{
				particleBgColor = this.renderer.material.GetColor("_TintColor");
				particleBgColor.a = 0;
				this.renderer.material.SetColor("_TintColor", particleBgColor);
			}
		}
	}

	public virtual void Start () {
		StartCoroutine(AValueAnimation());
		StartCoroutine(SizeAnimation());
	}

	public virtual IEnumerator AValueAnimation (){
		// When isAValue is false, this loop keeps yielding every frame without ending.
		for (;;) {
			if(isAValue)
			{
				// aValue is not clamped, so the final value written can overshoot aValue_Max
				// slightly. At weight 0.8 it reaches 1 after about 1.25 seconds.
				if(aValue < aValue_Max)
				{
					aValue += Time.deltaTime*aValue_timeWeight;
					yield return null;
					if(isParticle == false)
					{
						Color color = this.renderer.material.color;
						color.a = aValue;
						this.renderer.material.color = color;
					}
					else if(isParticle == true)
					{
						particleBgColor = this.renderer.material.GetColor("_TintColor");
						particleBgColor.a = aValue;
						this.renderer.material.SetColor("_TintColor", particleBgColor);
					}
				}
				else {
					if(isParticle == false)
					{
						Color color = this.renderer.material.color;
						color.a = aValue;
						this.renderer.material.color = color;
					}
					else
					{
						particleBgColor = this.renderer.material.GetColor("_TintColor");
						particleBgColor.a = aValue;
						this.renderer.material.SetColor("_TintColor", particleBgColor);
					}
					break;
				}
			}
			yield return null;
		}
	}

	public virtual IEnumerator SizeAnimation (){
		if(isSize)
		{
			while(size<size_Max) {
				size += Time.deltaTime*size_timeWeight;
				// Clamping keeps the final scale exactly at size_Max; at weight 0.6 it reaches 1
				// in about 1.7 seconds, while the y scale stays 1.
				size = Mathf.Clamp(size, 0, size_Max);
				this.transform.localScale = new Vector3(size, 1, size);
				yield return null;
			}
		}
	}

	public virtual void Main (){
	}
}
