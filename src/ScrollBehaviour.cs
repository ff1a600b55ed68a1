using UnityEngine;

public class ScrollBehaviour : MonoBehaviour 
{
	//name of the texture property we want to scroll (usually "_MainTex")
	public string textureName = "_MainTex";
	
	//index of the material to scroll within the attached renderer
	public int materialIndex;
	
	//the amount in U and V we want to scroll the texture by
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	
	//the current amount to offset the UVs by (initialized to 0,0)
	Vector2 uvOffset = Vector2.zero;

	/// <summary>
	/// The offset keeps growing even while the renderer is hidden, so it jumps on re-enable.
	/// </summary>
	void LateUpdate() 
	{
		//modify the UV offset
		uvOffset += ( uvAnimationRate * Time.deltaTime );

		//apply the offset to the renderer based on the provided material index & property name
		if( renderer.enabled )
		{
			// materialIndex must be within the renderer's materials, which returns copies for this
			// renderer.
			renderer.materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
		}
	}
}
