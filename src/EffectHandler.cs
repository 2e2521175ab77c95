using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the outcome banner: two counter-rotating glows, a spinning yellow patch, the outcome
/// texture and a blur sprite sheet, all shown through a dedicated camera for about 1.4 seconds.
/// </summary>
public class EffectHandler : MonoBehaviour {
	
	public GameObject glowRight;
	public GameObject glowLeft;
	public GameObject EffectType;
	public GameObject Yellow_Patch;
	public GameObject BlurEffect;
	public bool startBlurEffect;
	public bool showEffect;
	public Camera effectCamera;
	public int Speed=300;
	public int rowNumber ;
	public int colNumber;
	public int colCount=3 ;
	public int rowCount=3;
	public int totalCells = 9;
	public int fps=3;
	
	
	/// <summary>
	/// Setting up for sharedInstance
	/// </summary>
	private static EffectHandler _instance = null;
	
	
	public static EffectHandler SharedInstance {
		get {
			if (_instance == null) {
				// Looked up lazily once; if no EffectHandler exists in the scene this stays null
				// and every caller will throw.
				_instance = FindObjectOfType (typeof(EffectHandler)) as EffectHandler;
			}
			return _instance;
		}
	}
	
	
	
	/// <summary>
	/// Starts the effect.
	/// </summary>
	/// <param name='effect'>
	/// Effect.
	/// </param>
	public void  StartEffect (EFFECTS  effect)
	{
		
		showEffect=true;
		glowRight.renderer.enabled=true;
		glowLeft.renderer.enabled=true;
		EffectType.renderer.enabled=true;
		Yellow_Patch.renderer.enabled=true;
		effectCamera.enabled=true;
		
		switch (effect) {
		case EFFECTS.EFFECT_WIDE:
			// Wide and run out share a flatter Z scale than the default banner, and any new
			// outcome falls through to the uniform default scale.
			EffectType.transform.localScale = new Vector3 (0.810954f, 0.810954f, 0.3353498f);
			break;
		case EFFECTS.EFFECT_RUN_OUT:
			EffectType.transform.localScale = new Vector3 (0.810954f, 0.810954f, 0.3353498f);
			break;
		default:
			EffectType.transform.localScale = new Vector3 (0.8334972f, 0.8334972f, 0.8334972f);
			break;
		}
		
		// The texture is picked by offset from TEX_GAME_EFFECTS_NONE, so IMAGE_TYPE must list the
		// effect textures in the same order as EFFECTS.
		EffectType.renderer.material.mainTexture=Images.getTexture (IMAGE_TYPE.TEX_GAME_EFFECTS_NONE+((int)effect));
		
		// The shared textures are assigned only on the first call; the reset paths clear only the
		// banner texture, so this check stays false afterwards.
		if(glowRight.renderer.material.mainTexture==null)
		{
			glowRight.renderer.material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_ROUND_GLOW_PATCH);
			glowLeft.renderer.material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_ROUND_GLOW_PATCH);
			BlurEffect.renderer.material.mainTexture =Images.getTexture(IMAGE_TYPE.TEX_BLUR_SPRITE);
			Yellow_Patch.renderer.material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_YELLOW_PATCH);
			
		}
		
		StartCoroutine(blurEffectWait(0.05f));
		// A call within 1.4 seconds of the last stops its timer, so the new effect shows its full
		// time.
		StopCoroutine("effectWaittime");
		StartCoroutine("effectWaittime", 1.4f);
		
		
		
		
	}
	
	void Update()
	{
		if(showEffect)
		{
			glowRight.transform.Rotate(Vector3.up * Time.deltaTime * Speed);
			glowLeft.transform.Rotate(Vector3.down * Time.deltaTime * Speed);
			// The yellow patch spins at twice the glow speed, e.g. 600 degrees per second with
			// Speed at 300.
			Yellow_Patch.transform.Rotate(Vector3.down * Time.deltaTime * Speed*2);
			if(startBlurEffect)
			{
				SetSpriteAnimation(colCount,rowCount,rowNumber,colNumber,totalCells,fps,BlurEffect.transform);
			}
		}
		
	}
	
	IEnumerator blurEffectWait(float sec)
	{
		startBlurEffect=true;
		yield return new WaitForSeconds(sec);
		
		// Runs 0.05 seconds after the start, so the blur sprite stays hidden for the first frames
		// of the banner.
		BlurEffect.renderer.enabled=true;
	}
	
	
	/// <summary>
	///Resets the effects.
	/// </summary>
	public void resetEffectVariables()
	{
		showEffect=false;
		glowRight.renderer.enabled=false; 
		glowLeft.renderer.enabled=false;
		EffectType.renderer.enabled=false;
		Yellow_Patch.renderer.enabled=false;
		BlurEffect.renderer.enabled=false;
		effectCamera.enabled=false; 
		EffectType.renderer.material.mainTexture = null;
		// Puts back the default scale so a later outcome that hits the default case does not keep
		// the wide or run out scale.
		EffectType.transform.localScale = new Vector3(0.8334972f, 0.8334972f, 0.8334972f);
		
	}
	
	/// <summary>
	///  this method is used to wait for the amazing effect to stop playing and then disable all effect related renderers
	/// </summary>
	/// <returns>
	/// The wait time.
	/// </returns>
	/// <param name='sec'>
	/// Sec.
	/// </param>
	IEnumerator  effectWaittime (float sec)
	{
		yield return new WaitForSeconds(sec);
		showEffect=false;
		
		glowRight.renderer.enabled=false; 
		glowLeft.renderer.enabled=false;
		EffectType.renderer.enabled=false;
		Yellow_Patch.renderer.enabled=false;
		BlurEffect.renderer.enabled=false;
		effectCamera.enabled=false; 
		EffectType.renderer.material.mainTexture = null;
		EffectType.transform.localScale = new Vector3(0.8334972f, 0.8334972f, 0.8334972f);
		
		CancelInvoke("UpdateEffect");
	}
	
	void SetSpriteAnimation(int colCount , int rowCount , int rowNumber , int colNumber , int totalCells , int fps , Transform effectTransform)
	{
		
		// The frame comes from global time, not from when the effect began, so the blur may start
		// on any cell of the sheet.
		int index = (int)(Time.time * fps);
		
		//		Repeat when exhausting all cells
		index = index % totalCells;
		// With the default 9 cells at 3 fps, cells 6 to 8 stop the blur; it then waits until
		// StartEffect turns it back on.
		if(index > 5)
		{
			startBlurEffect = false;
		}
		
		//		Size of every cell
		float sizeX = 1.0f / colCount;
		float sizeY = 1.0f / rowCount;
		Vector2 size = new Vector2(sizeX,sizeY);
		
		//		Split into horizontal and vertical index
		var uIndex = index % colCount;
		var vIndex = index / colCount;
		
		
		
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		float offsetX = (uIndex + colNumber) * size.x;
		// UV origin is bottom-left, so rows count down from the top; on a 3x3 sheet cell 4 gives
		// offset (0.333, 0.333).
		float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;
		Vector2 offset = new Vector2(offsetX,offsetY);
		
		effectTransform.renderer.material.SetTextureOffset ("_MainTex", offset);
		effectTransform.renderer.material.SetTextureScale ("_MainTex", size);
		// Turns the renderer on every animated frame, ahead of the 0.05 second delay in
		// blurEffectWait.
		BlurEffect.renderer.enabled=true;
		
	}
	
}
